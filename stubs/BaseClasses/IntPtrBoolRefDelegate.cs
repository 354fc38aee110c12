// Stand-in for Obvoto.BaseClasses.IntPtrBoolRefDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void IntPtrBoolRefDelegate(IntPtr value, ref bool flag);
}
