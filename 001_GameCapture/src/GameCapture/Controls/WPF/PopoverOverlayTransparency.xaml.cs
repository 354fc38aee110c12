/*
 * Turns a slider that shows opacity into a transparency control: the constructor maps a starting
 * opacity onto the slider, and every slider change is reported through UpdateTransparency as one
 * minus the slider's fraction of its maximum.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Makes a slider be a transparency slider
    /// </summary>
    public partial class PopoverOverlayTransparency : UserControl
    {
        #region Public Delegates
        public delegate void TransparencyUpdateDelegate(double tarnsparency);
        #endregion
        #region Construction
        
        public PopoverOverlayTransparency() 
        {
            InitializeComponent();
            if ( (Game.UserStatistics) != null)
                Unloaded += new RoutedEventHandler(Game.UserStatistics.PopUp_Unload);
        }

        public PopoverOverlayTransparency(double initialOpacity)
        {
            InitializeComponent();

            // Out-of-range opacity is clamped to 0..1 first. For example, 0.8 with a slider
            // maximum of 100 gives a value of 80, which reports transparency 1 - 80/100 = 0.2.
            // UpdateTransparency is still null here, so this initial value reaches no listener.
            initialOpacity = Math.Min(Math.Max(initialOpacity, 0.0), 1.0);

            OpacitySlider.Value = OpacitySlider.Maximum * initialOpacity;
        }

        #endregion
        #region Callbacks
        /// <summary>
        /// Propagate changed value.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // signal changed value
            if(UpdateTransparency!=null)
                UpdateTransparency(1.0 - (OpacitySlider.Value / OpacitySlider.Maximum));
        }
        #endregion
        #region Public vars

        public TransparencyUpdateDelegate UpdateTransparency;

        #endregion
    }
}
