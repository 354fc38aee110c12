// Stand-in for the delegate Obvoto.BaseClasses.MouseEventHandlerEx (maker's framework library, not
// served): a mouse handler that answers whether it consumed the message.
namespace Obvoto.BaseClasses
{
    public delegate bool MouseEventHandlerEx(object sender, System.Windows.Forms.MouseEventArgs e);
}
