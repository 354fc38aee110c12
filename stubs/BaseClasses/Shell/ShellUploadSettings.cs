// Stand-in for Obvoto.BaseClasses.Shell.ShellUploadSettings (the maker's framework library, not
// served): what the shell does with an exported file (open an address, a program with the file,
// the folder, ...), built fresh or from the settings of the upload it follows.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Shell
{
	public partial class ShellUploadSettings : UploadSettings
	{
		public enum ShellAction
		{
			None,
			Url,
			NormalApp,
			Explorer,
			IsOpenFolder,
			IsOpenFileApplication,
			Thumbnail
		}

		public ShellAction shellAction = ShellAction.None;
		public string programFilePath = "";

		public ShellUploadSettings()
		{
		}

		public ShellUploadSettings(UploadSettings settings)
		{
			title = settings.title;
			description = settings.description;
			clipDir = settings.clipDir;
			outFilePathes.AddRange(settings.outFilePathes);
		}
	}
}
