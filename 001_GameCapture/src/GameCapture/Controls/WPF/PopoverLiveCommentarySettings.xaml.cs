using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obvoto.BaseClasses.Localization;
using static Obvoto.VideoCapture.Api;

namespace GameCapture.Controls.WPF
{
    public partial class PopoverLiveCommentarySettings : UserControl
    {
        /// <summary>
        /// Guards the change handlers while the constructor fills the controls, so any ValueChanged
        /// or Checked events raised during that setup return early and do not write back to
        /// settings or refresh the mixer.
        /// </summary>
        private bool isLoading = false;
        public PopoverLiveCommentarySettings(bool showAdvancedSettings, bool lowLatency)
        {
            if(Loc.IsRightToLeftText) this.FlowDirection = System.Windows.FlowDirection.RightToLeft;

            Obvoto.BaseClasses.Signature.SignatureCheck signature = new Obvoto.BaseClasses.Signature.SignatureCheck();
            // Set before InitializeComponent so the guard is already active for anything the
            // markup raises while the controls are built.
            isLoading = true;
            this.InitializeComponent();

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogPageFormLiveCommentarySettings();
                this.Unloaded += Game.UserStatistics.PopUp_Unload;
            }

            this.labelThreshold.Content = Loc.GetString("LiveCommentaryThreshold");
            this.labelAttenuation.Content = Loc.GetString("LiveCommentaryAttenuation");
            this.labelFadeIn.Content = Loc.GetString("LiveCommentaryFadeIn");
            this.labelFadeOut.Content = Loc.GetString("LiveCommentaryFadeOut");
            this.labelDelay.Content = Loc.GetString("LiveCommentaryDelay");
            this.labelMono.Content = Loc.GetString("LiveCommentaryMono");
            this.buttonReset.Content = Loc.GetString("generic.reset");

            // Sliders hold coarse steps rather than raw values. Fade times are stored in units of
            // 50 ms and the delay in units of 20 ms, so a 300 ms fade-in gives slider value 6.
            // Integer division truncates: a stored 275 ms becomes 5, which is shown and later
            // saved back as 250 ms.
            if(Game.Settings != null)
            {
                this.sliderThreshold.Value = Game.Settings.AudioDubbing_DuckingThresholdDb;
                this.sliderAttenuation.Value = Game.Settings.AudioDubbing_AttenuationDb;
                this.sliderFadeIn.Value = Game.Settings.AudioDubbing_DuckingFadeInMsec / 50;
                this.sliderFadeOut.Value = Game.Settings.AudioDubbing_DuckingFadeOutMsec / 50;
                this.sliderDelay.Value = Game.Settings.AudioDubbing_AudioDelayOffsetMsec / 20;
                
                this.checkBoxApplyMono.IsChecked = Game.Settings.AudioDubbing_ApplyMonoMix;
                
                // Called only when settings exist; otherwise the value labels keep their markup
                // content.
                UpdateControlText();
            }

            // Low-latency mode hides the fade-out and delay rows; the fade-in row stays unless
            // advanced settings are also off.
            if (lowLatency)
            {
                this.labelFadeOut.Visibility = System.Windows.Visibility.Collapsed;
                this.sliderFadeOut.Visibility = System.Windows.Visibility.Collapsed;
                this.labelFadeOutValue.Visibility = System.Windows.Visibility.Collapsed;
                this.labelDelay.Visibility = System.Windows.Visibility.Collapsed;
                this.sliderDelay.Visibility = System.Windows.Visibility.Collapsed;
                this.labelDelayValue.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Without advanced settings, all three timing rows are hidden, leaving threshold,
            // attenuation and mono. This is a superset of the low-latency hiding, so the two flags
            // combine without conflict.
            if (!showAdvancedSettings)
            {
                this.labelFadeIn.Visibility = System.Windows.Visibility.Collapsed;
                this.sliderFadeIn.Visibility = System.Windows.Visibility.Collapsed;
                this.labelFadeInValue.Visibility = System.Windows.Visibility.Collapsed;
                this.labelFadeOut.Visibility = System.Windows.Visibility.Collapsed;
                this.sliderFadeOut.Visibility = System.Windows.Visibility.Collapsed;
                this.labelFadeOutValue.Visibility = System.Windows.Visibility.Collapsed;
                this.labelDelay.Visibility = System.Windows.Visibility.Collapsed;
                this.sliderDelay.Visibility = System.Windows.Visibility.Collapsed;
                this.labelDelayValue.Visibility = System.Windows.Visibility.Collapsed;
            }

            // From here on, every slider or checkbox change, including those made by reset and
            // double-click, goes through the handlers and is saved.
            isLoading = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shared by all five sliders. Every change rewrites all five settings from the current
        /// slider positions, not just the one that moved.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (isLoading) return;

            UpdateControlText();

            if(Game.Settings != null)
            {
                Game.Settings.AudioDubbing_DuckingThresholdDb = (int)sliderThreshold.Value;
                Game.Settings.AudioDubbing_AttenuationDb = (int)sliderAttenuation.Value;
                // The cast applies before the multiplication, so a fractional position such as 5.7
                // truncates to 5 and is saved as 250 ms.
                Game.Settings.AudioDubbing_DuckingFadeInMsec = (int)sliderFadeIn.Value * 50;
                Game.Settings.AudioDubbing_DuckingFadeOutMsec = (int)sliderFadeOut.Value * 50;
                Game.Settings.AudioDubbing_AudioDelayOffsetMsec = (int)sliderDelay.Value * 20;
            }

            // The settings are already saved above; these checks skip only the live mixer refresh
            // when there is no capture sidebar or no dubbing in progress.
            if (Game.UiManager?.SidebarCapture == null)
            {
                return;
            }

            if (!Game.CaptureStateManager.HasState(StateCapture.Dubbing))
            {
                return;
            }

            // Pushes the new ducking values to the voice-over mixer track so they affect the
            // running dub.
            Game.UiManager.SidebarCapture.UpdateMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER, false);
        }

