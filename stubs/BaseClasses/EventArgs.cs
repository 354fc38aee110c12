// Stand-in for Obvoto.BaseClasses.EventArgs<T1, T2> (the maker's framework library, not served): an
// event's two values (an upload's end: its status and its message).
namespace Obvoto.BaseClasses
{
	public partial class EventArgs<T1, T2> : System.EventArgs
	{
		public EventArgs(T1 value, T2 value2)
		{
			Value = value;
			Value2 = value2;
		}

		public T1 Value { get; private set; }
		public T2 Value2 { get; private set; }
	}
}
