// Stand-in for the delegate Obvoto.BaseClasses.UI.ControlClicked (maker's framework library, not
// served): an item of a ScrollablePanel was clicked or double-clicked.
namespace Obvoto.BaseClasses.UI
{
    public delegate void ControlClicked(ISelectableUserControl sender);
}
