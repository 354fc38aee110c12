// Stand-in for Obvoto.BaseClasses.UI.ScrollablePanel (the maker's framework library, not served):
// the control bar turns the arrow-key handling of its scene list off while a scene is edited.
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
