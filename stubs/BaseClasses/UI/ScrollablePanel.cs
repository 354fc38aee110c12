// Stand-in for Obvoto.BaseClasses.UI.ScrollablePanel (the maker's framework library, not served):
// a panel that stacks its Items one after the other along its orientation and scrolls them.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ScrollablePanel : Panel
	{
		public class ItemCollection : Collection<ISelectableUserControl>
		{
			private readonly ScrollablePanel owner;

			internal ItemCollection(ScrollablePanel owner)
			{
				this.owner = owner;
			}

			protected override void InsertItem(int index, ISelectableUserControl item)
			{
				base.InsertItem(index, item);
				owner.Controls.Add((Control)item);
				owner.ArrangeItems();
			}

			protected override void RemoveItem(int index)
			{
				owner.Controls.Remove((Control)this[index]);
				base.RemoveItem(index);
				owner.ArrangeItems();
			}
		}

		private bool redraw = true;
		private bool arranging;

		public ScrollablePanel()
		{
			Items = new ItemCollection(this);
			AutoScroll = true;
			DoubleBuffered = true;
		}

		public ItemCollection Items { get; }
		public int BackgroundStripeSize { get; set; }
		public int ScrollSize { get; set; }
		public Orientation Orientation { get; set; } = Orientation.Vertical;
		public Color PrimaryBackColor { get; set; }
		public Color SecondaryBackColor { get; set; }
		public Image ImageButtonLeftOrUp_Active { get; set; }
		public Image ImageButtonLeftOrUp_Disabled { get; set; }
		public Image ImageButtonLeftOrUp_Mousedown { get; set; }
		public Image ImageButtonRightOrDown_Active { get; set; }
		public Image ImageButtonRightOrDown_Disabled { get; set; }
		public Image ImageButtonRightOrDown_Mousedown { get; set; }
		public Image ImageThumbLeftOrTop_Active { get; set; }
		public Image ImageThumbLeftOrTop_Disabled { get; set; }
		public Image ImageThumbLeftOrTop_Mousedown { get; set; }
		public Image ImageThumbMiddle_Active { get; set; }
		public Image ImageThumbMiddle_Disabled { get; set; }
		public Image ImageThumbMiddle_Mousedown { get; set; }
		public Image ImageThumbRightOrBottom_Active { get; set; }
		public Image ImageThumbRightOrBottom_Disabled { get; set; }
		public Image ImageThumbRightOrBottom_Mousedown { get; set; }
		public Image ImageTrackMiddle_Active { get; set; }
		public Image ImageTrackMiddle_Disabled { get; set; }

		/// <summary>
		/// While false, the panel does not repaint; setting it back to true lays out and repaints once.
		/// </summary>
		public void SetRedraw(bool redraw)
		{
			this.redraw = redraw;
			if (redraw)
			{
				ArrangeItems();
				Invalidate(true);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			ArrangeItems();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (redraw)
				base.OnPaint(e);
		}

		private void ArrangeItems()
		{
			if (!redraw || arranging || Items == null)
				return;
			arranging = true;
			Point p = AutoScrollPosition;
			foreach (ISelectableUserControl item in Items)
			{
				Control c = (Control)item;
				if (!c.Visible)
					continue;
				if (Orientation == Orientation.Vertical)
				{
					c.Location = new Point(p.X, p.Y);
					p.Y += c.Height;
				}
				else
				{
					c.Location = new Point(p.X, p.Y);
					p.X += c.Width;
				}
			}
			arranging = false;
		}
	}
}
