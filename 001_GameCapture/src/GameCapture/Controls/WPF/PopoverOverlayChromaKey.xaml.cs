using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using GameCapture.Properties;


//  Implementation of an overlay for chroma keying options.

namespace GameCapture.Controls.WPF
{
    public partial class PopoverOverlayChromaKey : UserControl
    {
        #region Public Delegates
        
        /// <summary>
        /// The initiating flag defaults to false, and this control never passes it, so every
        /// callback it makes looks like a user change.
        /// </summary>
        public delegate void BoolUpdateDelegate(bool newValue, bool initiating = false);
        public delegate void DoubleUpdateDelegate(double newValue, bool initiating = false);
        #endregion
        #region Public vars

        /// <summary>
        /// Read only while the constructor and SetDelegatesAndParent run, so a later change does
        /// not show, enable or wire the feathering controls.
        /// </summary>
        public bool DisplayFeatheringControls = false;
        public DoubleUpdateDelegate UpdateFeather = null;
        public DoubleUpdateDelegate UpdateTolerance = null;
        public BoolUpdateDelegate UpdateUseChromaKey = null;
        public VoidDelegate StartColorPicking = null;
        public VoidDelegate OnClosing = null;

        #endregion
        #region Private vars

        /// <summary>
        /// Only shown in the swatch while chroma keying is enabled; the constructor always replaces
        /// this default.
        /// </summary>
        private Color chromaKeyColorMember = Colors.Green;
        private PopoverWindow parentPopover_ = null;

        #endregion
        #region Construction
        /// <summary>
        /// Construct this overlay.
        /// </summary>
        public PopoverOverlayChromaKey() { InitializeComponent(); }
        /// <summary>
        /// Listen to the unload of this overlay and let PopoverOverlayWindow handle the popup
        /// when this happens.
        /// </summary>
        /// <param name="onClosing"> Delegate to invoke when this overlay closes resulting from it being unloaded. </param>
        /// <param name="useChromaKey"> Initial state of the 'use chroma key' checkbox. </param>
        /// <param name="chromaKeyColor"> Initial color value to use for the color picker. </param>
        /// <param name="tolerance"> Initial value for tolerance slider. </param>
        /// <param name="featherRange"> Initial value for feathering range slider. </param>
        public PopoverOverlayChromaKey(VoidDelegate onClosing, bool useChromaKey, Color chromaKeyColor, double tolerance, double featherRange)
        {
            InitializeComponent();
            // With no overlay window instance, no unload handler is attached and only OnClosing
            // runs on unload.
            if ( (Game.UserStatistics) != null)
                Unloaded += new RoutedEventHandler(Game.UserStatistics.PopUp_Unload);

            buttonChromaKeyLabel.Content = Loc.GetString(103293);
            labelChromaKey.Content = Loc.GetString(103296);
            labelFeatheringRange.Content = Loc.GetString(103337);
            labelTolerance.Content = Loc.GetString(103420);
            labelUseChromaKey.Content = Loc.GetString(105477);

            // Keeps stored values inside the slider range; e.g. with a 0 to 100 slider, 150
            // becomes 100 and -5 becomes 0.
            double correctedTolerance = Common.Clamp(tolerance, sliderTolerance.Minimum, sliderTolerance.Maximum);
            double correctedFeatheringRange = Common.Clamp(featherRange, sliderFeatheringRange.Minimum, sliderFeatheringRange.Maximum);
            // Any Checked event raised here finds the update delegates still null, so nothing is
            // reported back during construction.
            checkBoxUseChromaKey.IsChecked = useChromaKey;
            sliderTolerance.Value = correctedTolerance;
            if (DisplayFeatheringControls) // avoid unecessarily dirtying config file due os slider rounding
                sliderFeatheringRange.Value = correctedFeatheringRange;
            // Must be set before EnableControls, which fills the swatch from this colour.
            chromaKeyColorMember = chromaKeyColor;

            EnableControls(useChromaKey); // need to do this manually as checkbox doesnt fire event if value dont change (aka dont call the 'want to use chromakey' delegate)

            if(DisplayFeatheringControls)
            {
                labelFeatheringRange.Visibility = Visibility.Visible;
                sliderFeatheringRange.Visibility = Visibility.Visible;
            }
            else
            {
                labelFeatheringRange.Visibility = Visibility.Collapsed;
                sliderFeatheringRange.Visibility = Visibility.Collapsed;
            }

            // Assigned last; UserControl_Unloaded invokes it only if it is not null.
            OnClosing = onClosing;
        }

        #endregion
        #region Callbacks

