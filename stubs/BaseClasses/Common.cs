// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library, not served):
// the event log is not there under Mono, so the exception is written to the error output.
using System;

namespace Obvoto.BaseClasses
{
	public static partial class Common
	{
		public static void WriteExceptionToEventLog(Exception ex)
		{
			Console.Error.WriteLine(ex);
		}
	}
}
