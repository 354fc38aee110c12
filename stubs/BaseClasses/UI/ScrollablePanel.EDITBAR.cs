// Stand-in for Obvoto.BaseClasses.UI.ScrollablePanel (maker's framework library, not served), the
// part the control bar calls: its arrow-key handling switched on or off.
namespace Obvoto.BaseClasses.UI
{
    public partial class ScrollablePanel
    {
        public void ActivateKeyboardHooks(bool activate)
        {
            EnableKeyHandling = activate;
        }
    }
}
