// Stand-in for Obvoto.BaseClasses.AutoUpdate (the maker's update service): no update server is asked;
// the check answers that no newer version is available.
using System.Drawing;

namespace Obvoto.BaseClasses.AutoUpdate
{
	public class AutoUpdate
	{
		public AutoUpdate(string language)
		{
		}

		public bool CheckForUpdates(string url, string fallbackUrl, string productName, Image icon, string version, ref string lastSkippedUpdate, bool noAutomaticUpdate, bool includeBeta, bool manualUpdate, bool showUpToDateMessage, bool showErrors, ref bool installerStateFatalError, object owner)
		{
			return false;
		}
	}
}
