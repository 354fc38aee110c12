using System.ComponentModel;
using System.Windows.Forms;

using Obvoto.BaseClasses.Localization;
using System.Drawing;
using Obvoto.BaseClasses.Screen;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// Dialog for naming a new screen capture source and choosing the monitor it captures; OK stays
    /// disabled until both are given.
    /// </summary>
    public class GameCaptureFormAddScreenCaptureSource : Form
    {
        private Button buttonOk;
        private TextBox textCaptureSourceName;
        private ComboBox comboScreenMonitor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // ========================================================================

        public GameCaptureFormAddScreenCaptureSource()
        {
        }

        /// <summary>
        /// Icon, localized labels and title are applied here rather than in the constructor, so
        /// they are set once the window handle exists.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Icon = Game.AppIcon;
            Loc.LocalizeControls(this);
            Text = GameCaptureGlobals.PRODUCT_NAME_LONG;
            UpdateButtons();
        }

        /// <summary>
        /// OK is enabled only when the name is non-empty and a monitor is selected; an empty string
        /// and null both count as missing.
        /// </summary>
        private void UpdateButtons()
        {
            bool enabled = true;

            if(string.IsNullOrEmpty(textCaptureSourceName.Text) ||
                comboScreenMonitor.SelectedItem == null)
            {
                enabled = false;
            }
            buttonOk.Enabled = enabled;
        }

        // ========================================================================

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only when called from Dispose rather
            // than the finalizer.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
