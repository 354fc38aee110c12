/*
 * Keeps the capture sidebar's controls in step with capture state, tag settings and audio
 * monitoring choices. StateCapture_StateChanged works out a video window mode from the state
 * manager's flags and the stored _videoSignalState. It then refreshes the device, audio, dubbing
 * and streaming controls, and enables or disables the tag fields through the shared
 * tagControlsEnabled field. UpdatedTags writes the tag settings into the text boxes while
 * ignoreTagChanges is raised, and GetTags reads them back together with the device label and the
 * stored output format. The two monitoring toggles flip properties that UpdateMonitoringButtons
 * shows as images and tooltips, and that UpdateMonitoringSetting turns into an audio track mask
 * for the preview.
 */
using System.Runtime;

namespace GameCapture.GameCaptureUI
{
	using Obvoto.BaseClasses.ContentProtector;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.BaseClasses.UI;
	using Controls;
	using Obvoto.VideoCapture;
	using Properties;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows;
	using System.Windows.Forms;
	using Panel = System.Windows.Forms.Panel;
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;

	public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
	{
		/// <summary>
		/// For each gain dial, shows either the dB label or the icon depending on the dial's center
		/// display mode. A group is skipped while any of its three controls is still null.
		/// </summary>
		private void UpdateGainControls()
		{
			// Monitoring.

			if ((trackBarDubbingGain != null) && (labelDBDubbingGain != null) && (pictureBoxDubbingGain != null))
			{
				// The two flags test different enum values, so at most one of label and icon is
				// visible; any other center mode hides both.
				labelDBDubbingGain.Visible = trackBarDubbingGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Label;
				pictureBoxDubbingGain.Visible = trackBarDubbingGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Icon;
			}

			if ((labelDBAudioGain != null) && (pictureBoxGameAudioGain != null) && (trackBarAudioGain != null))
			{
				labelDBAudioGain.Visible = trackBarAudioGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Label;
				pictureBoxGameAudioGain.Visible = trackBarAudioGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Icon;
			}

			// Stream.

			if ((labelDBVAGain != null) && (pictureBoxSoundCaptureGain != null) && (trackBarVAGain != null))
			{
				labelDBVAGain.Visible = trackBarVAGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Label;
				pictureBoxSoundCaptureGain.Visible = trackBarVAGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.CenterMode_Icon;
			}
		}

		/// <summary>
		/// Moves every WidgetPanel except widgetVideo out of Controls and into Items. Controls that
		/// are not WidgetPanels stay where they are. Layout and redraw are suspended around the
		/// move so the panel is laid out and painted once at the end.
		/// </summary>
		private void UpdateScrollablePanel()
		{
			if (scrollablePanelWidgets == null) return;

			scrollablePanelWidgets.SuspendLayout();

			scrollablePanelWidgets.SetRedraw(false);

			// Remove all with the exception of the video window.

			var widgetPanels = new List<WidgetPanel>();
			// The list is copied first because removing controls while enumerating scrollablePanelWidgets.Controls
			// would change the collection during the loop.
			foreach (Control c in scrollablePanelWidgets.Controls)
			{
				if (c is WidgetPanel) widgetPanels.Add(c as WidgetPanel);
			}

			foreach (WidgetPanel c in widgetPanels)
			{
				// The video window widgetVideo stays in Controls and is not added to Items.
				if (c == widgetVideo) continue;

				scrollablePanelWidgets.Controls.Remove(c);
				scrollablePanelWidgets.Items.Add(c);
			}

			scrollablePanelWidgets.ResumeLayout();

			scrollablePanelWidgets.SetRedraw(true);
		}

		public void UpdatedTags()
		{
			// ignoreTagChanges is set while the fields are filled from the product, and cleared once all four
			// are set.
			ignoreTagChanges = true;

			textBoxTagsGame				.TextBoxText	= Game.Settings.Tags_Game;
			textBoxTagsTitle				.TextBoxText	= Game.Settings.Tags_Title;
			textBoxTagsDescription				.TextBoxText	= Game.Settings.Tags_Description;
			// The tags field takes the settings string through TokenText rather than TextBoxText,
			// matching how GetTags reads it back.
			textBoxTagsTags				.TokenText		= Game.Settings.Tags_Tags;

			ignoreTagChanges = false;
		}

		//
		// State up date.
		//

		private void StateCapture_StateChanged(long state)
		{
			// Get the sidebar into a clear state.
			Game.VideoCaptureApi.TraceIn(Name, string.Format("state: {0}", state));

			// Mode starts as VideoPreview and each later check can overwrite it, so the last
			// matching check wins. For example, PreviewDisabled with a device present but not
			// initialized ends as Waiting.
			VideoWindowMode mode = VideoWindowMode.VideoPreview;

			tagControlsEnabled = true;

			if (Game.CaptureStateManager.HasState(StateCapture.PreviewDisabled))	mode = VideoWindowMode.PreviewDisabled;
			if (!Game.CaptureStateManager.HasState(StateCapture.DevicePresent))
			{
				// Without a device the tag fields and the button below are disabled, because tagControlsEnabled
				// is cleared here.
				mode = VideoWindowMode.NoDevice;
				tagControlsEnabled = false;
			}
			// Runs only when a device is present, so it never replaces NoDevice. A missing
			// initialization or a stopped preview gives Waiting, even over PreviewDisabled.
			if (Game.CaptureStateManager.HasState(StateCapture.DevicePresent))
			{
				if (!Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized) || !Game.CaptureStateManager.HasState(StateCapture.PreviewRunning ))	mode = VideoWindowMode.Waiting;
			}

			if (!Game.CaptureStateManager.HasState(StateCapture.VideoPresent))
			{
				// The signal state only refines VideoPreview or PreviewDisabled, so NoDevice and
				// Waiting are never replaced by a signal message. A signal state not listed in the
				// switch keeps the current mode.
				if ((mode == VideoWindowMode.VideoPreview) || (mode == VideoWindowMode.PreviewDisabled))
				{
					switch (_videoSignalState)
					{
					default:													break;
					case VideoCapture_VideoSignalState.Lost           :			mode = VideoWindowMode.NoVideo;					break;
					case VideoCapture_VideoSignalState.NotSupported   :			mode = VideoWindowMode.UnsupportedFormat;		break;
					case VideoCapture_VideoSignalState.DolbyNotSupported :		mode = VideoWindowMode.DolbyNotSupported;		break;
					case VideoCapture_VideoSignalState.DeviceInUse :			mode = VideoWindowMode.DeviceInUse;		break;
					case VideoCapture_VideoSignalState.Usb3Required :			mode = VideoWindowMode.Usb3Required;		break;
					}
				}
			}

			// The computed mode is dropped if no video window exists yet, but the rest of the
			// handler still runs.
			if (VideoWindow != null) VideoWindow.Mode = mode;

			// Enables the edit button on every state change if it is not already enabled; this
			// handler never disables it.
			if ((MainForm != null) && (MainForm.ButtonEdit != null) && (MainForm.ButtonEdit.Enabled != true)) MainForm.ButtonEdit.Enabled = true;

			// The control groups are refreshed only after the video window mode has been set.
			UpdateControls_Device();
			UpdateControls_Audio();
			UpdateControls_Dubbing();
			UpdateControls_Streaming();



			// Update control state.

			textBoxTagsGame.Enabled				= tagControlsEnabled;
			textBoxTagsTitle.Enabled				= tagControlsEnabled;
			textBoxTagsDescription.Enabled				= tagControlsEnabled;
			textBoxTagsTags.Enabled				= tagControlsEnabled;

			// EnableBlend is switched off while Enabled changes and switched back on right after.
			buttonMore.EnableBlend	= false;
			buttonMore.Enabled		= tagControlsEnabled;
			buttonMore.EnableBlend	= true;

			// When the capture sidebar is not the active one, the edit state is sent again so the
			// shown page refreshes (the capture state would re-enter this handler).
			if(!Game.UiManager.MainForm.CaptureSidebarActive)
			{
				Game.EditStateManager.RetransmitStateChangedEvent();
			}

			// Closes the trace opened by TraceIn at the start of the handler.
			Game.VideoCaptureApi.TraceOut(Name, "state: ");
		}

