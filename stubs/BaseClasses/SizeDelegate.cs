// Stand-in for Obvoto.BaseClasses.SizeDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void SizeDelegate(System.Drawing.Size size);
}
