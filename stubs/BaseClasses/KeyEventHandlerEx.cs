// Stand-in for the delegate Obvoto.BaseClasses.KeyEventHandlerEx (maker's framework library, not
// served): a key handler that answers whether it consumed the key.
namespace Obvoto.BaseClasses
{
    public delegate bool KeyEventHandlerEx(object sender, System.Windows.Forms.KeyEventArgs e);
}
