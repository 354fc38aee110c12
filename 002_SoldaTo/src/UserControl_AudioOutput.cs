/*
 * A single row in a list, with a check box image, a speaker image and a name label, that toggles
 * its checked state on a left click anywhere in it. All four controls send their MouseClick to one
 * handler, which flips Checked. The Checked setter redraws the row through UpdateState first and
 * only then raises CheckedChanged, so handlers already see the new look. The constructor that
 * takes an endpoint keeps it and shows its InputName. The parameterless constructor leaves Device
 * null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obvoto.BaseClasses.UI;

namespace SoldaTo
{
    /// <summary>
    /// A row of the advanced output list: a check box, the speaker icon and the output's name. A
    /// click on the row or the box switches the output on or off.
    /// </summary>
    public class UserControl_AudioOutput : SelectableUserControl, ISelectableUserControl
    {
        /// <summary>
        /// Stays null when the row is built with the parameterless constructor.
        /// </summary>
        private SoldaToApi.EVAD_AUDIO_ENDPOINT? device = null;
        private bool isChecked = false;
        private Color unselectedBackColor = Color.FromArgb(41, 41, 41);

        private ImageButton checkBoxEnabled;
        private ImageButton pictureBoxSpeaker;
        private AdvancedLabel labelName;

        public event EventHandler CheckedChanged;

        public SoldaToApi.EVAD_AUDIO_ENDPOINT? Device
        {
            get { return device; }
        }

        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                // Setting the same value again returns here, so CheckedChanged fires only on a
                // real change and a handler that writes Checked back cannot loop.
                if (isChecked == value) return;
                isChecked = value;
                // Redraw before notifying, so listeners see the row in its new state.
                UpdateState();
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        public Color UnselectedBackColor
        {
            get { return unselectedBackColor; }
            set
            {
                unselectedBackColor = value;
                // The new color is applied at once, not just stored.
                BackColor = value;
            }
        }

        public UserControl_AudioOutput()
        {
            InitializeComponent();
            // Draws the unchecked look before the first paint, because isChecked starts false and
            // the image buttons have no images yet.
            UpdateState();
        }

        /// <summary>
        /// Chains to the parameterless constructor so labelName exists before its Text is set.
        /// </summary>
        public UserControl_AudioOutput(SoldaToApi.EVAD_AUDIO_ENDPOINT device)
            : this()
        {
            this.device = device;
            labelName.Text = device.InputName;
        }

        private void InitializeComponent()
        {
            this.checkBoxEnabled = new Obvoto.BaseClasses.UI.ImageButton();
            this.pictureBoxSpeaker = new Obvoto.BaseClasses.UI.ImageButton();
            this.labelName = new Obvoto.BaseClasses.UI.AdvancedLabel();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeaker)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxEnabled.Location = new System.Drawing.Point(8, 12);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(24, 24);
            this.checkBoxEnabled.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.checkBoxEnabled.TabStop = false;
            this.checkBoxEnabled.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserControl_AudioOutput_MouseClick);
            // 
            // pictureBoxSpeaker
            // 
            this.pictureBoxSpeaker.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSpeaker.Location = new System.Drawing.Point(40, 12);
            this.pictureBoxSpeaker.Name = "pictureBoxSpeaker";
            this.pictureBoxSpeaker.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxSpeaker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSpeaker.TabStop = false;
            this.pictureBoxSpeaker.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserControl_AudioOutput_MouseClick);
            // 
            // labelName
            // 
            this.labelName.AutoEllipsis = true;
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Font = new System.Drawing.Font("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.labelName.Location = new System.Drawing.Point(72, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(340, 24);
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserControl_AudioOutput_MouseClick);
            // 
            // UserControl_AudioOutput
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.pictureBoxSpeaker);
            this.Controls.Add(this.labelName);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserControl_AudioOutput";
            this.Size = new System.Drawing.Size(416, 48);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserControl_AudioOutput_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeaker)).EndInit();
            this.ResumeLayout(false);
        }

        private void UpdateState()
        {
            checkBoxEnabled.Checked = isChecked;
            checkBoxEnabled.ImageRegular = SoldaTo.Properties.Resources.checkbox_active;
            checkBoxEnabled.ImageChecked = SoldaTo.Properties.Resources.checkbox_checked;
            // The regular and checked box images are the same in both states; only the pushed and
            // disabled images follow isChecked.
            checkBoxEnabled.ImagePushed = isChecked ? SoldaTo.Properties.Resources.checkbox_checkedmousedown : SoldaTo.Properties.Resources.checkbox_mousedown;
            checkBoxEnabled.ImageDisabled = isChecked ? SoldaTo.Properties.Resources.checkbox_checkeddisabled : SoldaTo.Properties.Resources.checkbox_disabled;
            pictureBoxSpeaker.ImageRegular = isChecked ? SoldaTo.Properties.Resources.btn_speaker_small_active : SoldaTo.Properties.Resources.btn_speaker_small_mute_active;
            pictureBoxSpeaker.ImagePushed = isChecked ? SoldaTo.Properties.Resources.btn_speaker_small_mousedown : SoldaTo.Properties.Resources.btn_speaker_small_mute_mousedown;
            pictureBoxSpeaker.ImageDisabled = isChecked ? SoldaTo.Properties.Resources.btn_speaker_small_disabled : SoldaTo.Properties.Resources.btn_speaker_small_mute_disabled;
            // Checked rows get light text (234,234,234); unchecked rows get the dimmer
            // (142,142,147).
            labelName.ForeColor = isChecked ? Color.FromArgb(234, 234, 234) : Color.FromArgb(142, 142, 147);
        }

        private void UserControl_AudioOutput_MouseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks leave the state as it is.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Checked = !Checked;
        }
    }
}
