// Stand-in for Obvoto.BaseClasses.GameCaptureSoundCaptureLinker (the maker's framework library): the
// values the sound capture tray app shares with Game Capture. They are kept in one file in the
// user's application data folder, so both programs read and write the same values; every read goes
// to the file. After Start(), SettingsChanged is raised when the file has been changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Obvoto.BaseClasses
{
	public class GameCaptureSoundCaptureLinker : IDisposable
	{
		/// <summary>
		/// The modes of the sound capture app and of Game Capture's audio input; None (0) is "no
		/// mode chosen yet".
		/// </summary>
		public enum SoundCaptureMode
		{
			None = 0,
			Off,
			TeamChat,
			Music,
			PcGameAudio,
			Advanced,
			SoundArbitrator,
			none,
			HookHighLatency,
			HookLowLatency,
			NativeMedium,
			AudioInput_Capture,
			AudioDubbingMode,
			// Game Capture's names for the modes the sound capture app publishes, by what each
			// side does in them: no sound capture, the chat headset (microphone and chat output),
			// the PC game audio routed to the capture device, the user's own routing, the music
			// played on and monitored through an output of its own
			Disabled = Off,
			Headset = TeamChat,
			Game = PcGameAudio,
			Custom = Advanced,
			Monitor = Music,
		}

		static readonly object s_fileLock = new object();

		Timer watcher;
		DateTime lastWrite;

		public event EventHandler SettingsChanged;

		/// <summary>
		/// The file that holds the shared values.
		/// </summary>
		public static string FilePath
		{
			get
			{
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obvoto"), "GameCaptureSoundCaptureLinker.txt");
			}
		}

		public void Start()
		{
			lastWrite = File.GetLastWriteTimeUtc(FilePath);
			if (watcher == null)
			{
				watcher = new Timer(CheckForChange, null, 500, 500);
			}
		}

		public void Stop()
		{
			if (watcher != null)
			{
				watcher.Dispose();
				watcher = null;
			}
		}

		public void Dispose()
		{
			Stop();
		}

		void CheckForChange(object state)
		{
			DateTime write = File.GetLastWriteTimeUtc(FilePath);
			if (write != lastWrite)
			{
				lastWrite = write;
				SettingsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			try
			{
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int split = line.IndexOf('=');
						if (split > 0)
						{
							values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
			}
			catch (IOException)
			{
			}
			return values;
		}

		static string Get(string name)
		{
			lock (s_fileLock)
			{
				string value;
				return Read().TryGetValue(name, out value) ? value : "";
			}
		}

		static void Set(string name, string value)
		{
			lock (s_fileLock)
			{
				Dictionary<string, string> values = Read();
				string old;
				if (values.TryGetValue(name, out old) && old == value)
				{
					return;
				}
				values[name] = (value ?? "").Replace('\n', ' ');
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pair in values)
				{
					lines.Add(pair.Key + "=" + pair.Value);
				}
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
					File.WriteAllLines(FilePath, lines.ToArray());
				}
				catch (IOException)
				{
				}
			}
		}

		public bool UseSoundCapture
		{
			get { return Get("UseSoundCapture") == "True"; }
			set { Set("UseSoundCapture", value.ToString()); }
		}

		public bool SoundCaptureIsRunning
		{
			get { return Get("SoundCaptureIsRunning") == "True"; }
			set { Set("SoundCaptureIsRunning", value.ToString()); }
		}

		/// <summary>
		/// The product that installed the sound capture app (written by its installer).
		/// </summary>
		public string InstalledBy
		{
			get { return Get("InstalledBy"); }
		}

		public string ExePath
		{
			get { return Get("ExePath"); }
			set { Set("ExePath", value); }
		}

		public SoundCaptureMode SelectedMode
		{
			get
			{
				SoundCaptureMode mode;
				return Enum.TryParse(Get("SelectedMode"), out mode) ? mode : SoundCaptureMode.None;
			}
			set { Set("SelectedMode", value.ToString()); }
		}

		public string DefaultAudioOutput
		{
			get { return Get("DefaultAudioOutput"); }
			set { Set("DefaultAudioOutput", value); }
		}

		public string DefaultAudioInput
		{
			get { return Get("DefaultAudioInput"); }
			set { Set("DefaultAudioInput", value); }
		}

		public string SelectedAudioInput
		{
			get { return Get("SelectedAudioInput"); }
			set { Set("SelectedAudioInput", value); }
		}

		public string SelectedAudioEndpointName
		{
			get { return Get("SelectedAudioEndpointName"); }
			set { Set("SelectedAudioEndpointName", value); }
		}

		public string PcGamingSoundOutput
		{
			get { return Get("PcGamingSoundOutput"); }
			set { Set("PcGamingSoundOutput", value); }
		}
	}
}
