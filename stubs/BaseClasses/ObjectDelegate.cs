// Stand-in for the delegate Obvoto.BaseClasses.ObjectDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void ObjectDelegate(object value);
}