        private void checkBoxApplyMono_Checked(object sender, RoutedEventArgs e)
        {
            if (isLoading) return;

            UpdateControlText();

            // Persists the mono flag. After a null check it follows the same path as the slider
            // handler.
            if(Game.Settings != null)
                Game.Settings.AudioDubbing_ApplyMonoMix = checkBoxApplyMono.IsChecked.Value;

            if (Game.UiManager?.SidebarCapture == null)
            {
                return;
            }

            if (!Game.CaptureStateManager.HasState(StateCapture.Dubbing))
            {
                return;
            }

            Game.UiManager.SidebarCapture.UpdateMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER, false);
        }

        /// <summary>
        /// Clicking the label toggles the checkbox, which then goes through the checkbox handler
        /// like a direct click.
        /// </summary>
        private void labelMono_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            checkBoxApplyMono.IsChecked = !checkBoxApplyMono.IsChecked.Value;
        }

        /// <summary>
        /// The double-click handlers restore one slider from a fresh default settings object. They
        /// only move the slider, and saving is left to the value-change handler.
        /// </summary>
        private void sliderThreshold_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            this.sliderThreshold.Value = defaults.duckingThresholdDb;
        }

        private void sliderAttenuation_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            this.sliderAttenuation.Value = defaults.attenuationDb;
        }

        private void sliderFadeIn_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            // Defaults are converted with the same step units as the constructor: milliseconds
            // divided by 50 for fades and by 20 for the delay.
            this.sliderFadeIn.Value = defaults.duckingFadeInMsec / 50;
        }

        private void sliderFadeOut_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            this.sliderFadeOut.Value = defaults.duckingFadeOutMsec / 50;
        }

        private void sliderDelay_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            this.sliderDelay.Value = defaults.audioDelayOffsetMsec / 20;
        }

        /// <summary>
        /// Each assignment below raises its own change, so the settings are rewritten several times
        /// with partly reset values. They are consistent only after the last slider is set.
        /// </summary>
        private void buttonReset_Click(object sender, RoutedEventArgs e)
        {
            AppSettings_AudioDubbing defaults = new AppSettings_AudioDubbing();
            this.sliderThreshold.Value = defaults.duckingThresholdDb;
            this.sliderAttenuation.Value = defaults.attenuationDb;
            this.sliderFadeIn.Value = defaults.duckingFadeInMsec / 50;
            this.sliderFadeOut.Value = defaults.duckingFadeOutMsec / 50;
            this.sliderDelay.Value = defaults.audioDelayOffsetMsec / 20;
            
            // The mono option resets to unchecked rather than being read from the defaults object.
            this.checkBoxApplyMono.IsChecked = false;
        }

        /// <summary>
        /// Shows each value in its real unit by scaling the slider step back up. For example,
        /// fade-in step 6 reads "300ms" and delay step 4 reads "80ms".
        /// </summary>
        private void UpdateControlText()
        {
            this.labelThresholdValue.Content = ((int)this.sliderThreshold.Value) + "dB";
            this.labelAttenuationValue.Content = ((int)this.sliderAttenuation.Value) + "dB";
            this.labelFadeInValue.Content = ((int)this.sliderFadeIn.Value * 50) + "ms";
            this.labelFadeOutValue.Content = ((int)this.sliderFadeOut.Value * 50) + "ms";
            this.labelDelayValue.Content = ((int)this.sliderDelay.Value * 20) + "ms";
        }
    }
}
