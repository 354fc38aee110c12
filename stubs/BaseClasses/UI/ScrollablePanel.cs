// Stand-in for Obvoto.BaseClasses.UI.ScrollablePanel (maker's framework library, not served): a
// list of selectable items on a content panel (ScrollPanel) that a scroll bar moves along
// Orientation. Clicking an item selects it (with AllowMultiSelect, Ctrl adds to the selection).
// The skin images of the scroll bar are kept; the bar itself is the WinForms one.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public partial class ScrollablePanel : Panel
    {
        /// <summary>
        /// The items; adding or removing one hands its control to the content panel and hooks its
        /// selection and click events.
        /// </summary>
        public class ItemCollection : Collection<ISelectableUserControl>
        {
            private readonly ScrollablePanel owner;

            internal ItemCollection(ScrollablePanel owner) { this.owner = owner; }

            protected override void InsertItem(int index, ISelectableUserControl item)
            {
                base.InsertItem(index, item);
                owner.Attach(item);
            }

            protected override void SetItem(int index, ISelectableUserControl item)
            {
                owner.Detach(this[index]);
                base.SetItem(index, item);
                owner.Attach(item);
            }

            protected override void RemoveItem(int index)
            {
                ISelectableUserControl item = this[index];
                base.RemoveItem(index);
                owner.Detach(item);
            }

            protected override void ClearItems()
            {
                List<ISelectableUserControl> items = this.ToList();
                base.ClearItems();
                foreach (ISelectableUserControl item in items) owner.Detach(item);
                if (owner.ScrollPanel != null) owner.ScrollPanel.RemoveAllControls();
            }
        }

        /// <summary>
        /// Content panel used until a caller sets its own: it stacks the items along the owner's
        /// orientation.
        /// </summary>
        private class DefaultScrollPanel : Panel, IScrollPanel
        {
            private readonly ScrollablePanel owner;

            public DefaultScrollPanel(ScrollablePanel owner) { this.owner = owner; }

            public bool WrapContents { get; set; }

            public Control Control { get { return this; } }

            public void AddControl(Control control) { Controls.Add(control); LayoutItems(); }

            public void RemoveControl(Control control) { Controls.Remove(control); LayoutItems(); }

            public void RemoveAllControls() { Controls.Clear(); LayoutItems(); }

            public void LayoutItems()
            {
                int pos = 0;
                bool vertical = owner.Orientation == Orientation.Vertical;
                foreach (ISelectableUserControl item in owner.Items)
                {
                    Control control = item as Control;
                    if (control == null || !control.Visible) continue;
                    if (vertical) { control.Location = new Point(0, pos); control.Width = owner.ClientSize.Width - owner.ScrollBarSize; pos += control.Height; }
                    else { control.Location = new Point(pos, 0); pos += control.Width; }
                }
                Size = vertical ? new Size(owner.ClientSize.Width - owner.ScrollBarSize, Math.Max(pos, owner.ClientSize.Height)) : new Size(Math.Max(pos, owner.ClientSize.Width), owner.ClientSize.Height - owner.ScrollBarSize);
            }
        }

        private IScrollPanel scrollPanel = null;
        private ScrollBar scrollBar;
        private bool redraw = true;
        private Orientation orientation = Orientation.Horizontal;

        public event ControlSelectionChanged ItemSelectionChanged;
        public event ControlClicked ItemDoubleClicked;
        public event EventHandler OnThumbDown;
        public event EventHandler OnThumbUp;

        public ScrollablePanel()
        {
            Items = new ItemCollection(this);
            scrollBar = new HScrollBar();
            scrollBar.Dock = DockStyle.Bottom;
            scrollBar.Scroll += scrollBar_Scroll;
            Controls.Add(scrollBar);
            ScrollPanel = new DefaultScrollPanel(this);
            DoubleBuffered = true;
        }

        public ItemCollection Items { get; private set; }

        public object ItemsLock { get; } = new object();

        public IScrollPanel ScrollPanel
        {
            get { return scrollPanel; }
            set
            {
                if (scrollPanel != null)
                {
                    scrollPanel.SizeChanged -= scrollPanel_Changed;
                    scrollPanel.LocationChanged -= scrollPanel_Changed;
                    if (scrollPanel.Control != null) Controls.Remove(scrollPanel.Control);
                }
                scrollPanel = value;
                if (scrollPanel == null) return;
                if (scrollPanel.Control != null && !Controls.Contains(scrollPanel.Control)) Controls.Add(scrollPanel.Control);
                foreach (ISelectableUserControl item in Items)
                    if (item is Control) scrollPanel.AddControl((Control)item);
                scrollPanel.SizeChanged += scrollPanel_Changed;
                scrollPanel.LocationChanged += scrollPanel_Changed;
                UpdateScrollBar();
            }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                if (orientation == value) return;
                orientation = value;
                Controls.Remove(scrollBar);
                scrollBar = (value == Orientation.Vertical) ? (ScrollBar)new VScrollBar() : new HScrollBar();
                scrollBar.Dock = (value == Orientation.Vertical) ? DockStyle.Right : DockStyle.Bottom;
                scrollBar.Scroll += scrollBar_Scroll;
                Controls.Add(scrollBar);
                Relayout();
            }
        }

        public int ScrollSize { get; set; } = 20;
        public int ScrollBarSize { get { return (scrollBar != null && scrollBar.Visible) ? (orientation == Orientation.Vertical ? scrollBar.Width : scrollBar.Height) : 0; } }
        public bool ThumbDown { get; private set; }
        public bool AutoHideScrollBar { get; set; } = true;
        public bool ScrollToSelection { get; set; } = true;
        public bool AllowMultiSelect { get; set; }
        public bool EnableKeyHandling { get; set; } = true;
        public bool EnableMouseWheelHandling { get; set; } = true;
        public int BackgroundStripeSize { get; set; }
        public Color PrimaryBackColor { get; set; } = SystemColors.Window;
        public Color SecondaryBackColor { get; set; } = SystemColors.Window;

        public bool WrapContents
        {
            get { return scrollPanel != null && scrollPanel.WrapContents; }
            set { if (scrollPanel != null) scrollPanel.WrapContents = value; }
        }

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

        public ISelectableUserControl SelectedItem
        {
            get { return Items.FirstOrDefault(i => i.Selected); }
        }

        public List<ISelectableUserControl> SelectedItems
        {
            get { return Items.Where(i => i.Selected).ToList(); }
        }

        public int SelectedIndex
        {
            get { ISelectableUserControl item = SelectedItem; return (item == null) ? -1 : Items.IndexOf(item); }
            set { SelectOnly((value >= 0 && value < Items.Count) ? Items[value] : null); }
        }

        public bool GetRedraw()
        {
            return redraw;
        }

        public void SetRedraw(bool redraw)
        {
            if (this.redraw == redraw) return;
            this.redraw = redraw;
            if (redraw) { ResumeLayout(true); Relayout(); Invalidate(true); }
            else SuspendLayout();
        }

        internal void Attach(ISelectableUserControl item)
        {
            item.SelectionChanged += item_SelectionChanged;
            item.Clicked += item_Clicked;
            item.DoubleClicked += item_DoubleClicked;
            if (scrollPanel != null && item is Control) scrollPanel.AddControl((Control)item);
            Relayout();
        }

        internal void Detach(ISelectableUserControl item)
        {
            item.SelectionChanged -= item_SelectionChanged;
            item.Clicked -= item_Clicked;
            item.DoubleClicked -= item_DoubleClicked;
            if (scrollPanel != null && item is Control) scrollPanel.RemoveControl((Control)item);
            Relayout();
        }

        private void SelectOnly(ISelectableUserControl selected)
        {
            foreach (ISelectableUserControl item in Items.ToList())
                if (item != selected) item.Selected = false;
            if (selected != null) selected.Selected = true;
        }

        private void item_Clicked(ISelectableUserControl sender)
        {
            if (AllowMultiSelect && (ModifierKeys & Keys.Control) != 0) sender.Selected = !sender.Selected;
            else SelectOnly(sender);
        }

        private void item_DoubleClicked(ISelectableUserControl sender)
        {
            ItemDoubleClicked?.Invoke(sender);
        }

        private void item_SelectionChanged(ISelectableUserControl sender, bool selected)
        {
            if (selected && ScrollToSelection) ScrollIntoView(sender);
            ItemSelectionChanged?.Invoke(sender, selected);
        }

        private void ScrollIntoView(ISelectableUserControl item)
        {
            if (scrollPanel == null || scrollPanel.Control == null) return;
            Point location = scrollPanel.Location;
            if (orientation == Orientation.Vertical)
            {
                if (item.Top + location.Y < 0) ScrollTo(item.Top);
                else if (item.Bottom + location.Y > ClientSize.Height - ScrollBarSize) ScrollTo(item.Bottom - (ClientSize.Height - ScrollBarSize));
            }
            else
            {
                if (item.Left + location.X < 0) ScrollTo(item.Left);
                else if (item.Right + location.X > ClientSize.Width - ScrollBarSize) ScrollTo(item.Right - (ClientSize.Width - ScrollBarSize));
            }
        }

        private void ScrollTo(int offset)
        {
            if (scrollPanel == null) return;
            int max = Math.Max(0, ContentLength - ViewLength);
            offset = Math.Max(0, Math.Min(max, offset));
            scrollPanel.Location = (orientation == Orientation.Vertical) ? new Point(scrollPanel.Location.X, -offset) : new Point(-offset, scrollPanel.Location.Y);
        }

        private int ContentLength { get { return (scrollPanel == null) ? 0 : (orientation == Orientation.Vertical ? scrollPanel.Size.Height : scrollPanel.Size.Width); } }

        private int ViewLength { get { return orientation == Orientation.Vertical ? ClientSize.Height : ClientSize.Width; } }

        private void Relayout()
        {
            if (!redraw) return;
            (scrollPanel as DefaultScrollPanel)?.LayoutItems();
            UpdateScrollBar();
        }

        private void UpdateScrollBar()
        {
            if (scrollBar == null || scrollPanel == null) return;
            int max = Math.Max(0, ContentLength - ViewLength);
            scrollBar.Minimum = 0;
            scrollBar.LargeChange = Math.Max(1, ViewLength);
            scrollBar.SmallChange = Math.Max(1, ScrollSize);
            scrollBar.Maximum = max + scrollBar.LargeChange - 1;
            int offset = (orientation == Orientation.Vertical) ? -scrollPanel.Location.Y : -scrollPanel.Location.X;
            scrollBar.Value = Math.Max(0, Math.Min(max, offset));
            scrollBar.Enabled = max > 0;
            scrollBar.Visible = !(AutoHideScrollBar && max == 0);
        }

        private void scrollPanel_Changed(object sender, EventArgs e)
        {
            UpdateScrollBar();
        }

        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.Type == ScrollEventType.ThumbTrack && !ThumbDown) { ThumbDown = true; OnThumbDown?.Invoke(this, EventArgs.Empty); }
            if (e.Type == ScrollEventType.EndScroll && ThumbDown) { ThumbDown = false; OnThumbUp?.Invoke(this, EventArgs.Empty); }
            ScrollTo(e.NewValue);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Relayout();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!EnableMouseWheelHandling || scrollPanel == null) return;
            int offset = (orientation == Orientation.Vertical) ? -scrollPanel.Location.Y : -scrollPanel.Location.X;
            ScrollTo(offset - Math.Sign(e.Delta) * ScrollSize);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (EnableKeyHandling && Items.Count > 0 && (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right))
            {
                int step = (keyData == Keys.Up || keyData == Keys.Left) ? -1 : 1;
                SelectedIndex = Math.Max(0, Math.Min(Items.Count - 1, SelectedIndex + step));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush primary = new SolidBrush(PrimaryBackColor))
                e.Graphics.FillRectangle(primary, ClientRectangle);
            if (BackgroundStripeSize <= 0) return;
            using (SolidBrush secondary = new SolidBrush(SecondaryBackColor))
                for (int y = BackgroundStripeSize; y < Height; y += 2 * BackgroundStripeSize)
                    e.Graphics.FillRectangle(secondary, 0, y, Width, BackgroundStripeSize);
        }

		public void ActivateKeyboardHooks(bool activate)
		{
			EnableKeyHandling = activate;
		}
    }
}
