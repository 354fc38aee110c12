// Stand-in for Obvoto.BaseClasses.UI.WidgetPanel (the maker's framework library, not served): a
// titled sidebar panel that collapses to its title bar.
using System;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class WidgetPanel : Panel, ISelectableUserControl
	{
		private const int TitleHeight = 24;
		private bool isCollapsed;
		private int expandedHeight;

		public event EventHandler OnCollapsed;
		public event ControlSelectionChanged SelectionChanged;
		public event ControlClicked Clicked;
		public event ControlClicked DoubleClicked;

		// Whether the widget's function can be used on this system.
		public bool IsAvailable { get; set; } = true;

		private bool selected;

		public bool Selected
		{
			get { return selected; }
			set
			{
				if (selected == value) return;
				selected = value;
				SelectionChanged?.Invoke(this, value);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Clicked?.Invoke(this);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			DoubleClicked?.Invoke(this);
		}

		public string Title { get; set; } = "";

		public bool IsCollapsed
		{
			get { return isCollapsed; }
			set
			{
				if (isCollapsed == value) return;
				if (value) expandedHeight = Height;
				isCollapsed = value;
				Height = value ? TitleHeight : Math.Max(expandedHeight, TitleHeight);
				OnCollapsed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
