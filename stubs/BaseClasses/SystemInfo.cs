// Stand-in for Obvoto.BaseClasses.SystemInfo (the maker's framework library): the description of
// this machine from the runtime's own facts; nothing is sent to the vendor's server.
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
		public List<SystemDescriptionDevice> ObvotoDevices = new List<SystemDescriptionDevice>();
	}


	public class InstalledSystemUpdate
	{
		public string HotFixID = "";
	}

	public static class SystemInfo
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

		public static void ReportSystemInfoToElgatoServerAsync(string clientName, TimeSpan interval, object callback)
		{
		}
	}
}
