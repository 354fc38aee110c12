// Stand-in for the delegate Obvoto.BaseClasses.IntDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void IntDelegate(int value);
}
