// Stand-in for Obvoto.BaseClasses.iTunes.iTunesHelper (the maker's framework library, not served):
// iTunes is driven through its COM server on Windows, which is not stood in for: iTunes counts as
// not installed, its import folder is not found, and the view calls do nothing. The download page
// is not opened from here.
namespace Obvoto.BaseClasses.iTunes
{
	public partial class iTunesHelper
	{
		public static bool IsiTunesInstalled()
		{
			return false;
		}

		public static void NavigateToiTunesDownload()
		{
		}

		public static bool FindImportFolder(out string folder)
		{
			folder = "";
			return false;
		}

		public void Initialize()
		{
		}

		public void SetView_Videos()
		{
		}

		public void Release()
		{
		}
	}
}
