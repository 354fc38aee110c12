// Stand-in for Obvoto.BaseClasses.UI.ScrollablePanel (the maker's framework library): a scrolling row
// or column of selectable items, one of which is selected. A click on an item selects it and raises
// ItemSelectionChanged; an item selected from code becomes SelectedItem as well.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ScrollablePanel : UserControl
	{
		public class ItemCollection : Collection<ISelectableUserControl>
		{
			readonly ScrollablePanel owner;

			internal ItemCollection(ScrollablePanel owner)
			{
				this.owner = owner;
			}

			protected override void InsertItem(int index, ISelectableUserControl item)
			{
				base.InsertItem(index, item);
				item.SelectionChanged += owner.Item_SelectionChanged;
				item.Clicked += owner.Item_Clicked;
				owner.flow.Controls.Add((Control)item);
				owner.flow.Controls.SetChildIndex((Control)item, index);
			}

			protected override void RemoveItem(int index)
			{
				Detach(this[index]);
				base.RemoveItem(index);
			}

			protected override void ClearItems()
			{
				foreach (ISelectableUserControl item in this)
				{
					Detach(item);
				}
				base.ClearItems();
			}

			void Detach(ISelectableUserControl item)
			{
				item.SelectionChanged -= owner.Item_SelectionChanged;
				item.Clicked -= owner.Item_Clicked;
				owner.flow.Controls.Remove((Control)item);
			}
		}

		readonly FlowLayoutPanel flow = new FlowLayoutPanel();
		Orientation orientation = Orientation.Horizontal;

		public event ControlSelectionChanged ItemSelectionChanged;

		public ScrollablePanel()
		{
			Items = new ItemCollection(this);
			flow.Dock = DockStyle.Fill;
			flow.AutoScroll = true;
			flow.WrapContents = false;
			flow.Margin = new Padding(0);
			Controls.Add(flow);
		}

		public ItemCollection Items { get; private set; }

		public ISelectableUserControl SelectedItem
		{
			get { return Items.FirstOrDefault(x => x.Selected); }
		}

		public Orientation Orientation
		{
			get { return orientation; }
			set
			{
				orientation = value;
				flow.FlowDirection = value == Orientation.Horizontal ? FlowDirection.LeftToRight : FlowDirection.TopDown;
			}
		}

		public bool WrapContents
		{
			get { return flow.WrapContents; }
			set { flow.WrapContents = value; }
		}

		public Color PrimaryBackColor { get; set; }
		public Color SecondaryBackColor { get; set; }
		public int ScrollSize { get; set; }
		public bool ScrollToSelection { get; set; }
		public int BackgroundStripeSize { get; set; }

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

		// only one item is selected at a time
		void Item_SelectionChanged(ISelectableUserControl sender, bool selected)
		{
			if (!selected)
			{
				return;
			}
			foreach (ISelectableUserControl item in Items.Where(x => x != sender).ToList())
			{
				item.Selected = false;
			}
			if (ScrollToSelection)
			{
				flow.ScrollControlIntoView((Control)sender);
			}
		}

		void Item_Clicked(object sender, MouseEventArgs e)
		{
			if (!Enabled || e.Button != MouseButtons.Left)
			{
				return;
			}
			ISelectableUserControl item = (ISelectableUserControl)sender;
			if (item.Selected)
			{
				return;
			}
			item.Selected = true;
			ItemSelectionChanged?.Invoke(item, true);
		}
	}
}
