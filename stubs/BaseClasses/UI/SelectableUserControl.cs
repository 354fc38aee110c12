// Stand-in for Obvoto.BaseClasses.UI.SelectableUserControl (maker's framework library, not
// served): a user control with a selection state; ControlClicked and ControlDoubleClicked are
// what derived controls call from their mouse handlers, and the ScrollablePanel listens to them.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public class SelectableUserControl : UserControl, ISelectableUserControl
    {
        private bool selected = false;

        public event ControlSelectionChanged SelectionChanged;
        public event ControlClicked Clicked;
        public event ControlClicked DoubleClicked;

        public virtual bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                SelectionChanged?.Invoke(this, value);
            }
        }

        protected virtual void ControlClicked(object sender, MouseEventArgs e)
        {
            Clicked?.Invoke(this);
        }

        protected virtual void ControlDoubleClicked(object sender, MouseEventArgs e)
        {
            DoubleClicked?.Invoke(this);
        }
    }
}
