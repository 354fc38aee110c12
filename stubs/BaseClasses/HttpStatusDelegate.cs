// Stand-in for Obvoto.BaseClasses.HttpStatusDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void HttpStatusDelegate(System.Net.HttpStatusCode status);
}
