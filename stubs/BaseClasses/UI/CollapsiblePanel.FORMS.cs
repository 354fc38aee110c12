// Stand-in for Obvoto.BaseClasses.UI.CollapsiblePanel (the maker's framework library, not served): the
// title bar of a widget; a click toggles Expanded and collapses or opens the WidgetPanel it sits in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class CollapsiblePanel : AdvancedPanel
	{
		private string title = "";
		private bool expanded = true;

		public string Title
		{
			get { return title; }
			set { title = value ?? ""; Invalidate(); }
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value)
					return;
				expanded = value;
				Invalidate();
				var widget = Parent as WidgetPanel;
				if (widget != null)
					widget.IsCollapsed = !expanded;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Expanded = !Expanded;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, (expanded ? "\u25BE " : "\u25B8 ") + title, Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
		}
	}
}
