// Stand-in for Obvoto.BaseClasses.AutoUpdate.AutoUpdate (the maker's framework library, not served):
// the update server is not reachable from here, so every check answers "no update" with a server error.
using System.Drawing;

namespace Obvoto.BaseClasses.AutoUpdate
{
	public class AutoUpdate
	{
		public AutoUpdate(string language)
		{
		}

		public bool CheckForUpdates(string url, string fallbackUrl, string productName, Bitmap icon, string currentVersion, ref string lastSkippedUpdate, bool noCheck, bool includeBeta, bool manualUpdate, bool showUpToDateMessage, bool showErrors, ref bool serverError, object owner)
		{
			serverError = !noCheck;
			return false;
		}
	}
}