		/// <summary>
		/// Each text out value defaults to an empty string when its control is null, so none of
		/// them is returned as null because of a missing control. outputFormat comes from the
		/// _outputFormat field, not from a control.
		/// </summary>
		public void GetTags(out string game, out string title, out string description, out string tags, out string deviceName, out VideoCapture_Format outputFormat)
		{
			game			= "";			if (textBoxTagsGame           != null) game			= textBoxTagsGame          .TextBoxText;
			title			= "";			if (textBoxTagsTitle           != null) title			= textBoxTagsTitle          .TextBoxText;
			description		= "";			if (textBoxTagsDescription           != null) description	= textBoxTagsDescription          .TextBoxText;
			tags			= "";			if (textBoxTagsTags           != null) tags				= textBoxTagsTags          .TokenText;
			deviceName													  = "";			if (labelDeviceName           != null) deviceName		= labelDeviceName          .Text;
			outputFormat                                                  = _outputFormat;
		}

		/// <summary>
		/// Does nothing in the designer. Otherwise it issues four library requests for
		/// autocompletion strings, each with an empty second argument. No result is read here.
		/// </summary>
		private void UpdateAutoCompletionStrings()
		{
			if (DesignMode) return;

			Game.VideoCaptureApi.Library_GetAutoCompletionStrings("/Obvoto_Gaming/Recorded_Games", "");
			Game.VideoCaptureApi.Library_GetAutoCompletionStrings("/Obvoto_Gaming/Recorded_Products", "");
			Game.VideoCaptureApi.Library_GetAutoCompletionStrings("/Obvoto_Gaming/Recorded_Tags", "");
			Game.VideoCaptureApi.Library_GetAutoCompletionStrings("AUTOCOMPLETION_KEY_PLACEHOLDER", "");
		}

