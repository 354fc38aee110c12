// Stand-in for Obvoto.BaseClasses.AutoUpdate (the maker's update service): no update server is asked;
// the check answers that no newer version is available.
using System.Drawing;

namespace Obvoto.BaseClasses.AutoUpdate
{
	public class AutoUpdate
	{
		// where the third-party configuration is read from
		public string thirdPartySettingsUrl = "";

		public AutoUpdate(string language)
		{
		}

		/// <summary>
		/// No update server is asked: no configuration value is found.
		/// </summary>
		public bool GetConfigData(string section, string key, out string value)
		{
			value = "";
			return false;
		}

		/// <summary>
		/// Shows the update information of the given configuration file.
		/// </summary>
		public void ShowUpdateDialog(string productName, Image icon, string configPath)
		{
			System.Windows.Forms.MessageBox.Show(System.IO.File.ReadAllText(configPath), productName);
		}

		public bool CheckForUpdates(string url, string fallbackUrl, string productName, Image icon, string version, ref string lastSkippedUpdate, bool noAutomaticUpdate, bool includeBeta, bool manualUpdate, bool showUpToDateMessage, bool showErrors, ref bool installerStateFatalError, object owner)
		{
			return false;
		}
	}
}
