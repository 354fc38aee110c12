// Stand-in for the delegate Obvoto.BaseClasses.StringDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void StringDelegate(string value);
}
