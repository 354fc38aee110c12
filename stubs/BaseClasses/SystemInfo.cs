// Stand-in for Obvoto.BaseClasses.SystemInfo (the maker's framework library, not served): the
// description of this machine and the facts about the system, from the runtime's own facts; nothing
// is sent to the vendor's server.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Obvoto.BaseClasses
{
	public class SystemDescription
	{
		public string OperatingSystem = Environment.OSVersion.VersionString;
		public bool Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
		public int ProcessorCount = Environment.ProcessorCount;
		public string RuntimeVersion = Environment.Version.ToString();
		public string MachineName = Environment.MachineName;
		public int ProcessorCores = Environment.ProcessorCount;
		public string MainboardManufacturer = SystemInfo.ReadMachineFact("/sys/class/dmi/id/board_vendor");
		public string MainboardModel = SystemInfo.ReadMachineFact("/sys/class/dmi/id/board_name");
		public string PCSystemType = SystemInfo.IsNotebook() ? "Mobile" : "Desktop";
		public string ProcessorArchitecture = Environment.Is64BitOperatingSystem ? "x64" : "x86";
		public string ProcessorName = SystemInfo.ReadCpuName();
		public SystemDesc_Experience Experience = new SystemDesc_Experience();
		public List<SystemDesc_GraphicsCard> GraphicsDevices = new List<SystemDesc_GraphicsCard>();
		public Dictionary<string, string> ObvotoDrivers = new Dictionary<string, string>();
		public List<SystemDescriptionDevice> ObvotoDevices = new List<SystemDescriptionDevice>();
	}

	public class InstalledSystemUpdate
	{
		public string HotFixID = "";
	}

	public static partial class SystemInfo
	{
		public static SystemDescription GetSystemDescription(bool full)
		{
			return new SystemDescription();
		}

		public static void DumpSystemInfo(string productName, bool full, SystemDescription description)
		{
			Log.Instance.TraceLine(TraceLevel.Info, productName);
			Log.Instance.TraceLine(TraceLevel.Info, "OS: " + description.OperatingSystem + (description.Is64BitOperatingSystem ? " (64 bit)" : ""));
			Log.Instance.TraceLine(TraceLevel.Info, "Processors: " + description.ProcessorCount);
			Log.Instance.TraceLine(TraceLevel.Info, "Runtime: " + description.RuntimeVersion);
		}

		/// <summary>
		/// Windows Error Reporting does not exist here; no dumps are written.
		/// </summary>
		public static void EnableWindowsErrorReporting(bool enable, string dumpFolder, int dumpCount)
		{
		}

		public static void EnableWindowsErrorReporting(bool enable, string dumpFolder, int dumpCount, bool fullDumps)
		{
		}

		/// <summary>
		/// Nothing is sent to the vendor's server.
		/// </summary>
		public static void ReportSystemInfoToObvotoServerAsync(string clientName, TimeSpan interval, object callback, bool isSetup)
		{
		}

		public static bool IsWindows7()
		{
			Version v = Environment.OSVersion.Version;
			return Environment.OSVersion.Platform == PlatformID.Win32NT && v.Major == 6 && v.Minor == 1;
		}

		/// <summary>
		/// No update database is readable here: no updates are listed.
		/// </summary>
		public static List<InstalledSystemUpdate> GetInstalledSystemUpdates(bool refresh)
		{
			return new List<InstalledSystemUpdate>();
		}

		/// <summary>
		/// There is no camera privacy setting here: the camera is not blocked (isSet false).
		/// </summary>
		public static bool CheckPrivacySettingsWebcam(out bool isSet)
		{
			isSet = false;
			return true;
		}

		/// <summary>
		/// The encoder benchmark of the Windows performance index does not exist here: no data.
		/// </summary>
		public static bool GetPerformanceData(out double dshowEncodeTime, out double videoEncodeScore)
		{
			dshowEncodeTime = 0;
			videoEncodeScore = 0;
			return false;
		}

		public static void GetPerformanceInfo(out int cores, out int logicalProcessors, out ulong memoryBytes, out string processorName)
		{
			cores = Environment.ProcessorCount;
			logicalProcessors = Environment.ProcessorCount;
			memoryBytes = 0;
			processorName = "";
		}

		/// <summary>
		/// A machine with a battery is a notebook.
		/// </summary>
		public static bool IsNotebook()
		{
			return System.IO.Directory.Exists("/sys/class/power_supply/BAT0") || System.IO.Directory.Exists("/sys/class/power_supply/BAT1");
		}

		internal static string ReadMachineFact(string path)
		{
			try
			{
				return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path).Trim() : "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		internal static string ReadCpuName()
		{
			foreach (string line in ReadMachineFact("/proc/cpuinfo").Split('\n'))
				if (line.StartsWith("model name"))
					return line.Substring(line.IndexOf(':') + 1).Trim();
			return "";
		}

		static string UniqueIdFile(string name)
		{
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obvoto", name + ".id");
		}

		/// <summary>
		/// A random id kept under the given name for this user; null when there is none yet and
		/// create is false.
		/// </summary>
		public static string GetUniqueId(string name, bool create)
		{
			string file = UniqueIdFile(name);
			if (System.IO.File.Exists(file))
				return System.IO.File.ReadAllText(file).Trim();
			if (!create)
				return null;
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
			string id = Guid.NewGuid().ToString();
			System.IO.File.WriteAllText(file, id);
			return id;
		}

		public static DateTime GetUniqueIdCreationTime(string name)
		{
			return System.IO.File.GetCreationTime(UniqueIdFile(name));
		}

		public static string GetOSVersion(bool full)
		{
			return full ? Environment.OSVersion.VersionString : Environment.OSVersion.Platform.ToString();
		}

		public static string GetOSVersionNumber()
		{
			return Environment.OSVersion.Version.ToString();
		}

		public static string GetOSArchitecture()
		{
			return Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
		}

		/// <summary>
		/// The graphics adapter names are not readable here: none.
		/// </summary>
		public static string GetPrimaryGraphicsProcessorName()
		{
			return "";
		}

		/// <summary>
		/// The devices of a class ("USB": the USB devices under /sys, id as USB\\VID_xxxx&amp;PID_xxxx);
		/// one class is returned, with no devices where the class cannot be read here.
		/// </summary>
		public static List<SystemInfoDeviceClass> GetDevices(string className)
		{
			SystemInfoDeviceClass deviceClass = new SystemInfoDeviceClass { name = className };
			const string usb = "/sys/bus/usb/devices";
			if (className == "USB" && System.IO.Directory.Exists(usb))
			{
				foreach (string dir in System.IO.Directory.GetDirectories(usb))
				{
					string vid = ReadMachineFact(System.IO.Path.Combine(dir, "idVendor")), pid = ReadMachineFact(System.IO.Path.Combine(dir, "idProduct"));
					if (vid.Length > 0)
						deviceClass.devices.Add(new SystemInfoDevice { deviceId = "USB\\VID_" + vid.ToUpper() + "&PID_" + pid.ToUpper(), manufacturer = ReadMachineFact(System.IO.Path.Combine(dir, "manufacturer")), name = ReadMachineFact(System.IO.Path.Combine(dir, "product")) });
				}
			}
			return new List<SystemInfoDeviceClass> { deviceClass };
		}

		public static void ReportSystemInfoToElgatoServerAsync(string clientName, TimeSpan interval, object callback)
		{
		}

        public static bool IsWindows8OrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
        }

        public static bool IsWindows8_1OrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 3);
        }

        public static int GetNumLogicalProcessors()
        {
            return Environment.ProcessorCount;
        }
	}
}