        /// <summary>
        /// This gets called when the color picker button is hit
        /// </summary>
        private void StartColorSelection()
        {
            // Without a picking delegate the click does nothing: no pipette cursor and no change
            // to the popover.
            if (StartColorPicking != null)
            {
                Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_pipette);
                StartColorPicking();

                if (parentPopover_ != null)
                {
                    parentPopover_.Opacity = 0.5; // reduce opacity of the popover window to make it more obvious to the user, that we are using a color picker

                    parentPopover_.overrideNextClosing = true; // don't let the overlay hide after the first particular interaction with it
                }
            }
        }

        /// <summary>
        /// We get unloaded after setting visibility to false.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if(OnClosing!=null)
                OnClosing();
        }

        /// <summary>
        /// Signal that chroma keying is wanted and enable the controls.
        /// </summary>
        private void checkBoxUseChromaKey_Checked(object sender, RoutedEventArgs e)
        {
            if (UpdateUseChromaKey != null)
                UpdateUseChromaKey(true);
            // The owner is told about the new state before the controls are enabled.
            EnableControls(true);
        }

        /// <summary>
        /// Signal that chroma keying is not wanted and disable the controls.
        /// </summary>
        private void checkBoxUseChromaKey_Unchecked(object sender, RoutedEventArgs e)
        {
            if (UpdateUseChromaKey != null)
                UpdateUseChromaKey(false);
            EnableControls(false);
        }

        /// <summary>
        /// Toggle on/off the checkbox when the label text is clciked
        /// </summary>
        private void labelUseChromaKey_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // IsChecked is a nullable bool; negating null gives null, so an indeterminate box
            // stays indeterminate.
            if (checkBoxUseChromaKey != null)
                checkBoxUseChromaKey.IsChecked = !checkBoxUseChromaKey.IsChecked; // toggle checkbox value
        }

        /// <summary>
        /// Start the colorpicking if we click the picker button
        /// </summary>
        private void buttonChromaKey_Click(object sender, RoutedEventArgs e)
        {
            StartColorSelection();
        }

        /// <summary>
        /// Start the colorpicking if we click the color rectangle
        /// </summary>
        private void rectangleChromaKey_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StartColorSelection();
        }

        /// <summary>
        /// Propagate changed value.
        /// </summary>
        private void sliderTolerance_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // signal changed value
            if(UpdateTolerance != null)
                UpdateTolerance((sliderTolerance.Value-sliderTolerance.Minimum)/(sliderTolerance.Maximum-sliderTolerance.Minimum));
        }

        /// <summary>
        /// Propagate changed value.
        /// </summary>
        private void sliderFeatheringRange_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Feather changes are reported only when the feathering controls are shown, even if a
            // delegate is set.
            if (DisplayFeatheringControls && UpdateFeather != null)
                UpdateFeather(sliderFeatheringRange.Value);
        }
        #endregion
        #region Public members
        /// <summary>
        /// Set delegates that communicate the changing values of this overlay.
        /// </summary>
        /// <param name="updateUseChromaKey"> This overlay wants to chango the 'use chroma key' value. </param>
        /// <param name="startColorpicking"> This overlay wants to start the color picking process. </param>
        /// <param name="updateTolerance"> This overlay wants to change the tolerance value. </param>
        /// <param name="updateFeather"> This overlay wants to change the feather value. </param>
        public void SetDelegatesAndParent(BoolUpdateDelegate updateUseChromaKey, VoidDelegate startColorpicking,
            DoubleUpdateDelegate updateTolerance, DoubleUpdateDelegate updateFeather,
            PopoverWindow parentPopover)
        {
            StartColorPicking = startColorpicking;
            // While the feathering controls are hidden, the feather delegate is dropped and
            // UpdateFeather keeps its old value.
            if (DisplayFeatheringControls)
                UpdateFeather = updateFeather;
            UpdateTolerance = updateTolerance;
            UpdateUseChromaKey = updateUseChromaKey;
            parentPopover_ = parentPopover;
        }
        #endregion
        #region Private methods
        
        /// <summary>
        /// Show and hide controls depending of bool parameter enable.
        /// </summary>
        private void EnableControls(bool enable)
        {
            // Disabling also greys the swatch and stops clicks on it from starting colour picking.
            buttonChromaKey.IsEnabled = enable;
            sliderTolerance.IsEnabled = enable;
            if (DisplayFeatheringControls)
                sliderFeatheringRange.IsEnabled = enable;

            // update rectengle color display
            rectangleChromaKey.Fill = enable ? new SolidColorBrush(chromaKeyColorMember) : new SolidColorBrush(Color.FromRgb(33, 34, 34));
            rectangleChromaKey.IsEnabled = enable;
        }
        #endregion
    }
}
