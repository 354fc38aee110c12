/*
 * Checks the command-line switches by starting the tray app as separate mono processes and reading
 * only their exit codes and what they leave on disk. Each process gets HOME and XDG_CONFIG_HOME
 * under a per-test temp folder, so the linker file, settings folder, log and Mono's auto-run
 * registry file are all read from there. Start returns a running process, Run waits for one to
 * end, and WaitFor polls the files while a process is still up.
 */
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
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own unused home
		/// folder.
		/// </summary>
		readonly string home = Path.Combine(Path.GetTempPath(), "soldato-" + Guid.NewGuid().ToString("N"));

		public SwitchTests()
		{
			// TMPDIR points here for every started process, so the folder must exist before the
			// first Start.
			Directory.CreateDirectory(Path.Combine(home, "tmp"));
		}

		public void Dispose()
		{
			Directory.Delete(home, true);
		}

		/// <summary>
		/// An absent file reads as empty, so a polled Contains check stays false until the app
		/// writes the file, instead of throwing.
		/// </summary>
		string Linker => File.Exists(LinkerFile) ? File.ReadAllText(LinkerFile) : "";
		string LinkerFile => Path.Combine(home, ".config", "Obvoto", "GameCaptureSoundCaptureLinker.txt");
		string SettingsFolder => Path.Combine(home, ".config", "Obvoto", SoldaToGlobals.PRODUCT_NAME_SHORT);
		/// <summary>
		/// Mono keeps the registry as files under HOME; this is the values file of the current
		/// user's Run key, where auto-run entries go.
		/// </summary>
		string AutoRun => Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "run", "values.xml");

		string Log => File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";
		string LogFile => Path.Combine(SettingsFolder, SoldaToGlobals.LOG_FOLDER, SoldaToGlobals.LOG_FILENAME);

		// userHome: another user's home folder; the temp folder is the same
		Process Start(string commandLineSwitch, string userHome = null)
		{
			// UseShellExecute must be false for the environment variables set below to reach the
			// process.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(FormMain).Assembly.Location)) + "\" " + commandLineSwitch) { UseShellExecute = false };
			start.EnvironmentVariables["HOME"] = userHome ?? home;
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(userHome ?? home, ".config");
			// TMPDIR stays under this test's home even when userHome is another user's, so both
			// processes share one temp folder.
			start.EnvironmentVariables["TMPDIR"] = Path.Combine(home, "tmp");
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(start);
		}

		int Run(string commandLineSwitch, string userHome = null)
		{
			using (Process process = Start(commandLineSwitch, userHome))
			{
				Assert.True(process.WaitForExit(60000));
				return process.ExitCode;
			}
		}

		[Fact]
		public void CloseAllInstancesEndsTheUsersTrayAppStartedHidden()
		{
			using (Process trayApp = Start(SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS))
			{
				WaitFor(() => Linker.Contains("SoundCaptureIsRunning=True"), 60);

				// The close switch run from another user's home exits with 0, yet this tray app
				// must still be running three seconds later.
				Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_CLOSE_ALL_INSTANCES, Path.Combine(home, "other")));
				Assert.False(trayApp.WaitForExit(3000));
				Assert.Equal(0, Run(SoldaToGlobals.COMMAND_LINE_ARG_CLOSE_ALL_INSTANCES));

				Assert.True(trayApp.WaitForExit(30000));
				Assert.Contains("SoundCaptureIsRunning=False", Linker);
			}
		}

		[Fact]
		public void GameCaptureSwitchWithoutTrueStartsHidden()
		{
			using (Process trayApp = Start(SoldaToGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL))
			{
				WaitFor(() => Log.Contains("Initialize controls"), 60);
				trayApp.Kill();
				trayApp.WaitForExit();
				Assert.Contains("Hide window during silent initialization", Log);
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
