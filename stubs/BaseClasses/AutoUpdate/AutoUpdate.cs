// Stand-in for Obvoto.BaseClasses.AutoUpdate.AutoUpdate (the maker's framework library, not served):
// the update server is not reachable from here, so every check answers "no update"; no installer runs, so
// none fails or hangs; a check the user asked for says that the server is not reachable.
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

		/// <summary>
		/// An unreachable server is no error to show unasked: an automatic check answers no update
		/// and no error. The flag tells of an update run that failed (installer error, hung
		/// application); none runs here.
		/// </summary>
		public bool CheckForUpdates(string url, string fallbackUrl, string productName, Bitmap icon, string currentVersion, ref string lastSkippedUpdate, bool noCheck, bool includeBeta, bool manualUpdate, bool showUpToDateMessage, bool showErrors, ref bool serverError, object owner)
		{
			serverError = false;
			if (manualUpdate && showErrors)
				System.Windows.Forms.MessageBox.Show("The update server is not reachable.", productName);
			return false;
		}
	}
}
