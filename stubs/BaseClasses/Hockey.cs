// Stand-in for Obvoto.BaseClasses.Hockey (the maker's crash-report upload service): crash reports
// are not uploaded from here; the calls answer that nothing is available.
using System;
using System.Collections.Generic;

namespace Obvoto.BaseClasses
{
	public delegate List<HockeyStackFrame> CallStackCallback(string moduleFileName, string faultOffset);

	public static class Hockey
	{

		public static void Enable(string appId, string packageName, string clientName)
		{
		}

		/// <summary>
		/// There is no Windows event log to read crashes from, so no report is made.
		/// </summary>
		public static void ParseEventLog(string[] moduleNames, string logFolder, DateTime since, int maxReports, CallStackCallback callStack)
		{
		}

		public static void UploadCrashesAsync()
		{
		}

		public static void ReportCrash(Exception ex, string logFilePath, bool handled)
		{
			Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Error, "Crash report not sent: " + ex.Message);
		}
	}

	public class HockeyStackFrame
	{
		public string ModuleFileName;
		public string Offset;

		public HockeyStackFrame(string moduleFileName, string offset)
		{
			ModuleFileName = moduleFileName;
			Offset = offset;
		}
	}
}
