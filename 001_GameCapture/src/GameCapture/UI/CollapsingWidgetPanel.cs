/*
 * Adds a header row to a table-laid-out widget panel, holding a collapse toggle button and an
 * optional title label, and shrinks the panel to a fixed height when collapsed. OnCreateControl
 * adds the header controls, then RearrangeTable sets the column and row layout once and records
 * the expanded size, and finally SwitchCollapse applies the current state. Collapsing clears the
 * inherited middle and bottom background images and sets the height to CollapsedHeight. Expanding
 * restores both images and the recorded height, then raises CollapsedStateChanged.
 */
using GameCapture.Controls;
using Obvoto.BaseClasses.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace GameCapture.UI
{
    internal sealed class CollapsingWidgetPanel : WidgetPanel
    {
        /// <summary>
        /// Expanded size that is restored on expand. RearrangeTable first captures it, and each
        /// collapse updates its height. Until it is captured it is 0 x 0.
        /// </summary>
        Size originalSize = new Size();
        /// <summary>
        /// Whole-pixel target height when collapsed; the fraction is dropped, so 25.7 becomes 25.
        /// It matches the 3 + 22 pixels of the first two layout rows.
        /// </summary>
        float collapsedHeight=25;
        AdvancedLabel labelTitle = new AdvancedLabel();
        ImageButton collapseButton = new ImageButton();
        /// <summary>
        /// Copies of the middle and bottom images, so expanding can restore the inherited image
        /// fields that collapsing sets to null.
        /// </summary>
        Image imageMiddleExpanded = null;
        Image imageBottom = null;
        /// <summary>
        /// Guards RearrangeTable so the layout is rebuilt only once.
        /// </summary>
        bool tableLayoutSet = false;

        bool collapsed = false;

        //------------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public CollapsingWidgetPanel()
            : base()
        {
            // Right-to-left layout follows the localization setting at construction time.
            if (Obvoto.BaseClasses.Localization.Loc.IsRightToLeftText)
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            Obvoto.BaseClasses.Signature.SignatureCheck Licence = new Obvoto.BaseClasses.Signature.SignatureCheck();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            Margin = new Padding(0);

            this.Dock = DockStyle.None;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Orientation = Orientation.Vertical;

            // The top image stays set in both states. Only the middle and bottom images are
            // switched by SwitchCollapse.
            this.imageLeftOrTop = Properties.Resources.widget_background_top;
            this.imageMiddle = imageMiddleExpanded = Properties.Resources.widget_background_middle;
            this.imageBottom = this.imageRightOrBottom = Properties.Resources.widget_background_bottom;

            collapseButton.Margin = Padding.Empty;
            collapseButton.ImageChecked = Properties.Resources.widget_btn_collapse_checked;
            collapseButton.ImageRegular = Properties.Resources.widget_btn_collapse_active;
            collapseButton.ImageDisabled = Properties.Resources.widget_btn_collapse_disabled;
            collapseButton.Dock = DockStyle.Top;
            collapseButton.Click += new EventHandler(collapseButton_Click);

            // The initial unchecked state is set with blending turned off, the same way
            // SwitchCollapse changes it.
            collapseButton.EnableBlend = false;
            collapseButton.Checked = false;
            collapseButton.EnableBlend = true;
            collapsedHeight = 25;
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// When the control is created
        /// </summary>
        protected override void OnCreateControl()
        {
            // Header controls and layout are set up here rather than in the constructor because
            // RearrangeTable needs Parent and SwitchCollapse needs Created.
            base.OnCreateControl();
            // Initialize the title
            labelTitle.Font = this.Font;

            // The title colour depends on which setting mode is active. The disabled colour is the
            // same in both.
            if (Settings.Instance.NewGCPArchitecture)
                labelTitle.ForeColor = AppConfig.Label_TextColor_Active;
            else
                labelTitle.ForeColor = Color.FromArgb(142, 142, 147);
            labelTitle.ForeColorDisabled = Color.FromArgb(100, 100, 100);
            labelTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            labelTitle.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);

            // The button and title share row 1, the 22-pixel row in the rebuilt layout. The label
            // is added only when a title is already set.
            Controls.Add(collapseButton, 0, 1);
            if (!String.IsNullOrEmpty(Title))
                Controls.Add(labelTitle, 1, 1);

            // Set the GCP table layout
            RearrangeTable();

            // Set current layout
            SwitchCollapse(collapsed);
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Event to invoke when the collapse state changes
        /// </summary>
        public event EventHandler CollapsedStateChanged;
        
        //------------------------------------------------------------------------------
        /// <summary>
        /// Flag to set the collapsed state to control
        /// </summary>
        public bool Collapsed
        {
            get
            {
                return collapsed;
            }
            set
            {
                // Setting the same value again does nothing and raises no event. Before the
                // control is created, only the flag is stored.
                if (value == collapsed)
                    return;
                collapsed = value;
                SwitchCollapse(collapsed);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Control title
        /// </summary>
        [Description("Text")]
        [DefaultValue("CollapseWidget")]
        [Category("Appearance")]
        public string Title
        {            
            get
            {
                if (labelTitle != null)
                    return labelTitle.Text;
                return "";
            }
            set
            {
                if (labelTitle == null)
                    return;

                // A non-empty title adds the label on demand. A null or empty title removes it,
                // though its old text stays in the label.
                if(!String.IsNullOrEmpty(value))
                {
                    if (!this.Controls.Contains(labelTitle))
                    {
                        // The label's width is the parent width minus the 22-pixel button column,
                        // so a 300-pixel parent gives 278. It spans every column except the first.
                        Controls.Add(labelTitle, 1, 1);
                        if (Parent != null)
                            labelTitle.Width = Parent.Width - 22;
                        SetColumnSpan(labelTitle, ColumnStyles.Count - 1);
                    }
                    labelTitle.Text = value;
                }
                else
                {
                    if (this.Controls.Contains(labelTitle))
                        Controls.Remove(labelTitle);
                }
            }
        }
        
        //------------------------------------------------------------------------------
        /// <summary>
        /// Collapsed height of the control
        /// </summary>
        [DefaultValue(25)]
        [Description("Collapsed height.")]
        [Category("Collapsing")]
        public float CollapsedHeight
        {
            get { return collapsedHeight; }
            set { collapsedHeight = value; }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Collapse button clicked
        /// </summary>
        void collapseButton_Click(object sender, EventArgs e)
        {
            // Clicking the button toggles the state through the property, so the event and
            // resizing follow.
            Collapsed = !Collapsed;
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Switch between collapsed and expanded state
        /// </summary>
        private void SwitchCollapse(bool collapse)
        {            
            // Before creation there is no layout or parent to resize against; OnCreateControl
            // calls this again once created.
            if(!Created)
                return;

            // If collapsing...
            if (collapse)
            {
                // Store the expanded size
                Size newsize = Size;
                // Clearing these inherited images leaves only the top image for the collapsed
                // strip.
                imageMiddle = null;
                imageRightOrBottom = null;
                newsize.Height = (int)CollapsedHeight;
                if (Parent != null)
                    newsize.Width = Parent.Width;
                // The current height is saved right before shrinking, so a later resize while
                // expanded is what gets restored. The width is left unchanged.
                originalSize.Height = Size.Height;
                Size = new Size(this.Width, newsize.Height);
            }
            else // If expanding...
            {
                // Expanding restores the saved height. If RearrangeTable never ran because there
                // was no parent, that height is 0.
                imageMiddle = this.imageMiddleExpanded;
                imageRightOrBottom = this.imageBottom;
                Size = new Size(this.Width, originalSize.Height);
            }

            // Set the correct style
            collapseButton.EnableBlend = false;
            // The button's checked image mirrors the collapsed state.
            collapseButton.Checked = collapse;
            collapseButton.EnableBlend = true;

            // Inform about the collapse state change
            if (CollapsedStateChanged != null)
                CollapsedStateChanged(this, new EventArgs());
        }
        
        //------------------------------------------------------------------------------
        /// <summary>
        /// Set the GCP table layout
        /// </summary>
        private void RearrangeTable()
        {
            // Without a parent, widths cannot be derived, so the layout and expanded size are left
            // for a later call.
            if(Parent == null)
                return;
            if (tableLayoutSet)
                return;

            // Captures the expanded size with the parent's width. OnCreateControl runs this before
            // SwitchCollapse, so an initial collapse keeps this height for the later expand.
            originalSize = Size;
            originalSize.Width = Parent.Width;

            if (Controls.Contains(labelTitle))
            {
                labelTitle.Width = Parent.Width - 22;
                SetColumnSpan(labelTitle, ColumnStyles.Count - 1);
            }

            // Rearrange the column layout
            // 1) The first button in the table
            if (ColumnStyles.Count == 2)
            {
                // Replaces exactly two existing columns with a fixed 22-pixel button column and a
                // second column filling the rest of the parent's width.
                for (int i = 0; i < 2; ++i)
                    ColumnStyles.RemoveAt(0);
                ColumnStyles.Insert(0, new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22.0F));
                ColumnStyles.Insert(1, new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Parent.Width - 22));
            }

            // Rearrange the rows layout
            if (RowStyles.Count == 2)
            {
                for (int i = 0; i < 2; ++i)
                    RowStyles.RemoveAt(0);
                // Three rows: a 3-pixel top gap, the 22-pixel header row and a 1-pixel row below
                // it.
                RowStyles.Insert(0, new RowStyle(SizeType.Absolute, 3.0F));
                RowStyles.Insert(1, new RowStyle(SizeType.Absolute, 22.0F));
                RowStyles.Insert(2, new RowStyle(SizeType.Absolute, 1.0F));
                RowCount = 3;
                // The flag is set only on this branch, so a table whose row styles were not two is
                // rearranged again on a later call.
                tableLayoutSet = true;
            }
        }
    }
}
