// Stand-in for the delegate Obvoto.BaseClasses.IntPtrDelegate (maker's framework library, not served).
using System;

namespace Obvoto.BaseClasses
{
    public delegate void IntPtrDelegate(IntPtr value);
}
