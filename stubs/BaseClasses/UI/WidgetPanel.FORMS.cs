// Stand-in for Obvoto.BaseClasses.UI.WidgetPanel (the maker's framework library, not served): a
// sidebar widget that collapses to its title bar (its CollapsiblePanel) and opens to its full height.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class WidgetPanel : AdvancedPanel
	{
		public event EventHandler OnCollapsed;

		private bool collapsed;
		private int expandedHeight;

		public WidgetPanel()
		{
			IsAvailable = true;
		}

		/// <summary>Whether the widget's function is offered at all (the owner shows or hides it).</summary>
		public bool IsAvailable { get; set; }

		public bool IsCollapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed == value)
					return;
				collapsed = value;
				CollapsiblePanel titleBar = Controls.OfType<CollapsiblePanel>().FirstOrDefault();
				if (collapsed)
				{
					expandedHeight = Height;
					Height = titleBar != null ? titleBar.Height : 0;
				}
				else if (expandedHeight > 0)
					Height = expandedHeight;
				if (titleBar != null)
					titleBar.Expanded = !collapsed;
				if (OnCollapsed != null)
					OnCollapsed(this, EventArgs.Empty);
			}
		}
	}
}
