// Stand-in for Obvoto.BaseClasses.StringCollectionDelegate (the maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
	public delegate void StringCollectionDelegate(System.Collections.Specialized.StringCollection strings);
}
