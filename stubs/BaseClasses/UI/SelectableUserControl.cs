// Stand-in for Obvoto.BaseClasses.UI.SelectableUserControl (the maker's framework library): a user
// control that can be selected; a click on it or on a child (through ControlClicked) is reported
// through Clicked.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class SelectableUserControl : UserControl, ISelectableUserControl
	{
		bool selected;

		public event ControlSelectionChanged SelectionChanged;
		public event ControlClicked Clicked;
		public event ControlClicked DoubleClicked;

		public SelectableUserControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public virtual bool Selected
		{
			get { return selected; }
			set
			{
				if (selected == value)
				{
					return;
				}
				selected = value;
				SelectionChanged?.Invoke(this, value);
			}
		}

		public void ControlClicked(object sender, MouseEventArgs e)
		{
			Clicked?.Invoke(this, e);
		}

		public void ControlDoubleClicked(object sender, MouseEventArgs e)
		{
			DoubleClicked?.Invoke(this, e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			ControlClicked(this, e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			ControlDoubleClicked(this, e);
		}

		Rectangle ISelectableUserControl.Bounds
		{
			set { Bounds = value; }
		}
	}
}
