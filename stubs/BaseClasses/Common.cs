// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library, not served):
// the event log is not there under Mono, so the exception is written to the error output; file names
// lose the characters Windows does not allow in them.
using System;

namespace Obvoto.BaseClasses
{
	public static partial class Common
	{
		/// <summary>
		/// Removes the characters a file name may not hold.
		/// </summary>
		public static void RemoveInvalidChars_Filename(ref string fileName)
		{
			foreach (char c in fileName)
			{
				if (c < ' ' || "\\/:*?\"<>|".IndexOf(c) >= 0 || Array.IndexOf(System.IO.Path.GetInvalidFileNameChars(), c) >= 0)
					fileName = fileName.Replace(c.ToString(), "");
			}
		}

		public static void WriteExceptionToEventLog(Exception ex)
		{
			Console.Error.WriteLine(ex);
		}
	}
}
