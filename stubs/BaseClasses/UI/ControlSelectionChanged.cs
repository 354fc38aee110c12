// Stand-in for the delegate Obvoto.BaseClasses.UI.ControlSelectionChanged (maker's framework
// library, not served): an item of a ScrollablePanel became selected or unselected.
namespace Obvoto.BaseClasses.UI
{
    public delegate void ControlSelectionChanged(ISelectableUserControl sender, bool selected);
}
