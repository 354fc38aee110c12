// Stand-in for the delegate Obvoto.BaseClasses.BoolDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void BoolDelegate(bool value);
}
