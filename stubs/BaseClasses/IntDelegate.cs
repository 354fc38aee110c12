// Stand-in for Obvoto.BaseClasses.IntDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void IntDelegate(int value);
}
