// Stand-in for the delegate Obvoto.BaseClasses.DoubleDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void DoubleDelegate(double value);
}
