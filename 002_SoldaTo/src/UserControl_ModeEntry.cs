/*
 * A clickable tile for one SoundCaptureModeDescription, showing its icon above its title. The
 * tile, icon and label all send MouseClick to the inherited ControlClicked handler. The overridden
 * Selected redraws through UpdateState only when the value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obvoto.BaseClasses.UI;

namespace SoldaTo
{
    /// <summary>
    /// A mode tile of the mode panel: the mode's icon above its title. The selected tile shows the
    /// selected icon on the selection background; a click on the tile or its parts selects it.
    /// </summary>
    public class UserControl_ModeEntry : SelectableUserControl, ISelectableUserControl
    {
        private SoundCaptureModeDescription modeDescription;
        private PictureBox pictureBoxIcon;
        private AdvancedLabel labelTitle;

        public SoundCaptureModeDescription ModeDescription
        {
            get { return modeDescription; }
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                // An unchanged value returns early, so repeated sets don't reload the images.
                if (base.Selected == value) return;
                base.Selected = value;
                UpdateState();
            }
        }

        public UserControl_ModeEntry(SoundCaptureModeDescription modeDescription)
        {
            this.modeDescription = modeDescription;

            // Double buffering cuts flicker when the icon and background swap on selection.
            DoubleBuffered = true;
            InitializeComponent();

            // This must run after InitializeComponent, which creates labelTitle.
            labelTitle.Text = modeDescription.ModeSelection.Title;
            UpdateState();
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelTitle = new Obvoto.BaseClasses.UI.AdvancedLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxIcon.Location = new System.Drawing.Point(0, 4);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(90, 52);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxIcon.TabStop = false;
            this.pictureBoxIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlClicked);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoEllipsis = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 58);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(90, 24);
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlClicked);
            // 
            // UserControl_ModeEntry
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelTitle);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserControl_ModeEntry";
            this.Size = new System.Drawing.Size(90, 86);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlClicked);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private void UpdateState()
        {
            // Selection swaps four things together: the icon, its background, the text color and
            // the tile color. The unselected tile color (41,41,41) matches the designer BackColor.
            pictureBoxIcon.Image = Selected ? modeDescription.ModeSelection.ImageSelected : modeDescription.ModeSelection.ImageRegular;
            pictureBoxIcon.BackgroundImage = Selected ? SoldaTo.Properties.Resources.icon_mode_selection_active : SoldaTo.Properties.Resources.icon_mode_background;
            labelTitle.ForeColor = Selected ? Color.FromArgb(234, 234, 234) : Color.FromArgb(142, 142, 147);
            BackColor = Selected ? Color.FromArgb(60, 60, 60) : Color.FromArgb(41, 41, 41);
        }
    }
}