		/// <summary>
		/// Only records HDCPProtectionOn in the capture state manager, passing false as the third
		/// argument like the other SetState call here.
		/// </summary>
		public void SetContentProtection(bool enabled)
		{
			Game.CaptureStateManager.SetState(StateCapture.HDCPProtectionOn, enabled, false);
		}

		public void ContentProtectionProblem(ContentProtector.ShouldStopMessage problem)
		{
			// HDCPFailed is set only for ProtectionFailed; any other message clears the flag.
			Game.CaptureStateManager.SetState(StateCapture.HDCPFailed, problem == ContentProtector.ShouldStopMessage.ProtectionFailed, false);
		}

		private double trackBarAudioGain_absoluteValueTranslation(double inValue)
		{
			// Passes the dial value straight through AudioGainToSetting.
			return AudioGainToSetting(inValue);
		}

		private void ToggleLiveCommentaryMonitoring()
		{
			// Toggles through the MonitoringVoiceOverActive property, while
			// UpdateMonitoringButtons reads the monitoringVoiceOverActive field.
			MonitoringVoiceOverActive = !MonitoringVoiceOverActive;
		}

		/// <summary>
		/// Each button is updated only if it exists. Its three images and tooltip are chosen from
		/// the matching monitoring field.
		/// </summary>
		private void UpdateMonitoringButtons()
		{
			if (buttonLiveCommentaryMonitoring != null)
			{
				// monitoringVoiceOverActive selects the images and tooltip for the live commentary button, and monitoringSoundCaptureActive does
				// the same for the sound capture button below.
				if (monitoringVoiceOverActive)
				{
					// Monitoring is on!
					buttonLiveCommentaryMonitoring.ImageDisabled	= Resources.btn_speaker_monitoring_disabled;
					buttonLiveCommentaryMonitoring.ImagePushed		= Resources.btn_speaker_monitoring_mousedown;
					buttonLiveCommentaryMonitoring.ImageRegular	= Resources.btn_speaker_monitoring_active;
					Game.ToolTips.SetToolTip(buttonLiveCommentaryMonitoring, Loc.GetString("DeactivateLiveCommentaryMonitoringToolTip"));
				}
				else
				{
					// Monitoring is off!
					buttonLiveCommentaryMonitoring.ImageDisabled	= Resources.btn_speaker_monitoring_mute_disabled;
					buttonLiveCommentaryMonitoring.ImagePushed		= Resources.btn_speaker_monitoring_mute_mousedown;
					buttonLiveCommentaryMonitoring.ImageRegular	= Resources.btn_speaker_monitoring_mute_active;
					Game.ToolTips.SetToolTip(buttonLiveCommentaryMonitoring, Loc.GetString("ActivateLiveCommentaryMonitoringToolTip"));
				}
			}

			if (buttonSoundCaptureMonitoring != null)
			{
				if (monitoringSoundCaptureActive)
				{
					// Monitoring is on.

					buttonSoundCaptureMonitoring.ImageDisabled	= Resources.btn_speaker_monitoring_disabled;
					buttonSoundCaptureMonitoring.ImagePushed		= Resources.btn_speaker_monitoring_mousedown;
					buttonSoundCaptureMonitoring.ImageRegular	= Resources.btn_speaker_monitoring_active;
					Game.ToolTips.SetToolTip(buttonSoundCaptureMonitoring, Loc.GetString("DeactivateSoundCaptureMonitoringToolTip"));
				}
				else
				{
					// Monitoring is off.

					buttonSoundCaptureMonitoring.ImageDisabled	= Resources.btn_speaker_monitoring_mute_disabled;
					buttonSoundCaptureMonitoring.ImagePushed		= Resources.btn_speaker_monitoring_mute_mousedown;
					buttonSoundCaptureMonitoring.ImageRegular	= Resources.btn_speaker_monitoring_mute_active;
					Game.ToolTips.SetToolTip(buttonSoundCaptureMonitoring, Loc.GetString("ActivateSoundCaptureMonitoringToolTip"));
				}
			}
		}

