// Stand-in for the maker's BaseClasses.UI.IPopOverWithOverrides (assembly BaseClasses): a popover
// whose closing on deactivation can be held off and allowed again.
namespace BaseClasses.UI
{
    public interface IPopOverWithOverrides
    {
        void StopPopoverFromClosing();

        void AllowPopoverClosing();
    }
}
