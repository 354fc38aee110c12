// Stand-in for Obvoto.BaseClasses.BoolDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void BoolDelegate(bool value);
}
