/*
 * Works out and shows live-streaming status for the control bar. It turns encoder and stream
 * frame-rate ratios into a warning level, pulses a warning LED, and builds a format label from
 * bitrate, resolution profile and frame rate. GetStreamingSettings and UpdateStreamingFormat both
 * ask the capture sidebar for a profile based on the selected provider's bitrate. They then pass
 * that profile through GetStreamingFrameRateDouble, which picks the input or output frame rate and
 * halves it above 30 unless full frame rate is permitted. The streamingFrameRates instance is
 * shared state: GetCurrentStreamingWarningType reads it and ResetStreamingFrameRates replaces it.
 */
using Obvoto.BaseClasses.Localization;
using GameCapture.Controls;
using GameCapture.Properties;
using static GameCapture.UsageStatistics.ApplicationInsightsEgcw;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GameCapture.Controls.WPF;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureControlBar : UserControl, IDrawableControl
	{
		/// <summary>
		/// Per-recording counters for file position, start time and seconds recorded at full
		/// bitrate. All start at zero or the default DateTime.
		/// </summary>
		private class RecentlyPlayedPlaylistInfo
		{
			public ulong currentVideoStartFpos = 0uL;

			public long recordingSecondsWithFullBitrate = 0L;

			public DateTime recordingStart = default(DateTime);
		}

		private class OverlayHelper
		{
			/// <summary>
			/// Number of overlays counted as internal (canvas and game), subtracted from the total
			/// when the caller asks to exclude them.
			/// </summary>
			public static readonly uint MAX_INTERNAL_OVERLAYS_COUNT = 2u;

			/// <summary>
			/// Copies the current overlay set into a new COverlaySet and returns zero if it is
			/// empty. Otherwise it returns the set's count, minus the internal overlays on request,
			/// so five overlays with exclusion gives 3. The set is disposed before the count is
			/// returned.
			/// </summary>
			public static uint GetNumOverlays(bool excludeCanvasAndGame = false)
			{
				COverlaySet overlaySet = new COverlaySet();
				COverlayManager.GetCurrentOverlaySet(overlaySet);
				uint count = 0u;
				if (!overlaySet.IsEmpty())
				{
					count = overlaySet.GetCount();
					if (excludeCanvasAndGame)
					{
						count -= MAX_INTERNAL_OVERLAYS_COUNT;
					}
				}
				overlaySet.Dispose();
				return count;
			}
		}

		/// <summary>
		/// Last reported encoder and stream frame rates, timestamps of good and bad states, and the
		/// current warning. A rate of -1 means nothing has been reported yet.
		/// </summary>
		public class StreamingFrameRates
		{
			public VideoCapture_StreamingFrameRate encoderFrameRate = default(VideoCapture_StreamingFrameRate);

			public VideoCapture_StreamingFrameRate streamingFrameRate = default(VideoCapture_StreamingFrameRate);

			public DateTime lastGoodState = DateTime.MinValue;

			public DateTime lastBadState = DateTime.MinValue;

			public StreamingWarning warning = StreamingWarning.None;

			public StreamingFrameRates()
			{
				this.streamingFrameRate = default(VideoCapture_StreamingFrameRate);
				// An expected rate of -1 fails the expected > 0 test in
				// GetCurrentStreamingWarningType, so a fresh instance can never produce a
				// frame-rate warning.
				this.encoderFrameRate.expectedFrameRate = -1.0;
				this.encoderFrameRate.actualFrameRate = -1.0;
				this.streamingFrameRate.expectedFrameRate = -1.0;
				this.streamingFrameRate.actualFrameRate = -1.0;
			}
		}

		/// <summary>
		/// Stream frame rate as a percent of expected, below which bandwidth counts as low.
		/// </summary>
		private const double MIN_ACCEPTABLE_BANDWIDTH_CAPACITY_PERCENTAGE = 90.0;

		/// <summary>
		/// Percent below which bandwidth counts as critical; it must stay under the low threshold
		/// because the critical check runs first.
		/// </summary>
		private const double CRITICAL_BANDWIDTH_CAPACITY_PERCENTAGE = 70.0;

		static GameCaptureControlBar()
		{
			imageFileExtensions = new List<string>(new string[] { gi.csi(39262), gi.csi(51096), gi.csi(51079), gi.csi(51074), gi.csi(51081) });
			webFileExtensions = new List<string>(new string[] { gi.csi(56784), gi.csi(51124) });
			textFileExtensions = new List<string>(new string[] { gi.csi(51133) });
			videoFileExtensions = new List<string>(new string[] { gi.csi(51128), gi.csi(51110), gi.csi(39213) });
			staticText1 = gi.csi(56873);
			webcamOverlayName = gi.csi(51117);
			gameCaptureOverlayName = gi.csi(51155);
			gameVideoWebcamOverlayName = gi.csi(51137);
			staticUInt = 0u;
			// Interval, in milliseconds, for streaming statistics.
			streamingStatisticsIntervalMs = 5000;
		}

		int IDrawableControl.Width
		{
			get
			{
				return this.Width;
			}
		}

		/// <summary>
		/// Returns None unless streaming or transitioning and not pending. Each percentage starts
		/// at 100 and only drops when expected is positive and actual is below it. Encoder checks
		/// come first, so an encoder problem hides any bandwidth problem. For example, an encoder
		/// at 50 of 60 fps gives 83.3%, which returns EncoderBadPerformance even if the stream sits
		/// at 50%.
		/// </summary>
		private StreamingWarning GetCurrentStreamingWarningType()
		{
			StreamingWarning result = StreamingWarning.None;
			if ((Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning)) && !Game.CaptureStateManager.HasState(StateCapture.StreamingPending))
			{
				double encoderPercentage = 100.0;
				double streamingPercentage = 100.0;
				if (streamingFrameRates.encoderFrameRate.expectedFrameRate > 0.0 && streamingFrameRates.encoderFrameRate.actualFrameRate < streamingFrameRates.encoderFrameRate.expectedFrameRate)
				{
					encoderPercentage = streamingFrameRates.encoderFrameRate.actualFrameRate * 100.0 / streamingFrameRates.encoderFrameRate.expectedFrameRate;
				}
				if (streamingFrameRates.streamingFrameRate.expectedFrameRate > 0.0 && streamingFrameRates.streamingFrameRate.actualFrameRate < streamingFrameRates.streamingFrameRate.expectedFrameRate)
				{
					streamingPercentage = streamingFrameRates.streamingFrameRate.actualFrameRate * 100.0 / streamingFrameRates.streamingFrameRate.expectedFrameRate;
				}
				if (encoderPercentage < 70.0)
				{
					return StreamingWarning.EncoderCriticalPerformance;
				}
				if (encoderPercentage < 90.0)
				{
					return StreamingWarning.EncoderBadPerformance;
				}
				if (streamingPercentage < CRITICAL_BANDWIDTH_CAPACITY_PERCENTAGE)
				{
					return StreamingWarning.StreamingCriticalBandwidth;
				}
				if (streamingPercentage < MIN_ACCEPTABLE_BANDWIDTH_CAPACITY_PERCENTAGE)
				{
					return StreamingWarning.StreamingLowBandwidth;
				}
			}
			return result;
		}

		/// <summary>
		/// Toggles the LED so it stays lit for 800 ms and dark for 400 ms, each change blending
		/// over 20 steps at 200 ms.
		/// </summary>
		private void timerPulsingLed_Tick(object sender, EventArgs e)
		{
			buttonStreamingWarningLed.BlendSpeedMs = 200;
			buttonStreamingWarningLed.BlendNumSteps = 20;
			buttonStreamingWarningLed.Checked = !buttonStreamingWarningLed.Checked;
			if (buttonStreamingWarningLed.Checked)
			{
				timerPulsingLed.Interval = 800;
			}
			else
			{
				timerPulsingLed.Interval = 400;
			}
		}

		/// <summary>
		/// A new instance restores the -1 sentinels so stale rates from an earlier stream raise no
		/// warning, and the warning panel is hidden.
		/// </summary>
		private void ResetStreamingFrameRates()
		{
			this.streamingFrameRates = new StreamingFrameRates();
			this.flowLayoutPanelStreamingWarning.Visible = false;
		}

		/// <summary>
		/// Clears the critical flag before resetting the displayed streaming state.
		/// </summary>
		private void ResetStreamingState()
		{
			Game.CaptureStateManager.SetState(StateCapture.StreamingCritical, false, false);
			SetStreamingState(false, false, false);
		}

		/// <summary>
		/// Returns null when settings are not loaded. The selected provider's bitrate decides both
		/// the profile and whether full frame rate is allowed. Both RTMP protocol variants map to
		/// the same RTMP type. An unlisted protocol leaves Type at its default.
		/// </summary>
		public StreamingSettings GetStreamingSettings(VideoCapture_StreamingProtocol protocol)
		{
			if (Game.Settings == null)
			{
				return null;
			}
			StreamingSettings streamingSettings = new StreamingSettings();
			int bitrateKbps = Game.Settings.GetStreamingBitrateKbps(Game.UiManager.SidebarCapture.SelectedStreamingProvider);
			bool fullFrameRate = false;
			VideoCapture_VidEncProfile streamingProfile = Game.UiManager.SidebarCapture.GetStreamingProfile(bitrateKbps, out fullFrameRate);
			switch (protocol)
			{
			case VideoCapture_StreamingProtocol.HTTP:
				streamingSettings.Type = StreamingType.HTTP;
				break;
			case VideoCapture_StreamingProtocol.RTMP:
				streamingSettings.Type = StreamingType.RTMP;
				break;
			case VideoCapture_StreamingProtocol.RTMP_libRTMP:
				streamingSettings.Type = StreamingType.RTMP;
				break;
			case VideoCapture_StreamingProtocol.RTP:
				streamingSettings.Type = StreamingType.RTP;
				break;
			case VideoCapture_StreamingProtocol.FTL:
				streamingSettings.Type = StreamingType.FTL;
				break;
			}
			// Profile2 is the fallback for any profile not matched below.
			streamingSettings.Format = StreamingFormat.Profile2;
			switch (streamingProfile)
			{
			case VideoCapture_VidEncProfile.Profile_240:
				streamingSettings.Format = StreamingFormat.Profile0;
				break;
			case VideoCapture_VidEncProfile.Profile_360:
				streamingSettings.Format = StreamingFormat.Profile1;
				break;
			case VideoCapture_VidEncProfile.Profile_480:
				streamingSettings.Format = StreamingFormat.Profile2;
				break;
			case VideoCapture_VidEncProfile.Profile_720:
				streamingSettings.Format = StreamingFormat.Profile3;
				break;
			case VideoCapture_VidEncProfile.Profile_1080:
				streamingSettings.Format = StreamingFormat.Profile4;
				break;
			}
			streamingSettings.DelayStreamMs = Game.Settings.StreamingDelayStreamMs;
			streamingSettings.frameRate = GetStreamingFrameRateDouble(streamingProfile, fullFrameRate);
			streamingSettings.archiveOnline = false;
			// Online archiving is only turned on for this one provider, and only from its own
			// setting.
			if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
			{
				streamingSettings.archiveOnline = Game.Settings.FacebookStreamingArchive;
			}
			return streamingSettings;
		}

		/// <summary>
		/// The label stays empty if bitrate is not positive, the profile has no label, or no
		/// provider is selected. Sizing is only redone when the text actually changes, which avoids
		/// a relayout on every call.
		/// </summary>
		public void UpdateStreamingFormat(long bitrateKbps)
		{
			if (Game.UiManager != null && Game.UiManager.SidebarCapture != null && this.labelStreamingFormat != null)
			{
				bool fullFrameRate = false;
				VideoCapture_VidEncProfile profile = Game.UiManager.SidebarCapture.GetStreamingProfile((int)bitrateKbps, out fullFrameRate);
				string profileString = GetProfileString(profile, fullFrameRate);
				string arg = "";
				if (bitrateKbps > 0)
				{
					// Bitrate is shown in thousands, so 3500 kbps is formatted from 3.5.
					arg = string.Format(gi.csi(51010), (double)bitrateKbps / 1000.0);
				}
				string text = "";
				if (!string.IsNullOrEmpty(profileString) && !string.IsNullOrEmpty(arg) && Game.UiManager.SidebarCapture.SelectedStreamingProvider != GameCapture_StreamingProvider.Invalid)
				{
					text = string.Format(gi.csi(51056), arg, profileString);
				}
				if (!(text == labelStreamingFormat.Text))
				{
					labelStreamingFormat.Text = text;
					UpdateDisplaySizing();
					UpdateScenesSizing();
				}
			}
		}

		/// <summary>
		/// Unknown profiles give an empty string. Known ones get the rounded streaming frame rate
		/// appended when one can be computed.
		/// </summary>
		private string GetProfileString(VideoCapture_VidEncProfile profile, bool allowFullFrameRate)
		{
			string text = "";
			switch (profile)
			{
			case VideoCapture_VidEncProfile.Profile_240:
				text = gi.csi(51066);
				break;
			case VideoCapture_VidEncProfile.Profile_360:
				text = gi.csi(51041);
				break;
			case VideoCapture_VidEncProfile.Profile_480:
				text = gi.csi(51052);
				break;
			case VideoCapture_VidEncProfile.Profile_720:
				text = gi.csi(51095);
				break;
			case VideoCapture_VidEncProfile.Profile_1080:
				text = gi.csi(51090);
				break;
			}
			if (!string.IsNullOrEmpty(text) && Game.UiManager != null && Game.UiManager.SidebarCapture != null)
			{
				string streamingFrameRate = GetStreamingFrameRate(profile, allowFullFrameRate);
				if (!string.IsNullOrEmpty(streamingFrameRate))
				{
					text += streamingFrameRate;
				}
			}
			return text;
		}

		/// <summary>
		/// Starts from the output frame rate. It switches to the input rate when the device has no
		/// hardware encoder, or has raw output but needs software transcoding; an interlaced input
		/// rate is halved. Any rate above 30 is then halved unless full frame rate is kept. For
		/// example, 60 fps progressive at 1080 with the limit on becomes 30.
		/// </summary>
		private double GetStreamingFrameRateDouble(VideoCapture_VidEncProfile profile, bool allowFullFrameRate)
		{
			double frameRate = Game.UiManager.SidebarCapture.OutputFormatFrameRate;
			if (Game.Settings.CurrentDeviceIndex >= 0 && Game.VideoCaptureApi != null)
			{
				if (!Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex) || (Game.VideoCaptureApi.Device_HasRawAudioVideoOutput(Game.Settings.CurrentDeviceIndex) && Game.UiManager.SidebarCapture.NeedsSoftwareTranscodingForStreaming))
				{
					frameRate = Game.UiManager.SidebarCapture.InputFormatFrameRate;
					if (Game.UiManager.SidebarCapture.IsInputFormatInterlaced)
					{
						frameRate /= 2.0;
					}
				}
			}
			bool keepFullFrameRate = false;
			if (allowFullFrameRate)
			{
				if (Game.Settings.StreamingAllow1080p60WithStreamCommand)
				{
					if (profile == VideoCapture_VidEncProfile.Profile_720 || profile == VideoCapture_VidEncProfile.Profile_1080)
					{
						keepFullFrameRate = Game.Settings.GetStreamingAllowFullFrameRate(Game.UiManager.SidebarCapture.SelectedStreamingProvider);
					}
				}
				else
				{
					// The 1080 limit applies when the stream command is enabled or there is no
					// hardware encoder. In either case a 1080 profile on this branch never keeps
					// full frame rate.
					bool limit1080p = Game.Settings.Application_EnableStreamCommand;
					if (Game.Settings.CurrentDeviceIndex >= 0 && Game.VideoCaptureApi != null && !Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex))
					{
						limit1080p = true;
					}
					if (profile == VideoCapture_VidEncProfile.Profile_720 || (profile == VideoCapture_VidEncProfile.Profile_1080 && !limit1080p))
					{
						keepFullFrameRate = Game.Settings.GetStreamingAllowFullFrameRate(Game.UiManager.SidebarCapture.SelectedStreamingProvider);
					}
				}
			}
			if (frameRate > 30.0 && !keepFullFrameRate)
			{
				frameRate /= 2.0;
			}
			return frameRate;
		}

		private string GetStreamingFrameRate(VideoCapture_VidEncProfile profile, bool allowFullFrameRate)
		{
			double streamingFrameRateDouble = GetStreamingFrameRateDouble(profile, allowFullFrameRate);
			if (streamingFrameRateDouble > 0.0)
			{
				// Rounds to a whole number, so 29.97 shows as "30". A non-positive rate returns an
				// empty string, so nothing is appended.
				double roundedFrameRate = Math.Round(streamingFrameRateDouble);
				return roundedFrameRate.ToString();
			}
			return "";
		}
	}
}
