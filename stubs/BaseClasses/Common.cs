// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library): the members the project
// calls, doing the real work on this machine.
using System;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obvoto.BaseClasses
{
	public partial class Common
	{
		/// <summary>
		/// True when one argument is the switch, written bare or with a leading '-' or '/'
		/// (case-insensitive).
		/// </summary>
		public static bool CommandLineIncludes(string[] args, string commandLineSwitch)
		{
			if (args == null || String.IsNullOrEmpty(commandLineSwitch))
			{
				return false;
			}
			return args.Any(x => x != null && String.Equals(x.Trim().TrimStart('-', '/'), commandLineSwitch, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Runs a program with the given arguments and waits for it to end; returns its exit code,
		/// or -1 when it cannot be started.
		/// </summary>
		public static int CommandLineRun(string fileName, string arguments)
		{
			try
			{
				using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true }))
				{
					process.WaitForExit();
					return process.ExitCode;
				}
			}
			catch (Exception ex)
			{
				Log.Instance.TraceLine(TraceLevel.Error, "Cannot run " + fileName + ": " + ex.Message);
				return -1;
			}
		}

		const string AutoRunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

		/// <summary>
		/// Adds the application, with the given extra arguments, to the current user's auto-run
		/// entries, or removes it.
		/// </summary>
		public static void EnableAutoRun(bool enable, string additionalArguments)
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AutoRunKey))
				{
					string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
					if (enable)
					{
						key.SetValue(name, "\"" + Application.ExecutablePath + "\"" + additionalArguments);
					}
					else
					{
						key.DeleteValue(name, false);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Instance.TraceLine(TraceLevel.Error, "Auto-run: " + ex.Message);
			}
		}

		/// <summary>
		/// Works around an uninstall warning of the Windows installer; there is nothing to do
		/// elsewhere.
		/// </summary>
		public static void FixUninstallWarning1910()
		{
		}

		/// <summary>
		/// The rest of the first argument that starts with the prefix (case-insensitive), or "".
		/// </summary>
		public static string CommandLineGetArgumentWithPrefix(string[] args, string prefix)
		{
			string arg = args == null ? null : args.FirstOrDefault(x => x != null && x.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
			return arg == null ? "" : arg;
		}

		/// <summary>
		/// COM servers are registered with regsvr32, which exists on Windows only; false elsewhere.
		/// </summary>
		public static bool RegisterComDll(string path, bool unregister)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT || !File.Exists(path))
			{
				return false;
			}
			return CommandLineRun("regsvr32", "/s " + (unregister ? "/u " : "") + "\"" + path + "\"") == 0;
		}

		public static void SafeCreateDirectory(string path)
		{
			try
			{
				Directory.CreateDirectory(path);
			}
			catch (Exception)
			{
			}
		}

		public static void SafeCopyFile(string source, string destination, bool overwrite)
		{
			try
			{
				File.Copy(source, destination, overwrite);
			}
			catch (Exception)
			{
			}
		}

		public static void RemoveInvalidChars_Path(ref string path)
		{
			foreach (char c in Path.GetInvalidPathChars())
			{
				path = path.Replace(c.ToString(), "");
			}
		}

		public static void RemoveInvalidChars_Filename(ref string fileName)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				fileName = fileName.Replace(c.ToString(), "");
			}
		}

		/// <summary>
		/// A streaming or sharing account's token, kept encrypted.
		/// </summary>
		public partial class AccessToken
		{
			public string encryptedkey;
			public string encryptedSecret;
			public string name;
			public string displayName;

			public AccessToken(string encryptedKey, string encryptedSecret, string name, string displayName)
			{
				this.encryptedkey = encryptedKey;
				this.encryptedSecret = encryptedSecret;
				this.name = name;
				this.displayName = displayName;
			}
		}

		public static void SafeDeleteDirectory(string path)
		{
			try
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path, true);
				}
			}
			catch (Exception)
			{
			}
		}

		public static bool SafeDeleteFile(string path)
		{
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static void WriteExceptionToEventLog(Exception ex)
		{
			Console.Error.WriteLine(ex);
		}

		public static void WriteExceptionToEventLog(string source, Exception ex)
		{
			try
			{
				EventLog.WriteEntry(source, ex.ToString(), EventLogEntryType.Error);
			}
			catch (Exception)
			{
				// no event log on this machine
			}
		}

		/// <summary>
		/// Adds a font file held in memory to the collection; a file that is no font is skipped.
		/// </summary>
		public static void AddFontToCollection(byte[] font, ref PrivateFontCollection fonts)
		{
			if (font == null || font.Length == 0 || fonts == null)
			{
				return;
			}
			IntPtr data = Marshal.AllocCoTaskMem(font.Length);
			try
			{
				Marshal.Copy(font, 0, data, font.Length);
				fonts.AddMemoryFont(data, font.Length);
			}
			catch (Exception)
			{
			}
			finally
			{
				Marshal.FreeCoTaskMem(data);
			}
		}
	}
}
