// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library, not served): the helper
// members the project calls, doing the real work on this machine with the .NET classes (command
// lines, auto-run, files and folders, fonts, cursors, Unix time, file size and the length of a
// recorded clip, read from the AVI header the capture engine writes), the share targets an upload
// dialog offers, and the account tokens, encrypted with the placeholder keys (see Encryption). The
// reachability check ConnectionAvailableAsync answers "service unavailable" on a worker, without
// calling out.
using System;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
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

			/// <summary>An application's own key and secret, kept encrypted.</summary>
			public AccessToken(string encryptedKey, string encryptedSecret)
				: this(encryptedKey, encryptedSecret, null, null)
			{
			}

			public string DecryptSecrect(string encryptionKey)
			{
				return encryptedSecret == null ? null : Encryption.DecryptString(encryptedSecret, encryptionKey);
			}

			public AccessToken(string key, string secret, string name, string displayName, string encryptionKey)
				: this(null, null, name, displayName)
			{
				UpdateAccessToken(key, secret, name, displayName, encryptionKey);
			}

			public void UpdateAccessToken(string key, string secret, string name, string displayName, string encryptionKey)
			{
				this.encryptedkey = key == null ? null : Encryption.EncryptString(key, encryptionKey);
				this.encryptedSecret = secret == null ? null : Encryption.EncryptString(secret, encryptionKey);
				this.name = name;
				this.displayName = displayName;
			}

			public string DecryptKey(string encryptionKey)
			{
				return encryptedkey == null ? null : Encryption.DecryptString(encryptedkey, encryptionKey);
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

        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0) return min;
            if (value.CompareTo(max) > 0) return max;
            return value;
        }

        public static DateTime UnixEpochToDateTime(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// Shortens a URL to at most maxLength characters by cutting its middle, e.g.
        /// "http://host/a/very/long/path" to "http://ho...ng/path".
        /// </summary>
        public static string ShortenUrl(string url, int maxLength)
        {
            if (url == null || url.Length <= maxLength || maxLength < 5) return url;
            int head = (maxLength - 3) / 2;
            int tail = maxLength - 3 - head;
            return url.Substring(0, head) + "..." + url.Substring(url.Length - tail);
        }

        public static void IsFileAndExists(string path, ref bool isFile, ref bool exists)
        {
            Uri uri;
            isFile = !Uri.TryCreate(path, UriKind.Absolute, out uri) || uri.IsFile;
            exists = isFile && File.Exists(uri != null && uri.IsFile ? uri.LocalPath : path);
        }

        /// <summary>
        /// The path itself when nothing stands there yet, else the first free "name (n)" (a file
        /// keeps its extension). A relative path is taken under root.
        /// </summary>
        public static string NextAvailablePathName(string path, bool isDirectory, string root)
        {
            if (!string.IsNullOrEmpty(root) && !Path.IsPathRooted(path)) path = Path.Combine(root, path);
            string folder = Path.GetDirectoryName(path) ?? "";
            string name = isDirectory ? Path.GetFileName(path) : Path.GetFileNameWithoutExtension(path);
            string extension = isDirectory ? "" : Path.GetExtension(path);
            string candidate = path;
            for (int i = 2; File.Exists(candidate) || Directory.Exists(candidate); i++)
                candidate = Path.Combine(folder, name + " (" + i + ")" + extension);
            return candidate;
        }

        /// <summary>
        /// A cursor from .cur data; data that is no cursor gives the default cursor.
        /// </summary>
        public static System.Windows.Forms.Cursor GetCursorFromResource(byte[] data)
        {
            try { return new System.Windows.Forms.Cursor(new MemoryStream(data)); }
            catch (Exception) { return System.Windows.Forms.Cursors.Default; }
        }

        public static System.Windows.Input.Cursor GetCursorFromResourceWpf(byte[] data)
        {
            try { return new System.Windows.Input.Cursor(new MemoryStream(data)); }
            catch (Exception) { return System.Windows.Input.Cursors.Arrow; }
        }

		/// <summary>
		/// One share target of an upload dialog: the service, its name, the address of a clip
		/// already shared there, and whether that address is posted instead of uploading again.
		/// </summary>
		public partial class ProviderInfo
		{
			[Flags]
			public enum ProviderFlags
			{
				None = 0,
				DirectLink = 1
			}

			public int providerId;
			public string providerName;
			public string providerUrl;
			public ProviderFlags providerFlags;

			public ProviderInfo(int providerId, string providerName, string providerUrl, ProviderFlags providerFlags)
			{
				this.providerId = providerId;
				this.providerName = providerName;
				this.providerUrl = providerUrl;
				this.providerFlags = providerFlags;
			}
		}

		/// <summary>Seconds since 1970-01-01 UTC.</summary>
		public static long DateTimeToUnixEpoch(DateTime utc)
		{
			return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		public static bool GetFileSize(string path, out long size)
		{
			size = 0;
			try
			{
				if (!File.Exists(path))
					return false;
				size = new FileInfo(path).Length;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The length of an AVI file from its main header (microseconds per frame times frames);
		/// false for a file that cannot be read or is no AVI.
		/// </summary>
		public static bool GetMediaFileDurationMs(string path, out double durationMs)
		{
			durationMs = 0;
			try
			{
				using (var reader = new BinaryReader(File.OpenRead(path)))
				{
					if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
						return false;
					reader.ReadUInt32();
					if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "AVI ")
						return false;
					while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
					{
						string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
						uint size = reader.ReadUInt32();
						if (id == "LIST")
						{
							reader.ReadBytes(4);
							continue;
						}
						if (id == "avih")
						{
							uint microSecPerFrame = reader.ReadUInt32();
							reader.ReadBytes(12);
							uint totalFrames = reader.ReadUInt32();
							durationMs = microSecPerFrame / 1000.0 * totalFrames;
							return true;
						}
						reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Checks on a worker whether a web address answers. No call goes out from here: the answer
		/// is always "service unavailable".
		/// </summary>
		public void ConnectionAvailableAsync(string url, int timeoutMs, HttpStatusDelegate answer, object state)
		{
			Task.Run(() => answer?.Invoke(HttpStatusCode.ServiceUnavailable));
		}
	}
}
