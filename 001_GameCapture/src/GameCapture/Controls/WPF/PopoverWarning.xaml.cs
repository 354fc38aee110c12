using System.Windows;
using System.Windows.Controls;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Interaction logic for PopoverWarning.xaml
    /// </summary>
    public partial class PopoverWarning : UserControl
    {
        #region Public members
        /// <summary>
        /// The title text of this warning display.
        /// </summary>
        public string Title
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        /// <summary>
        /// The warning text of this warning display.
        /// </summary>
        public string Text
        {
            get { return labelText.Text; }
            set { labelText.Text = value; }
        }
        #endregion
        #region Private members
        /// <summary>
        /// The constructor always replaces this default with its argument.
        /// </summary>
        private HelpLinkType helpLink_ = HelpLinkType.StreamingWarnings;
        #endregion
        #region Construction etc.
        /// <summary>
        /// Standard constructor. Sets resource strings.
        /// </summary>
        /// <param name="helpLink"> Handle this link to a locatized versino of the help page as an open url command. </param>
        public PopoverWarning(HelpLinkType helpLink)
        {
            // Flow direction is set before InitializeComponent, so the child elements are created
            // under the right-to-left setting.
            if (Loc.IsRightToLeftText)
                FlowDirection = System.Windows.FlowDirection.RightToLeft;
            Obvoto.BaseClasses.Signature.SignatureCheck sgchk = new Obvoto.BaseClasses.Signature.SignatureCheck();

            helpLink_ = helpLink;
            InitializeComponent();
            if ((Game.UserStatistics)!=null) 
                Unloaded += new RoutedEventHandler(Game.UserStatistics.PopUp_Unload);
            // Title and Text are not set here; the caller fills them through the properties.
            buttonMoreInfo.Content = Loc.GetString(105642);
        }
        #endregion
        #region Callbacks
        /// <summary>
        /// Open the localized help page for this warning.
        /// </summary>
        private void buttonMoreInfo_Click(object sender, RoutedEventArgs e)
        {
            // The language code is read at click time, so it follows the current localization
            // setting.
            GameCaptureGlobals.OpenHelpUrl(helpLink_, Loc.GetLanguageCode());
        }
        #endregion
    }
}