		private void ToggleSoundCaptureMonitoring()
		{
			// Like the live commentary toggle, this goes through the property rather than the
			// field.
			MonitoringSoundCaptureActive = !MonitoringSoundCaptureActive;
		}

		public void UpdateMonitoringSetting()
		{
			// Starts from the stored mask, so bits for other tracks are kept and only the SC and
			// MIC bits change. For example, with sound capture on and voice over off, SC is added
			// and MIC is removed.
			uint trackMask = Game.Settings.AudioTrackMonitoring_TrackMask;

			if (MonitoringSoundCaptureActive)
			{
				trackMask = Game.Settings.AudioTrackMonitoring_AddTrackToTrackMask(SwigVideoCaptureApi.EGCW_AUDIO_TRACK_SC, trackMask);
			}
			else
			{
				trackMask = Game.Settings.AudioTrackMonitoring_RemoveTrackToTrackMask(SwigVideoCaptureApi.EGCW_AUDIO_TRACK_SC, trackMask);
			}

			if (MonitoringVoiceOverActive)
			{
				trackMask = Game.Settings.AudioTrackMonitoring_AddTrackToTrackMask(SwigVideoCaptureApi.EGCW_AUDIO_TRACK_MIC, trackMask);
			}
			else
			{
				trackMask = Game.Settings.AudioTrackMonitoring_RemoveTrackToTrackMask(SwigVideoCaptureApi.EGCW_AUDIO_TRACK_MIC, trackMask);
			};

			// The mask is saved to settings before it is sent to the preview, so both hold the
			// same value.
			Game.Settings.AudioTrackMonitoring_TrackMask = trackMask;

			// Tells the preview which audio tracks to monitor using the mask just built.
			Game.VideoCaptureApi.Preview_SelectAudioTracks(trackMask);
		}

		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases components; the base class then does its own cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base class runs its Dispose whether or not disposing is true.
			base.Dispose(disposing);
		}
	}
}
