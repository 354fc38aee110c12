// Stand-in for Obvoto.BaseClasses.BitmapDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void BitmapDelegate(System.Drawing.Bitmap bitmap);
}
