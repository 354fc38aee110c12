// Stand-in for Obvoto.BaseClasses.SystemInfo (the maker's framework library): the description of
// this machine from the runtime's own facts; nothing is sent to the vendor's server.
using System;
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

		public static void ReportSystemInfoToElgatoServerAsync(string clientName, TimeSpan interval, object callback)
		{
		}
	}
}
