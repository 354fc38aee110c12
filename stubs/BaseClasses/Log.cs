// Stand-in for Obvoto.BaseClasses.Log (the maker's framework library): the library's trace output,
// handed to whoever subscribes (the applications forward it into their own log files).
using System.Diagnostics;

namespace Obvoto.BaseClasses
{
	public delegate void VoidDelegate();

	public class Log
	{
		public delegate void TraceInOutDelegate(string className, string method);
		public delegate void TraceLineDelegate(TraceLevel level, string text);
		public delegate void TraceRawDelegate(TraceLevel level, string text);

		static readonly Log s_instance = new Log();

		public static Log Instance
		{
			get { return s_instance; }
		}

		public event VoidDelegate OnTraceInit;
		public event VoidDelegate OnTraceTerminate;
		public event TraceInOutDelegate OnTraceIn;
		public event TraceInOutDelegate OnTraceOut;
		public event TraceLineDelegate OnTraceLine;
		public event TraceRawDelegate OnTraceRaw;

		public void TraceInit()
		{
			OnTraceInit?.Invoke();
		}

		public void TraceTerminate()
		{
			OnTraceTerminate?.Invoke();
		}

		public void TraceIn(string className, string method)
		{
			OnTraceIn?.Invoke(className, method);
		}

		public void TraceOut(string className, string method)
		{
			OnTraceOut?.Invoke(className, method);
		}

		public void TraceLine(TraceLevel level, string text)
		{
			OnTraceLine?.Invoke(level, text);
		}

		public void TraceRaw(TraceLevel level, string text)
		{
			OnTraceRaw?.Invoke(level, text);
		}
	}
}
