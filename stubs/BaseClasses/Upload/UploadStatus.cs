// Stand-in for Obvoto.BaseClasses.Upload.UploadStatus (the maker's framework library, not served):
// the state of one upload or export.
namespace Obvoto.BaseClasses.Upload
{
	public enum UploadStatus
	{
		NotStarted,
		PENDING,
		Connecting,
		Loading,
		Uploading,
		Stopped,
		Canceled,
		Failed,
		ServerError,
		NotAllowed,
		Finished
	}
}
