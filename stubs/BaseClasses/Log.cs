// Stand-in for Obvoto.BaseClasses.Log (the maker's framework library, not served): the trace hub.
// Its calls are handed to whoever hooked the trace events (the capture API's tracer).
using System.Diagnostics;

namespace Obvoto.BaseClasses
{
    public class Log
    {
        public delegate void TraceVoidDelegate();
        public delegate void TraceInOutDelegate(string className, string methodName);
        public delegate void TraceLineDelegate(TraceLevel level, string text);

        private static readonly Log instance = new Log();

        public static Log Instance
        {
            get { return instance; }
        }

        public event TraceVoidDelegate OnTraceInit;
        public event TraceVoidDelegate OnTraceTerminate;
        public event TraceInOutDelegate OnTraceIn;
        public event TraceInOutDelegate OnTraceOut;
        public event TraceLineDelegate OnTraceLine;
        public event TraceLineDelegate OnTraceRaw;

        public void TraceInit() { OnTraceInit?.Invoke(); }
        public void TraceTerminate() { OnTraceTerminate?.Invoke(); }
        public void TraceIn(string className, string methodName) { OnTraceIn?.Invoke(className, methodName); }
        public void TraceOut(string className, string methodName) { OnTraceOut?.Invoke(className, methodName); }
        public void TraceLine(TraceLevel level, string text) { OnTraceLine?.Invoke(level, text); }
        public void TraceRaw(TraceLevel level, string text) { OnTraceRaw?.Invoke(level, text); }
    }
}
