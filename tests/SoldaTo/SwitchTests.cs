using System;
using System.Diagnostics;
using System.IO;
using SoldaTo;
using Xunit;
using static Tests.SoldaTo.SoldaToApp;

namespace Tests.SoldaTo
{
	/// <summary>
	/// The command-line switches, each run through Program.Main in its own process with its own home
	/// folder.
	/// </summary>
	public class SwitchTests : IDisposable
	{
		readonly string home = Path.Combine(Path.GetTempPath(), "soldato-" + Guid.NewGuid().ToString("N"));

		public SwitchTests()
		{
			Directory.CreateDirectory(Path.Combine(home, "tmp"));
		}

		public void Dispose()
		{
			Directory.Delete(home, true);
		}

		string Linker => File.Exists(LinkerFile) ? File.ReadAllText(LinkerFile) : "";
		string LinkerFile => Path.Combine(home, ".config", "Obvoto", "GameCaptureSoundCaptureLinker.txt");
		string SettingsFolder => Path.Combine(home, ".config", "Obvoto", SoldaToGlobals.PRODUCT_NAME_SHORT);
		string AutoRun => Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "run", "values.xml");

		Process Start(string commandLineSwitch)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(FormMain).Assembly.Location)) + "\" " + commandLineSwitch) { UseShellExecute = false };
			start.EnvironmentVariables["HOME"] = home;
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
			start.EnvironmentVariables["TMPDIR"] = Path.Combine(home, "tmp");
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(start);
		}

		int Run(string commandLineSwitch)
		{
			using (Process process = Start(commandLineSwitch))
			{
				Assert.True(process.WaitForExit(60000));
				return process.ExitCode;
			}
		}

		[Fact]
		public void CloseAllInstancesEndsATrayAppStartedHidden()
		{
			using (Process trayApp = Start(SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS))
			{
				WaitFor(() => Linker.Contains("SoundCaptureIsRunning=True"), 60);

				Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_CLOSE_ALL_INSTANCES));

				Assert.True(trayApp.WaitForExit(30000));
				Assert.Contains("SoundCaptureIsRunning=False", Linker);
			}
		}

		[Fact]
		public void ActivateAndDeactivateSwitchSoundCaptureForGameCapture()
		{
			Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_USE_SOUNDCAPTURE_ACTIVATE));
			Assert.Contains("UseSoundCapture=True", Linker);
			Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_USE_SOUNDCAPTURE_DEACTIVATE));
			Assert.Contains("UseSoundCapture=False", Linker);
		}

		[Fact]
		public void SilentInitAddsAutoRunAndSilentReleaseRemovesItAndKeepsASettingsBackup()
		{
			Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_SILENT_INIT));
			Assert.Contains(SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS, File.ReadAllText(AutoRun));
			File.WriteAllText(Path.Combine(SettingsFolder, SoldaToGlobals.SETTINGS_FILENAME), "<Settings />");

			Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_SILENT_RELEASE));

			Assert.DoesNotContain(SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS, File.ReadAllText(AutoRun));
			Assert.True(File.Exists(Path.Combine(SettingsFolder, SoldaToGlobals.SETTINGS_BACKUPFOLDER_NAME, SoldaToGlobals.SETTINGS_FILENAME)));
		}
	}
}
