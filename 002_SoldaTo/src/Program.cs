/*
 * Starts and runs the tray program for a virtual audio driver and also handles its one-shot
 * command-line modes: driver toggling, silent install, silent uninstall and closing other
 * instances. Main reads the switches, hooks global exception handlers, registers languages, starts
 * a system-info thread and then branches. Depending on the switches it toggles the driver and
 * exits, checks expiry, enforces a single instance through a named mutex and pipe, creates the
 * native API wrapper, scans for crash dumps, or runs install and uninstall steps. A standard
 * launch then runs the tray form until it closes and tears everything down in a fixed order.
 * Static fields hold state shared by Main, the background threads and the exception handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;

using SoldaTo.Localization;

namespace SoldaTo
{
	static class Program
	{
		#region private members

		/// <summary>
		/// Written only by SystemInfoThread and read by the HandleSystemInfoCompleteAsync worker
		/// once that thread has ended; it stays null if collection threw.
		/// </summary>
		private static SystemDescription s_systemDesc = null;
		private static Thread s_infoThread = null;
		/// <summary>
		/// Holding the callback delegate in a static field keeps it reachable for as long as the
		/// program runs, after it is handed to SoldaToApi.SetEVADDelegate.
		/// </summary>
		private static SoldaToApi.EVADDelegate evadDelegate = null;
		/// <summary>
		/// Created only on a standard launch at run time, so Api returns null in every other mode.
		/// </summary>
		private static SoldaToApi evadApi = null;
		/// <summary>
		/// Held for the whole process lifetime so the named mutex stays owned while this instance
		/// runs.
		/// </summary>
		private static Mutex applicationMutex = null;
		private static EVAD_External_Controller exControl = null;
		private static LocalizationManager localizationManager = new LocalizationManager(false);
		private static SettingsContainer settings = new SettingsContainer();
		/// <summary>
		/// Time of the last crash report sent by DumpException; DateTime.MinValue means none has
		/// been sent yet.
		/// </summary>
		private static DateTime lastReportToHockey = DateTime.MinValue;

		private static TrayApp trayApp = null;
		private static ToolTip toolTips = new ToolTip();

		#endregion

		#region public properties

		public static SoldaToApi Api
		{
			get { return evadApi; }
		}
		public static SettingsContainer Settings
		{
			// In the forms designer this returns null, so designer-hosted controls never touch the
			// real settings.
			get 
			{ 
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				{
					return null;
				}
				return settings; 
			}
		}
		public static TrayApp TrayApp
		{
			get { return trayApp; }
		}
		public static ToolTip ToolTips
		{
			get { return toolTips; }
		}
		public static Icon Icon
		{
			get
			{
				// Picks the icon resource that matches the bitness of the running process.
				if (Environment.Is64BitProcess)
				{
					return global::SoldaTo.Properties.Resources.SoundCapture64;
				}
				return global::SoldaTo.Properties.Resources.SoundCapture32;
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		/// <param name="commandLine">The command line is a string array with the command line arguments.</param>
		/// <returns>The programs exit code.</returns>
		[STAThread()]
		static int Main(string[] commandLine)
		{
			// Makes the executable's folder the current directory, so relative paths such as
			// Driver\devcon.exe resolve the same however the program was started.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

			//
			// setup exception handling mode for the process
			//
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			// The three handlers route exceptions from the domain, from UI threads and from
			// unobserved tasks to DumpException and an error dialog.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			System.Threading.Tasks.TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskScheduler_UnobservedTaskException);

			//
			// check for silent-initialization and silent-release command line parameters
			//
			Boolean silentInit = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_SILENT_INIT);
			Boolean silentRelease = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_SILENT_RELEASE);
			Boolean silentReleaseStandalone = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_SILENT_RELEASE_STANDALONE);

			// A standalone silent release also runs every ordinary silent-release step.
			if (silentReleaseStandalone)
			{
				silentRelease = true;
			}

			//
			// check, other command line parameters
			//
			Boolean allowMultipleInstances = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES);
			Boolean hideSettingsWindow = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS);
			// started by Game Capture: the window shows only when its switch is followed by True
			hideSettingsWindow |= Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL) && !Common.CommandLineIncludes(commandLine, Constants.vbTrue);

			Boolean closeAllInstances = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_CLOSE_ALL_INSTANCES);

			// A standard launch is any run that is not silent install, silent release or
			// close-all; only this mode takes the mutex, creates the API and shows the tray app.
			var standardLaunch = (!silentInit && !silentRelease && !closeAllInstances);
			var gameCaptureArgumentsLaunch = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_USE_SOUNDCAPTURE_ACTIVATE);
			var stopDriverArgumentLaunch = Common.CommandLineIncludes(commandLine, SoldaToGlobals.COMMAND_LINE_ARG_USE_SOUNDCAPTURE_DEACTIVATE);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				// Raises the default limit on concurrent HTTP connections per host; any failure
				// here is ignored.
				ServicePointManager.DefaultConnectionLimit = 10;
			}
			catch
			{ }

			//
			// setup localization
			//
			Loc.SetManager(localizationManager);
			// The display names are the keys later used by Loc.SetLanguage; both Chinese entries
			// share one resource manager.
			Loc.AddLanguage("Arabic", Strings_Arabic.ResourceManager);
			Loc.AddLanguage("Chinese (Simplified)", Strings_Chinese.ResourceManager);
			Loc.AddLanguage("Chinese (Traditional)", Strings_Chinese.ResourceManager);
			Loc.AddLanguage("Danish", Strings_Danish.ResourceManager);
			Loc.AddLanguage("Dutch", Strings_Dutch.ResourceManager);
			Loc.AddLanguage("English", Strings_English.ResourceManager);
			Loc.AddLanguage("French", Strings_French.ResourceManager);
			Loc.AddLanguage("German", Strings_German.ResourceManager);
			Loc.AddLanguage("Italian", Strings_Italian.ResourceManager);
			Loc.AddLanguage("Japanese", Strings_Japanese.ResourceManager);
			Loc.AddLanguage("Portuguese (Portugal)", Strings_Portuguese_Portugal.ResourceManager);
			Loc.AddLanguage("Portuguese (Brazil)", Strings_Portuguese_Brazil.ResourceManager);
			Loc.AddLanguage("Russian", Strings_Russian.ResourceManager);
			Loc.AddLanguage("Spanish", Strings_Spanish.ResourceManager);
			Loc.AddLanguage("Swedish", Strings_Swedish.ResourceManager);

			SoldaToApi.TraceLine(TraceLevel.Info, "Start system info thread");

			//
			// start asynchronous thread that collects informations about the system
			//
			s_infoThread = new Thread(new ThreadStart(SystemInfoThread));
			s_infoThread.SetApartmentState(ApartmentState.STA); // Must be STA aparnmentState because WMI has not agile threads (has only thread affinity)
			s_infoThread.Start();

			// The driver-toggle switches are handled first and exit with 0 before the expiry
			// check, the mutex and settings are touched.
			if (gameCaptureArgumentsLaunch || stopDriverArgumentLaunch)
			{
				// start the linker to enable/disable driver
				var gameCaptureLinker = new GameCaptureSoundCaptureLinker();
				gameCaptureLinker.Start();

				// toggle SoundCapture
				gameCaptureLinker.UseSoundCapture = gameCaptureArgumentsLaunch;

				// stop the linker (driver is still running so game can restart capture device without driver)
				gameCaptureLinker.Stop();
				gameCaptureLinker.Dispose();

				return 0;
			}

			//
			// start product expiration check
			//
			if (!silentInit && !silentRelease)
			{
				// The app id is decrypted at run time from the two globals before reporting is
				// enabled.
				Hockey.Enable(Obvoto.BaseClasses.Encryption.DecryptString(SoldaToGlobals.HOCKEY_APP_ID, SoldaToGlobals.HOCKEY_ENCRYPTION_KEY), SoldaToGlobals.HOCKEY_PACKAGE_NAME, SoldaToGlobals.PRODUCT_CLIENT_NAME);

				// With, for example, a seven-day warning span and an expiry date three days away,
				// expiresSoon is true and expired false, so a warning is shown and startup
				// continues; once the date has passed both are true and the error path exits.
				var expiresSoon = (DateTime.Now + SoldaToGlobals.ExpirationPriorWarning > SoldaToGlobals.ExpirationDate);
				var expired = (DateTime.Now > SoldaToGlobals.ExpirationDate);

				if (expiresSoon || expired)
				{
					String messageTitle = String.Format(Loc.GetString(expired ? "Program_ExpiredMessage" : "Program_ExpiresSoonMessage"), SoldaToGlobals.PRODUCT_NAME_LONG);
					String messageText = String.Format(Loc.GetString(expired ? "Program_ExpiredExplanation" : "Program_ExpiresSoonExplanation"), SoldaToGlobals.COMPANY_NAME_SHORT);

					if (AdvancedMessageBox.Show(String.Empty, messageTitle, messageText, Loc.GetString("Common_MoreInfo"), Loc.GetString("Common_OK"), expiresSoon ? MessageBoxIcon.Warning : MessageBoxIcon.Error) == DialogResult.OK)
					{
						FormMain.OpenHelpUrl(HelpLinkType.VersionExpired, Loc.GetLanguageCode());
					}

					if (expired)
					{
						// An expired build stops here, after the dialog, with exit code 0.
						return 0;
					}
				}
			}

			if (standardLaunch)
			{
				//
				// We need a kind-of 'sync-object' that is working beyond a processes scope.
				// A named mutex are the ONLY "synchronization primitives" that allow 
				// synchronization across process boundaries (in the .NET framework).
				//
				Boolean applicationMutexCreated;
				// The mutex is requested already owned; applicationMutexCreated comes back false
				// when another process already created it.
				applicationMutex = new Mutex(true, "ElgatoVirtualAudioDriverTrayApplicationMutex", out applicationMutexCreated);

				if (!applicationMutexCreated && !allowMultipleInstances)
				{
					// A second instance that is not allowed to run tells the running one to show
					// its settings window and then exits.
					EVAD_External_Controller.ControlOperation op = EVAD_External_Controller.ControlOperation.Maximize;

					try
					{
						NamedPipeServerStream pipeStream;
						// Opens an outbound pipe server with at most four instances and blocks
						// until the other side connects, then writes the operation as its integer
						// value in text followed by a newline.
						pipeStream = new NamedPipeServerStream("evad_control_pipe", PipeDirection.Out, 4);
						pipeStream.WaitForConnection();

						StreamWriter pipeWriter = new StreamWriter(pipeStream);
						pipeWriter.AutoFlush = true;

						String pipeOutput = ((Int32)op).ToString();
						pipeWriter.WriteLine(pipeOutput);


						// Kill original sender and receiver (reader and server)

						pipeWriter.Dispose();
						pipeStream.Dispose();
					}
					catch (IOException)
					{
						// Error on pipeWriter.WriteLine because reader don't exist
						            
					}

					// close the second instance
					return 0;
				}
			}

			// When settings cannot be initialised the program exits with 0 before creating the API
			// or starting any worker.
			if (!settings.Initialize())
			{
				return 0;
			}

			// The API is created before the crash-report worker, which reads call stacks through it.
			//
			// init ELGATO VIRTUAL AUDIO DRIVER
			//
			if (standardLaunch && (LicenseManager.UsageMode == LicenseUsageMode.Runtime))
			{
				evadApi = new SoldaToApi();
				// The callback handler is bound to the new API instance before being registered
				// with the native layer.
				evadDelegate = new SoldaToApi.EVADDelegate(evadApi.EVADCBHandler);
				SoldaToApi.SetEVADDelegate(evadDelegate);
			}

			if (!silentInit && !silentRelease)
			{
				// Crash scanning and upload run on a background worker so that the tray app is not
				// delayed; any failure while parsing the event log is swallowed.
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					String dmpPath, iniPath;
					settings.GetSettingsPath(out dmpPath, out iniPath);
					try
					{
						String moduleName = Path.GetFileName(Application.ExecutablePath);
						// The callback receives a faulting module name and fault offset from the
						// event log and returns the matching call stack, or an empty list when no
						// dump matches.
						Hockey.ParseEventLog(new String[]{moduleName}, Path.GetDirectoryName(iniPath), settings.Application_LastCrashReport, 1, delegate(String logModuleFilename, String logFaultOffset)
							{
								// Get call stack of latest dump file with the same module file name and fault offset (but not older than last crash report)
								DirectoryInfo dumpDirInfo = new DirectoryInfo(SettingsContainer.GetDumpPath());
								List<FileInfo> dumpFilesToCheck = new List<FileInfo>(dumpDirInfo.EnumerateFiles("*.dmp"));
								// Comparing file2 against file1 sorts the dumps in descending
								// order of last access time, so the newest dump is tried first.
								dumpFilesToCheck.Sort(delegate(FileInfo fileInfo1, FileInfo fileInfo2)
								{
									return fileInfo2.LastAccessTime.CompareTo(fileInfo1.LastAccessTime);
								});

								List<HockeyStackFrame> hockeyCallStack = new List<HockeyStackFrame>();
								foreach (FileInfo dumpFile in dumpFilesToCheck)
								{
									List<SoldaToApi.SOUND_CAPTURE_STACK_FRAME> callStack = Api.Dump_GetCallStackFromMemoryDump(dumpFile.FullName);

									UInt64 exceptionAddress = 0;
									// The offset text is lowered and stripped of 0x before hex
									// parsing; for example 0x1A2B becomes 1a2b and parses to 6699.
									// If parsing fails, exceptionAddress stays 0.
									UInt64.TryParse(logFaultOffset.ToLower().Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, null, out exceptionAddress);
									// A dump matches only when its top frame has the same offset
									// and, ignoring case, the same module name as the event-log
									// entry.
									if (callStack != null && callStack.Count > 0 && callStack[0].offsetAddress == exceptionAddress && callStack[0].moduleFileName.ToLower() == logModuleFilename.ToLower())
									{
										foreach (SoldaToApi.SOUND_CAPTURE_STACK_FRAME stackFrame in callStack)
										{
											// Offsets are zero-padded to the pointer width: 6699
											// becomes 0x00001A2B in a 32-bit process and
											// 0x0000000000001A2B in a 64-bit one.
											String stackFrameOffset = "0x";
											if (Environment.Is64BitProcess)
											{
												stackFrameOffset += stackFrame.offsetAddress.ToString("X16");
											}
											else
											{
												stackFrameOffset += stackFrame.offsetAddress.ToString("X8");
											}
											hockeyCallStack.Add(new HockeyStackFrame(stackFrame.moduleFileName, stackFrameOffset));
										}

										// Exception in this dump, terminate call stack lookup
										break;
									}
								}

								return hockeyCallStack;
							});
					}
					catch
					{ }
					// The upload is started after the scan whether or not the scan succeeded; the
					// scan time is then saved as the new Application_LastCrashReport.
					Hockey.UploadCrashesAsync();
					settings.Application_LastCrashReport = DateTime.Now;
					settings.SaveSettings(false);
				};
				worker.RunWorkerAsync();
			}

			// Sets up native tracing with the configured log path; calls to the trace functions
			// below come after this.
			SoldaToApi.Initialize(settings.LogFilePath);

			// If the saved language is not one of the registered names, the language Loc reports
			// as current is written back into settings.
			if (!Loc.SetLanguage(settings.Application_Language))
			{
				settings.Application_Language = Loc.GetLanguage();
			}

			// initialize log file
			SoldaToApi.Trace_SetVerboseLevel((SoldaToApi.EVAD_TraceLevel)settings.Debug_TraceLevel);
			// Routes the shared Log instance's trace events into the native trace functions; the
			// same handlers are detached just before Main returns.
			Log.Instance.OnTraceInit += new VoidDelegate(SoldaToApi.TraceInit);
			Log.Instance.OnTraceTerminate += new VoidDelegate(SoldaToApi.TraceTerminate);
			Log.Instance.OnTraceIn += new Log.TraceInOutDelegate(SoldaToApi.TraceIn);
			Log.Instance.OnTraceOut += new Log.TraceInOutDelegate(SoldaToApi.TraceOut);
			Log.Instance.OnTraceLine += new Log.TraceLineDelegate(SoldaToApi.TraceLine);
			Log.Instance.OnTraceRaw += new Log.TraceRawDelegate(SoldaToApi.TraceRaw);
			SoldaToApi.TraceIn("Program", "Main");

			// This must follow SoldaToApi.Initialize, because the worker writes the system
			// description to the trace file once the info thread ends.
			HandleSystemInfoCompleteAsync();

			exControl = new EVAD_External_Controller();
			// Commands arriving through the external controller are forwarded to the tray app by
			// exControl_OnCommandReceived.
			exControl.OnCommandReceived += new EVAD_External_Controller.PassOperation(exControl_OnCommandReceived);

			SoldaToApi.TraceLine(TraceLevel.Info, "Initialize tooltips");
			// The shared ToolTip is configured once here; the Popup handler caps the width of long
			// tips.
			toolTips.Popup += new PopupEventHandler(toolTips_Popup);
			toolTips.Active = settings.Application_EnableToolTips;
			toolTips.AutomaticDelay = 500;
			toolTips.AutoPopDelay = 5000;
			toolTips.InitialDelay = 500;
			toolTips.ReshowDelay = 100;
			toolTips.UseAnimation = true;
			toolTips.UseFading = true;

			// finish control instance
			if (closeAllInstances || silentRelease)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Close other instances");
				Process currentProcess = Process.GetCurrentProcess();
				// Every other process with this executable's name is asked to close by signalling
				// a named event built from its process id.
				Process[] namedProcesses = Process.GetProcessesByName(currentProcess.ProcessName);

				if ((namedProcesses != null) && (namedProcesses.Length > 0))
				{
					foreach (Process p in namedProcesses)
					{
						if (p.Id != currentProcess.Id)
						{
							String token = String.Format(SoldaToGlobals.CLOSE_PROCESS_TOKEN, p.Id);
							// The event is manual-reset and created unsignalled, so once Set it
							// stays signalled for any waiter on that name.
							EventWaitHandle wh = new EventWaitHandle(false, EventResetMode.ManualReset, token);
							wh.Set();
						}
					}
				}

				// Where named events and the process list do not reach other processes, the tray
				// apps look for this file instead.
				File.WriteAllText(TrayApp.CloseRequestFile, "");
			}

			// start installation

			if (silentInit)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Silent initialization mode");

				SoldaToApi.TraceLine(TraceLevel.Info, "Uninstall existing driver");
				// Any existing driver instance is removed before installing, so the install always
				// starts from a clean device state.
				Common.CommandLineRun("Driver\\devcon.exe", "remove *SoldaTo");

				SoldaToApi.TraceLine(TraceLevel.Info, "Install driver");
				Common.CommandLineRun("Driver\\devcon.exe", "install Driver\\SoldaTo.inf *SoldaTo");

				// give device-manager and other stuff a chance
				Thread.Sleep(1000);

				SoldaToApi.TraceLine(TraceLevel.Info, "Install driver");
				// Registers a power-request override for the driver under the given display name.
				String powerCfgArgs = "-REQUESTSOVERRIDE DRIVER \"Elgato Sound Capture\" SYSTEM";
				Common.CommandLineRun("powercfg", powerCfgArgs);

				SoldaToApi.TraceLine(TraceLevel.Info, "Disable Sound Capture Device");
				// Stops routing and hides the capture endpoint, so after installation the device
				// starts out disabled.
				DisableSoundCaptureDevice(true);

				// Start if hideSettingsWindow is passed to uninstaller
				SoldaToApi.TraceLine(TraceLevel.Info, "Add application to auto-run");
				String addParam = " -" + SoldaToGlobals.COMMAND_LINE_ARG_HIDE_SETTINGS;
				// Auto-run is registered with the hide-settings switch, so instances started at
				// logon come up in the tray without the settings window.
				Common.EnableAutoRun(true, addParam);

				SoldaToApi.TraceLine(TraceLevel.Info, "Set Sound Capture icon for system devices");
				SetIconForSystemDevices();

				SoldaToApi.TraceLine(TraceLevel.Info, "Enable Windows Error Reporting");
				SystemInfo.EnableWindowsErrorReporting(true, SettingsContainer.GetDumpPath(), 3);
			}

			// start uninstallation

			if (silentRelease)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Silent release mode");

				SoldaToApi.TraceLine(TraceLevel.Info, "Uninstall driver");
				// Uninstall removes the driver, auto-run and error reporting before handling the
				// settings files.
				Common.CommandLineRun("Driver\\devcon.exe", "remove *SoldaTo");

				SoldaToApi.TraceLine(TraceLevel.Info, "Remove application from auto-run");
				Common.EnableAutoRun(false, String.Empty);

				SoldaToApi.TraceLine(TraceLevel.Info, "Disable Windows Error Reporting");
				SystemInfo.EnableWindowsErrorReporting(false, "", 0);

				Common.FixUninstallWarning1910();

				String SettingsFilename = SoldaToGlobals.SETTINGS_FILENAME;
				String SettingsBackupFoldername = SoldaToGlobals.SETTINGS_BACKUPFOLDER_NAME;
				String settingsFilename = String.Empty;
				String iniFilename = String.Empty;
				String backupFolder = String.Empty;

				SoldaToApi.TraceLine(TraceLevel.Info, "Remove settings");

				// The settings file is copied to a backup folder beside it before the optional
				// removal, so a kept or deleted install can still restore it.
				if (Settings.GetSettingsPath(out iniFilename, out settingsFilename) && File.Exists(iniFilename))
				{
					backupFolder = Path.Combine(Path.GetDirectoryName(iniFilename), SettingsBackupFoldername);
					if (!Directory.Exists(backupFolder))
					{
						try
						{
							Directory.CreateDirectory(backupFolder);
						}
						catch (Exception)
						{ }
					}

					String copyPath = Path.Combine(backupFolder, SettingsFilename);

					// An existing backup is deleted first; the copy is made only if that delete
					// succeeded, since File.Copy would otherwise fail on the existing file.
					if (Directory.Exists(backupFolder))
					{
						if (File.Exists(copyPath))
						{
							// remove old file (if exists)
							try
							{
								File.Delete(copyPath);
							}
							catch (Exception)
							{
								// silent
							}
						}

						// copy ini file
						if (!File.Exists(copyPath))
						{
							try
							{
								File.Copy(iniFilename, copyPath);
							}
							catch (Exception)
							{
								// silent
							}
						}
					}

					// Only a standalone release asks the user; when the dialog returns Cancel the
					// log folder and settings file are deleted, and any failure is ignored.
					if (silentReleaseStandalone)
					{
						String messageText = String.Format(Loc.GetString("Deinstaller_KeepSettingsMessageBox_Text"), SoldaToGlobals.PRODUCT_NAME_LONG);
						if (AdvancedMessageBox.Show(SoldaToGlobals.PRODUCT_NAME_LONG,
													Loc.GetString("Deinstaller_KeepSettingsMessageBox_Title"),
													messageText,
													Loc.GetString("Deinstaller_KeepSettingsMessageBox_Yes"),
													Loc.GetString("Deinstaller_KeepSettingsMessageBox_No"),
													MessageBoxIcon.Question,
													true) == DialogResult.Cancel)
						{
							// remove settings
							try
							{
								String settingsFolder = Path.GetDirectoryName(iniFilename);
								Common.SafeDeleteDirectory(Path.Combine(settingsFolder, SoldaToGlobals.LOG_FOLDER));
								Common.SafeDeleteFile(Path.Combine(settingsFolder, SoldaToGlobals.SETTINGS_FILENAME));
							}
							catch
							{ }
						}
					}
				}
			}

			SoldaToApi.TraceLine(TraceLevel.Info, "Start asynchronous initialization thread");

			// Starts the connectivity check, which runs alongside the tray app; Main aborts it at
			// exit if it is still running.
			Thread initThread = new Thread(new ThreadStart(InitializationThread));
			initThread.Start();

			//
			// publish system information to ELGATO
			//
			if (!silentInit && !silentRelease)
			{
				// run System.ReportSystemInfoToElgatoServerAsync immediately
				Obvoto.BaseClasses.SystemInfo.ReportSystemInfoToElgatoServerAsync(SoldaToGlobals.PRODUCT_CLIENT_NAME, new TimeSpan(24, 0, 0), null);
			}

			if (standardLaunch)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Show tray app");

				try
				{
					SoldaToApi.TraceLine(TraceLevel.Info, "Run tray app");
					trayApp = new TrayApp();
					// In a standard launch silentInit and silentRelease are already false, so this
					// is true unless the settings window was asked to be hidden.
					trayApp.ShowSettings = (!silentInit && !silentRelease && !hideSettingsWindow);
					// Application.Run blocks on this thread until the tray app closes; everything
					// below is shutdown.
					Application.Run(trayApp);
					trayApp.Dispose();
					trayApp = null;
				}
				catch (Exception ex)
				{
					// A failure inside the tray app is logged and reported as handled, then a
					// generic error dialog is shown before shutdown continues.
					DumpException(ex, true, true);
					String messageText = String.Format(Loc.GetString("Program_UnexpectedErrorText"), SoldaToGlobals.PRODUCT_NAME_LONG);
					AdvancedMessageBox.Show(String.Empty, SoldaToGlobals.PRODUCT_NAME_LONG, messageText, Loc.GetString("Common_OK"), MessageBoxIcon.Error);
				}

				if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
				{
					SoldaToApi.TraceLine(TraceLevel.Info, "Close API");
					// Routing is turned off on exit so no audio stays routed after the tray app is
					// gone.
					SoldaToApi.EnableRouting(false, true);
				}
			}

			if (settings != null)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Release settings");
				// Only a standard launch asks the settings object to stop its audio thread as
				// well.
				Boolean killAudioThread = standardLaunch;
				settings.Dispose(killAudioThread);
				settings = null;
			}

			// Threads still running at shutdown are aborted; InitializationThread treats the
			// resulting ThreadAbortException as silent.
			if ((initThread != null) && initThread.IsAlive)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Abort initThread");
				initThread.Abort();
				initThread = null;
			}

			if ((s_infoThread != null) && s_infoThread.IsAlive)
			{
				SoldaToApi.TraceLine(TraceLevel.Info, "Abort infoThread");
				s_infoThread.Abort();
				s_infoThread = null;
			}

			Log.Instance.OnTraceInit -= new VoidDelegate(SoldaToApi.TraceInit);
			Log.Instance.OnTraceTerminate -= new VoidDelegate(SoldaToApi.TraceTerminate);
			Log.Instance.OnTraceIn -= new Log.TraceInOutDelegate(SoldaToApi.TraceIn);
			Log.Instance.OnTraceOut -= new Log.TraceInOutDelegate(SoldaToApi.TraceOut);
			Log.Instance.OnTraceLine -= new Log.TraceLineDelegate(SoldaToApi.TraceLine);
			Log.Instance.OnTraceRaw -= new Log.TraceRawDelegate(SoldaToApi.TraceRaw);
			SoldaToApi.TraceLine(TraceLevel.Info, "Release API");
			SoldaToApi.TraceOut("Program", "Main");

			return 0;
		}

		/// <summary>
		/// Handles the OnCommandReceived event (open settings window form first instance/restore from tray).
		/// </summary>
		private static void exControl_OnCommandReceived(EVAD_External_Controller.ControlOperation op)
		{
			// Only Maximize is acted on, and only while the tray app exists.
			if ((trayApp != null) && (op == EVAD_External_Controller.ControlOperation.Maximize))
			{
				trayApp.OpenSettingsExternal();
			}
		}

		/// <summary>
		/// Initialization thread, starts initialization steps in background.
		/// </summary>
		private static void InitializationThread()
		{
			//
			// check for network connection
			//
			try
			{
				// The network probe is reached only when the system reports a network connection
				// and also internet access.
				Boolean connnected = Microsoft.WindowsAPICodePack.Net.NetworkListManager.IsConnected;

				if (connnected)
				{
					connnected = Microsoft.WindowsAPICodePack.Net.NetworkListManager.IsConnectedToInternet;
				}

				if (connnected)
				{
					using (WebClientTimeOut webClient = new WebClientTimeOut())
					{
						// The web request times out after 10000 ms, that is 10 seconds; a timeout
						// is treated as normal below.
						webClient.TimeOut = 10000;

						using (Stream stream = webClient.OpenRead("http://www.google.com"))
						{
							stream.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Aborts and web timeouts are silent; any other failure is logged to the event log
				// and trace but not sent as a crash report.
				Boolean showError = true;

				// do not show an error window if thread is aborted
				if (ex.GetType() == typeof(ThreadAbortException))
				{
					showError = false;
				}

				// ignore time outs
				if (ex.GetType() == typeof(WebException))
				{
					WebException webEx = ex as WebException;
					if ((webEx != null) && (webEx.Status == WebExceptionStatus.Timeout))
					{
						showError = false;
					}
				}

				if (showError)
				{
					DumpException(ex, false, true);
				}
			}
		}

		/// <summary>
		/// SystemInfo thread, collects information about the system.
		/// </summary>
		private static void SystemInfoThread()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			try
			{
				// Any failure leaves s_systemDesc null, which the observer logs as an error
				// instead of dumping data.
				s_systemDesc = Obvoto.BaseClasses.SystemInfo.GetSystemDescription(true);
			}
			catch
			{
				// eat all exceptions
			}
			sw.Stop();
		}

		/// <summary>
		/// SystemInfo thread observer, waits in the background until infoThread has completed. Dumps system information to Log file.
		/// </summary>
		private static void HandleSystemInfoCompleteAsync()
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				// The worker brackets its own tracing with TraceInit and TraceTerminate, which is
				// why it must run after SoldaToApi.Initialize.
				SoldaToApi.TraceInit();
				SoldaToApi.TraceIn("Program", "HandleSystemInfoCompleteAsync");

				Stopwatch sw = new Stopwatch();
				sw.Start();
				// Polls every 100 ms until the info thread finishes; the wait time is then written
				// to the trace.
				while ((s_infoThread != null) && s_infoThread.IsAlive)
				{
					Thread.Sleep(100);
				}
				sw.Stop();
				SoldaToApi.TraceLine(TraceLevel.Info, "Waited " + sw.ElapsedMilliseconds + " msec for system info thread.");

				if ((object)s_systemDesc == null)
				{
					SoldaToApi.TraceLine(TraceLevel.Error, "No system info!");
				}
				else
				{
					SystemInfo.DumpSystemInfo(SoldaToGlobals.PRODUCT_NAME_LONG, true, s_systemDesc);
				}

				SoldaToApi.TraceOut("Program", "HandleSystemInfoCompleteAsync");
				SoldaToApi.TraceTerminate();
			};
			worker.RunWorkerAsync();
		}

		public static void Api_UpdateAudioGain()
		{
			SoldaToApi.EVAD_AUDIO_LEVEL options;
			// Both channels get the same configured gain; for example a Device_GainDb of 3.5 gives
			// a two-element array of 3.5 and 3.5.
			options.baseAudio = new Single[2];
			options.baseAudio[0] = options.baseAudio[1] = (Single)settings.Device_GainDb;
			SoldaToApi.SetGain(ref options);
		}

		public static SoldaToApi.EVAD_Error Api_UpdatePlaybackDevices(List<String> enabledAudioEndpointIds)
		{
			SoldaToApi.EVAD_Error evadError = SoldaToApi.EVAD_Error.EVAD_ERROR_NONE;

			// Routing is stopped first; if that fails its error is returned and no endpoints are
			// added.
			evadError = SoldaToApi.EnableRouting(false, false);
			if (evadError == SoldaToApi.EVAD_Error.EVAD_ERROR_NONE)
			{
				// update audio endpoints
				foreach (String audioEndpointId in enabledAudioEndpointIds)
				{
					SoldaToApi.AddDevice(audioEndpointId, Settings.Device_AddAudioBuffer);
				}
				// Routing is re-enabled only when at least one endpoint was added, so an empty
				// list leaves routing off and returns EVAD_ERROR_NONE.
				if (enabledAudioEndpointIds.Count > 0)
				{
					evadError = SoldaToApi.EnableRouting(true, true);
				}
			}

			return evadError;
		}

		public static void DisableSoundCaptureDevice(Boolean disable)
		{
			// Routing is stopped before the endpoint is hidden; enabling only makes the endpoint
			// visible and does not restart routing.
			if (disable)
			{
				SoldaToApi.EnableRouting(false, true);
			}

			SoldaToApi.EVAD_AUDIO_ENDPOINT endpoint;
			endpoint = new SoldaToApi.EVAD_AUDIO_ENDPOINT();
			endpoint.DeviceName = SoldaToGlobals.DEVICE_NAME;
			endpoint.Visible = !disable;
			endpoint.Capture = false;
			SoldaToApi.ConfigureDeviceEndpoint(ref endpoint);
		}

		public static void ShowErrorMessage(SoldaToApi.EVAD_Error evadError)
		{
			String message = "";
			// Each known init error maps to a localized string of the same name; every other code,
			// including EVAD_ERROR_NONE, uses the generic failure text.
			switch (evadError)
			{
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_RESOURCES:
					message = Loc.GetString("EVAD_ERROR_INIT_RESOURCES");
					break;
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_WRONG_FORMAT:
					message = Loc.GetString("EVAD_ERROR_INIT_WRONG_FORMAT");
					break;
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_DEVICE_IN_USE:
					message = Loc.GetString("EVAD_ERROR_INIT_DEVICE_IN_USE");
					break;
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_RENDERER:
					message = Loc.GetString("EVAD_ERROR_INIT_RENDERER");
					break;
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_CAPTURER:
					message = Loc.GetString("EVAD_ERROR_INIT_CAPTURER");
					break;
				case SoldaToApi.EVAD_Error.EVAD_ERROR_INIT_MAX_RENDERER:
					message = Loc.GetString("EVAD_ERROR_INIT_MAX_RENDERER");
					break;
				default:
					message = Loc.GetString("EVAD_ERROR_FAILED");
					break;
			}

			// The message is traced and shown unless the localized string came back empty.
			if (message.Length > 0)
			{
				SoldaToApi.TraceLine(TraceLevel.Error, message);
				MessageBox.Show(message, SoldaToGlobals.PRODUCT_NAME_LONG + " - " + Loc.GetString("Common_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static void toolTips_Popup(object sender, PopupEventArgs e)
		{
			UpdateTooltipSize(toolTips, sender, e);
		}

		public static void UpdateTooltipSize(ToolTip tooltipControl, object sender, PopupEventArgs e)
		{
			// Only tips wider than TOOLTIPS_MAX_WIDTH are resized; narrower tips keep the size
			// computed by the ToolTip.
			if (e.ToolTipSize.Width > SoldaToGlobals.TOOLTIPS_MAX_WIDTH)
			{
				// create bitmap and graphics object for size calculations
				Bitmap bitmap = new Bitmap(10, 10); 
				Graphics graph = Graphics.FromImage(bitmap);

				// get string and measure size with custom font
				String tooltipText = tooltipControl.GetToolTip(e.AssociatedControl);
				// The text is measured in Segoe UI at 9 points, wrapped at the maximum width, so
				// the result is at most that wide and as tall as the wrapped lines.
				SizeF sfTitle = graph.MeasureString(tooltipText, new Font("Segoe UI", 9), (int)SoldaToGlobals.TOOLTIPS_MAX_WIDTH);

				// adjust calculated height by dpi setting
				int width = (int)sfTitle.Height;
				if (graph.DpiY >= 144)
				{
					width += 9;
				}
				else if (graph.DpiY >= 120)
				{
					width += 6;
				}
				else
				{
					width += 3;
				}

				// apply size
				e.ToolTipSize = new System.Drawing.Size((int)sfTitle.Width, width); 

				// free objects
				graph.Dispose();			
				bitmap.Dispose();
			}
		}

		/// <summary>
		/// Writes the exception to the event log and the trace; when reportException is set it also
		/// sends a crash report, at most one per minute.
		/// </summary>
		public static void DumpException(Exception ex, Boolean reportException, Boolean isHandledException)
		{
			// write log to windows event viewer
			Common.WriteExceptionToEventLog(SoldaToGlobals.PRODUCT_NAME_LONG, ex);

			// write log to elgato log
			try
			{
				SoldaToApi.TraceLine(TraceLevel.Error, "EXCEPTION: " + ex.Message);

				if (ex.StackTrace != null)
				{
					// The stack trace is split on newlines so each frame becomes its own trace
					// line.
					foreach (String stackLine in ex.StackTrace.Split('\n'))
					{
						SoldaToApi.TraceLine(TraceLevel.Error, stackLine);
					}
				}
			}
			catch
			{
				// eat trace exceptions
			}

			// report to hockeyapp
			if (reportException && (lastReportToHockey == DateTime.MinValue || (DateTime.Now - lastReportToHockey).TotalMinutes >= 1))
			{
				lastReportToHockey = DateTime.Now;
				
				// write crash report
				String dmpPath, iniPath;
				settings.GetSettingsPath(out dmpPath, out iniPath);
				Hockey.ReportCrash(ex, iniPath, isHandledException);
			}
		}

		/// <summary>
		/// Called by the event CurrentDomain.UnhandledException
		/// </summary>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Each of the three global handlers wraps the same logging and dialog steps in a
			// delegate and runs it on the tray app's thread when called from elsewhere, otherwise
			// directly.
			MethodInvoker dlg = delegate()
			{
				// If ExceptionObject is not an Exception, the as cast passes null to
				// DumpException.
				DumpException(e.ExceptionObject as Exception, true, false);
				try
				{
					String messageText = String.Format(Loc.GetString("Program_UnexpectedErrorText"), SoldaToGlobals.PRODUCT_NAME_LONG);
					AdvancedMessageBox.Show(String.Empty, SoldaToGlobals.PRODUCT_NAME_LONG, messageText, Loc.GetString("Common_OK"), MessageBoxIcon.Error);
				}
				catch { }
			};

			if ((trayApp != null) && (trayApp.InvokeRequired))
			{
				trayApp.Invoke(dlg);
			}
			else
			{
				dlg();
			}
		}

		/// <summary>
		/// Called by the event Application.ThreadException
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			MethodInvoker dlg = delegate()
			{
				DumpException(e.Exception, true, false);
				try
				{
					String messageText = String.Format(Loc.GetString("Program_UnexpectedErrorText"), SoldaToGlobals.PRODUCT_NAME_LONG);
					AdvancedMessageBox.Show(String.Empty, SoldaToGlobals.PRODUCT_NAME_LONG, messageText, Loc.GetString("Common_OK"), MessageBoxIcon.Error);
				}
				catch { }
			};

			if ((trayApp != null) && (trayApp.InvokeRequired))
			{
				trayApp.Invoke(dlg);
			}
			else
			{
				dlg();
			}
		}

		/// <summary>
		/// Called by the event TaskScheduler.UnobservedTaskException
		/// </summary>
		private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			MethodInvoker dlg = delegate()
			{
				DumpException(e.Exception, true, false);
				try
				{
					String messageText = String.Format(Loc.GetString("Program_UnexpectedErrorText"), SoldaToGlobals.PRODUCT_NAME_LONG);
					AdvancedMessageBox.Show(String.Empty, SoldaToGlobals.PRODUCT_NAME_LONG, messageText, Loc.GetString("Common_OK"), MessageBoxIcon.Error);
				}
				catch { }
			};

			if ((trayApp != null) && (trayApp.InvokeRequired))
			{
				trayApp.Invoke(dlg);
			}
			else
			{
				dlg();
			}
		}

		private static void SetIconForSystemDevices()
		{
			try
			{
				// Opens the 64-bit registry view of the local machine so that the audio endpoint
				// keys are reached from either process bitness.
				RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
				RegistryKey audioKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\MMDevices\\Audio");

				String[] deviceFlows = { "Capture", "Render" };
				foreach (String deviceFlow in deviceFlows)
				{
					// Every endpoint key under Capture and under Render is checked; endpoints
					// whose name property equals DEVICE_NAME get the executable path written into
					// the second property.
					RegistryKey deviceFlowKey = audioKey.OpenSubKey(deviceFlow);

					foreach (String deviceGuid in deviceFlowKey.GetSubKeyNames())
					{
						RegistryKey deviceKey = deviceFlowKey.OpenSubKey(deviceGuid);

						// The per-device try lets one unreadable or unwritable key be skipped
						// without stopping the scan; the outer catch covers a missing audio key.
						try
						{
							RegistryKey propertiesKey = deviceKey.OpenSubKey("Properties", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.QueryValues | System.Security.AccessControl.RegistryRights.SetValue);

							String iconProperty = propertiesKey.GetValue("{b3f8fa53-0004-438e-9003-51a46e139bfc},6") as String;
							if (iconProperty == SoldaToGlobals.DEVICE_NAME)
							{
								propertiesKey.SetValue("{259abffc-50a7-47ce-af08-68c9a7d73366},12", Application.ExecutablePath, RegistryValueKind.String);
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion
	}
}
