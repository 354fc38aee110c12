// Stand-in for the delegate Obvoto.BaseClasses.Upload.UploadEventHandler (the maker's framework
// library, not served): progress and end of uploads.
namespace Obvoto.BaseClasses.Upload
{
	public delegate void UploadEventHandler(object sender, System.EventArgs e);
}
