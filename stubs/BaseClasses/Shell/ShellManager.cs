// Stand-in for Obvoto.BaseClasses.Shell.ShellManager (the maker's framework library, not served):
// hands a file to the system shell: opens an address, a program with the file, or the folder that
// holds it. The thumbnail action (a cover picture for an upload service) has nothing to do here.
using System;
using System.Diagnostics;
using System.IO;
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Shell
{
	public partial class ShellManager : UploadManager
	{
		public ShellManager(int providerId)
			: base(providerId)
		{
		}

		/// <summary>Runs the shell action at once, outside any upload chain.</summary>
		public void ProcessFile(ShellUploadSettings settings)
		{
			SetUploadSettings(settings);
			try
			{
				UploadStatus = Process();
			}
			catch (Exception ex)
			{
				StatusMessage = ex.Message;
				UploadStatus = UploadStatus.Failed;
			}
		}

		protected override UploadStatus Process()
		{
			var settings = UploadSettings as ShellUploadSettings;
			if (settings == null)
				return UploadStatus.Finished;
			string file = settings.outFilePathes.Count > 0 ? settings.outFilePathes[0] : "";
			switch (settings.shellAction)
			{
				case ShellUploadSettings.ShellAction.Url:
					System.Diagnostics.Process.Start(settings.url);
					break;
				case ShellUploadSettings.ShellAction.NormalApp:
					System.Diagnostics.Process.Start(settings.programFilePath, "\"" + file + "\"");
					break;
				case ShellUploadSettings.ShellAction.Explorer:
				case ShellUploadSettings.ShellAction.IsOpenFolder:
					string folder = File.Exists(file) ? Path.GetDirectoryName(file) : file;
					if (Environment.OSVersion.Platform == PlatformID.Win32NT && !string.IsNullOrEmpty(settings.programFilePath))
						System.Diagnostics.Process.Start(settings.programFilePath, "/select,\"" + file + "\"");
					else if (Directory.Exists(folder))
						System.Diagnostics.Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
					break;
				case ShellUploadSettings.ShellAction.IsOpenFileApplication:
					if (File.Exists(file))
						System.Diagnostics.Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
					break;
			}
			return UploadStatus.Finished;
		}
	}
}
