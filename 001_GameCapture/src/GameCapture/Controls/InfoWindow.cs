/*
 * A user control that shows a title, description, image, optional link and up to four buttons, and
 * re-raises their clicks as its own events so a host can react without reaching into the child
 * controls. The properties read and write the designer-created children. Button visibility is also
 * stored in backing fields and applied again in OnCreateControl. The constructor builds the
 * children first, then applies colors from Game.Appearance when it is set, then replaces the
 * button captions with localized strings. Double-clicks on the control, its table, labels and
 * image all go through one handler.
 */
using GameCapture.GameCaptureUI;
using Obvoto.BaseClasses.UI;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GameCapture.Controls
{
    public partial class InfoWindow : UserControl
    {
        #region Properties

        /// <summary>
        /// Before InitializeComponent has run, the fields are null, so the getter returns an empty
        /// string and the setter does nothing.
        /// </summary>
        public string Title
        {
            get { return title != null ? title.Text : ""; }
            set { if (title != null) title.Text = value; }
        }

        public string Description
        {
            get { return description != null ? description.Text : ""; }
            set { if (description != null) description.Text = value; }
        }

        /// <summary>
        /// This shows or hides the link label; while the label does not exist yet, the getter
        /// reports false.
        /// </summary>
        public bool ShowLink
        {
            get { return linkLabel4KCaptureUtility != null ? linkLabel4KCaptureUtility.Visible : false; }
            set { if (linkLabel4KCaptureUtility != null) linkLabel4KCaptureUtility.Visible = value; }
        }

        public string LinkText
        {
            get { return linkLabel4KCaptureUtility != null ? linkLabel4KCaptureUtility.Text : ""; }
            set { if (linkLabel4KCaptureUtility != null) linkLabel4KCaptureUtility.Text = value; }
        }

        /// <summary>
        /// Write-only. A case-sensitive search runs first, then a case-insensitive one; if neither
        /// finds the value, LinkArea keeps its old value. For example, with the text "Video game
        /// capture made easy" and the value "Capture", the first search fails and the second finds
        /// index 11, giving LinkArea(11, 7).
        /// </summary>
        public string LinkArea
        {
            set
            {
                if (linkLabel4KCaptureUtility != null)
                {
                    int index = linkLabel4KCaptureUtility.Text.IndexOf(value);
                    if (index < 0) index = linkLabel4KCaptureUtility.Text.ToLower().IndexOf(value.ToLower());

                    if (index >= 0)
                    {
                        linkLabel4KCaptureUtility.LinkArea = new LinkArea(index, value.Length);
                    }
                }
            }
        }

        public Image DeviceImage 
        {
            get { return deviceImage != null ? deviceImage.Image : null; }
            set { if (deviceImage != null) deviceImage.Image = value; }
        }

        /// <summary>
        /// Defaults to false, so OnCreateControl hides this button unless a caller sets it to true.
        /// The same holds for the other three button flags.
        /// </summary>
        private bool showButton_Capture = false;
        public bool ShowButton_Capture
        {
            get { return showButton_Capture; }
            set
            {
                showButton_Capture = value;

                // The flag is stored even when the button does not exist yet, so OnCreateControl
                // can apply it later.
                if (buttonCapture != null) buttonCapture.Visible = showButton_Capture;
            }
        }

        private bool showButton_DeviceSettings = false;
        public bool ShowButton_DeviceSettings
        {
            get { return showButton_DeviceSettings; }
            set
            {
                showButton_DeviceSettings = value;

                if (buttonDeviceSettings != null) buttonDeviceSettings.Visible = showButton_DeviceSettings;
            }
        }

        private bool showButton_GlobalSettings = false;
        public bool ShowButton_GlobalSettings
        {
            get { return showButton_GlobalSettings; }
            set
            {
                showButton_GlobalSettings = value;

                if (buttonGlobalSettings != null) buttonGlobalSettings.Visible = showButton_GlobalSettings;
            }
        }

        private bool showButton_ResumePreview = false;
        public bool ShowButton_ResumePreview
        {
            get { return showButton_ResumePreview; }
            set
            {
                showButton_ResumePreview = value;

                if (buttonResumePreview != null) buttonResumePreview.Visible = showButton_ResumePreview;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the control or its table, title, description or image is double-clicked. The
        /// sender is always this control.
        /// </summary>
        public event MouseEventHandler DoubleClickEvent;

        public event EventHandler CaptureClicked;

        public event EventHandler DeviceSettingsClicked;

        public event EventHandler GlobalSettingsClicked;

        public event EventHandler ResumePreviewClicked;

        public event EventHandler LinkTextClicked;

        #endregion

        #region Constructors

        public InfoWindow()
        {
            // Right-to-left layout is set before the children are built, so they are created under
            // the parent's setting.
            if ((Obvoto.BaseClasses.Localization.Loc.IsRightToLeftText))
            {
                this.RightToLeft = RightToLeft.Yes;
            }

            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);			

            InitializeComponent();

            // Runs before the Appearance overrides below, so any color that both set ends up with
            // the Appearance value.
            GameCaptureFormMain.UpdateControlColors(this);

            // When Appearance is null, the designer colors and whatever UpdateControlColors
            // applied stay in place.
            if (Game.Appearance != null)
            {
                this.BackColor = Game.Appearance.InfoWindow_BackColor;
                InfoWindowTLP.BackColor = Game.Appearance.InfoWindow_BackColor;
                advancedPanelCaptureButtons.BackColor = Game.Appearance.InfoWindow_BackColor;
                deviceImage.BackColor = Game.Appearance.InfoWindow_BackColor;
                description.BackColor = Game.Appearance.InfoWindow_BackColor;
                description.ForeColor = Game.Appearance.InfoWindow_TextColor;
                title.BackColor = Game.Appearance.InfoWindow_BackColor;
                title.ForeColor = Game.Appearance.InfoWindow_TextColor;

                ImageButton[] buttons = new ImageButton[] { buttonCapture, buttonDeviceSettings, buttonGlobalSettings, buttonResumePreview };

                // Every text-state color gets the same value, so a button's caption color does not
                // change between regular, pushed, highlighted, checked or disabled states.
                foreach (var button in buttons)
                {
                    button.BackColor = Game.Appearance.InfoWindow_BackColor;
                    button.TextColorChecked = Game.Appearance.Tab_TextColor_Active;
                    button.TextColorDisabled = Game.Appearance.Tab_TextColor_Active;
                    button.TextColorHighlight = Game.Appearance.Tab_TextColor_Active;
                    button.TextColorPushed = Game.Appearance.Tab_TextColor_Active;
                    button.TextColorRegular = Game.Appearance.Tab_TextColor_Active;
                }
            }

            // These localized captions replace the designer text, so changing ButtonText in the
            // designer has no effect at runtime.
            buttonCapture.ButtonText = Obvoto.BaseClasses.Localization.Loc.GetString("PreviewStartCaptureTextThirdP");// "Start Capture";
            buttonDeviceSettings.ButtonText = Obvoto.BaseClasses.Localization.Loc.GetString("Device Picture Settings");
            buttonGlobalSettings.ButtonText = Obvoto.BaseClasses.Localization.Loc.GetString("uiSystemSettings");
            buttonResumePreview.ButtonText = Obvoto.BaseClasses.Localization.Loc.GetString("PreviewStartCaptureReenablePreview");// "RESUME PREVIEW";
        }

        /// <summary>
        /// Sets all four buttons' Visible from the stored flags once the control is created. A
        /// button whose flag was never set to true is hidden.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (buttonCapture != null) buttonCapture.Visible = showButton_Capture;
            if (buttonDeviceSettings != null) buttonDeviceSettings.Visible = showButton_DeviceSettings;
            if (buttonGlobalSettings != null) buttonGlobalSettings.Visible = showButton_GlobalSettings;
            if (buttonResumePreview != null) buttonResumePreview.Visible = showButton_ResumePreview;
        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Shared by every double-click subscription made in InitializeComponent; it forwards the
        /// mouse arguments with this control as the sender.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (DoubleClickEvent != null) DoubleClickEvent(this, e);
        }

        private void buttonCapture_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left-button click raises the event; right and middle clicks are ignored. The
            // MouseEventArgs is passed on as the EventArgs.
            if (e.Button != MouseButtons.Left) return;
            if (CaptureClicked == null) return;

            CaptureClicked(this, e);
        }

        private void buttonDeviceSettings_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (DeviceSettingsClicked == null) return;

            DeviceSettingsClicked(this, e);
        }

        private void buttonGlobalSettings_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (GlobalSettingsClicked == null) return;

            GlobalSettingsClicked(this, e);
        }

        private void buttonResumePreview_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (ResumePreviewClicked == null) return;

            ResumePreviewClicked(this, e);
        }

        /// <summary>
        /// Subscribers receive an empty EventArgs, so the clicked link and mouse button are not
        /// passed on.
        /// </summary>
        private void linkLabel4KCaptureUtility_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (LinkTextClicked == null) return;
            LinkTextClicked(this, new EventArgs());
        }

        #endregion
    }
}
