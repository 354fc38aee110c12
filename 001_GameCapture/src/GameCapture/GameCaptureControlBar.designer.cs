using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

using GameCapture.UsageStatistics;


namespace GameCapture
{
	namespace GameCaptureUI
	{
		/// <summary>
		/// Summary description for GameCaptureControlBar.
		/// </summary>
		public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, Controls.IDrawableControl
		{
			private void GetStreamingEventParams(ref ApplicationInsightsEgcw.StreamingParameters eventParams)
			{
				ApplicationInsightsEgcw.BaseParameters baseParams = eventParams;
				GetCustomEventParams(ref baseParams, true);

				StreamingManager manager = Game.UiManager.SidebarCapture.SelectedStreamingManager;
				if (manager is Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager)
					eventParams.streamingService = "YOUTUBE_LIVE_STREAMING";
				else if (manager is Obvoto.BaseClasses.Streaming.Twitch.TwitchManager)
					eventParams.streamingService = "TWITCH_TV";
				else if (manager is Obvoto.BaseClasses.Streaming.Dailymotion.DailymotionManager)
					eventParams.streamingService = "DAILYMOTION";
				else if (manager is Obvoto.BaseClasses.Streaming.Ustream.UstreamManager)
					eventParams.streamingService = "USTREAM";
				else if (manager is Obvoto.BaseClasses.Streaming.CustomRtmp.CustomRtmpManager)
					eventParams.streamingService = "CUSTOM_RTMP_SERVER";
				else if (manager is Obvoto.BaseClasses.Streaming.Facebook.FacebookStreamingManager)
					eventParams.streamingService = "FACEBOOK_LIVE_STREAMING";
				else if (manager is Obvoto.BaseClasses.Streaming.RestreamIo.RestreamIoManager)
					eventParams.streamingService = "RESTREAM_IO";
				
				eventParams.streamCopy = Game.Settings.StreamingRecording;
				eventParams.maxConcurrentViewers = maxConcurrentViewers;

				if (concurrentViewersSamples > 0)
					eventParams.avgConcurrentViewers = (int)(concurrentViewersSum / concurrentViewersSamples);
			}
			
			private void ShowStreamingServiceNotFoundError(System.Net.HttpStatusCode statusCode, string errorMessage)
			{
				ShowStreamingStartError(statusCode, errorMessage);
			}

			private void ShowUstreamChannelGoneError(System.Net.HttpStatusCode statusCode, string errorMessage)
			{
				ShowStreamingStartError(statusCode, errorMessage);
			}

			private void ShowStreamingStartError(System.Net.HttpStatusCode statusCode, string errorMessage)
			{
				ShowPopupMessage_StreamingStartProblem(string.Format(Loc.GetString("LOC_STRP_EPTRY_STREAMING_START"), statusCode) + " " + errorMessage);
			}

			private void StartStreaming(System.Net.HttpStatusCode statusCode, string errorMessage, string url, string backupUrl, string streamKey, string updatedToken)
			{
				if (statusCode == System.Net.HttpStatusCode.OK)
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Starting Streaming");
					BeginInvoke
					(
						(MethodInvoker)delegate()
						{
							SetLivePosition();
						}
					);
					BeginInvoke
					(
						(MethodInvoker)delegate()
						{
							Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Start streaming");

							GameCapture_StreamingProvider provider = Game.UiManager.SidebarCapture.SelectedStreamingProvider;
							bool updateChannel = provider != GameCapture_StreamingProvider.TwitchTV && provider != GameCapture_StreamingProvider.Dailymotion;
							if (updateChannel)
								Game.UiManager.SidebarCapture.UpdateStreamingChannel(false);

							Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("STOP_STREAMING"));
						}
					);

					ComboBoxStreamingItem streamingItem = null;

					Invoke
					(
						(MethodInvoker) delegate ()
						{
							streamingItem = Game.UiManager.SidebarCapture.GetStreamingAccount();
						}
					);
					
					if (streamingItem == null)
					{
						return;
					}
					
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Starting Streaming: Updating Streaming Encoder Settings");
					Game.UiManager.SidebarCapture.SetEncoderSettings(true);

					if (!string.IsNullOrEmpty(updatedToken) && streamingItem.provider == GameCapture_StreamingProvider.YouTube)
					{
						List<AccessToken> tokens = Game.UiManager.SidebarCapture.GetStreamingAccessTokens(streamingItem.provider);
						
						for (int index = 0; index < tokens.Count; index++)
						{
							if (tokens[index].displayName == streamingItem.accessToken.displayName)
							{
								tokens[index] = new AccessToken(updatedToken, null, null, null, StreamingManager.STREAMING_ENCRYPTION_KEY);
								tokens[index].name = streamingItem.accessToken.name;
								tokens[index].displayName = streamingItem.accessToken.displayName;
								streamingItem.accessToken = tokens[index];
								break;
							}
						}
						
						Game.UiManager.SidebarCapture.SetStreamingAccessTokens(streamingItem.provider, tokens);
					}
					
					string version = "";

					try
					{
						System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
						System.Reflection.AssemblyName assemblyName = assembly.GetName();
						version = String.Format("{0}.{1}.{2}.{3}", assemblyName.Version.Major, assemblyName.Version.Minor, assemblyName.Version.Build, assemblyName.Version.Revision);
					}
					catch
					{

					}
					
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Starting Streaming: Calling Streaming_Start");
					
					VideoCapture_StreamingSettings settings = new VideoCapture_StreamingSettings();
					
					settings.protocol = Game.Settings.GetStreamingProtocol(streamingItem.provider);
					settings.companyName = GameCaptureGlobals.COMPANY_NAME_SHORT;
					settings.applicationName = GameCaptureGlobals.PRODUCT_NAME_LONG + " Streaming";
					settings.applicationVersion = version;
					settings.serverUrl = url;
					settings.serverBackupUrl = backupUrl;
					settings.username = streamingItem.accessToken.name;
					settings.streamKey = streamKey;
					settings.timeshiftFolder = Game.Settings.GetStreamingFolder(true);
					settings.StreamingRecording = Game.Settings.StreamingRecording;
					if (settings.StreamingRecording)
						settings.recordingFolder = System.IO.Path.GetDirectoryName(Game.Settings.GetStreamRecordingFilePath(true));
					settings.streamingDelayMs = 0;
					settings.useSoftwareTranscoding = Game.UiManager.SidebarCapture.NeedsSoftwareTranscodingForStreaming;
					settings.videoEncoderMode = Game.Settings.StreamingVideoEncoderMode;
					settings.videoEncoderGpuIndex = Game.Settings.StreamingVideoEncoderGpuIndex;
					settings.customOverallBitrateKbps = Game.Settings.StreamingBitrateKbps;
					settings.maxResolution = Game.Settings.GetStreamingMaxResolution(streamingItem.provider);
					Game.Settings.GetCroppingValues(out settings.horizontalCroppingPercent, out settings.verticalCroppingPercent);
					settings.allowFullFrameRate = Game.Settings.GetStreamingAllowFullFrameRate(Game.UiManager.SidebarCapture.SelectedStreamingProvider);
					if (!Game.Settings.StreamingAllow1080p60WithStreamCommand)
					{
						if (settings.allowFullFrameRate && Game.Settings.Application_EnableStreamCommand)
						{
							if (settings.maxResolution == VideoCapture_VidEncProfile.Profile_1080 && !(settings.customOverallBitrateKbps < 7000))
								settings.allowFullFrameRate = false;
						}
					}
					settings.transferDataOnGpu = Game.Settings.StreamingTransferDataOnGpu;
					settings.forceSquarePixels = false;
					if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
						settings.forceSquarePixels = Game.Settings.FacebookStreamingForceSquarePixels;
					if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
					{
						settings.useConstantBitrate = Game.Settings.TwitchUseConstantBitrate;
					}
					else if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
					{
						settings.useConstantBitrate = Game.Settings.YouTubeStreamingUseConstantBitrate;
					}
					else if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream)
					{
						settings.useConstantBitrate = Game.Settings.UstreamUseConstantBitrate;
					}
					else if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
					{
						settings.useConstantBitrate = Game.Settings.CustomRtmpUseConstantBitrate;
					}
					else
						settings.useConstantBitrate = true;
					settings.videoEncoderQuality = Game.Settings.StreamingVideoEncoderQuality;
					if (settings.videoEncoderQuality < 0)	settings.videoEncoderQuality = 0;
					if (settings.videoEncoderQuality > 15) settings.videoEncoderQuality = 15;
					settings.videoEncoderParameters = Game.Settings.StreamingVideoEncoderParameters;
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Starting Streaming: Streaming_Start");
					Game.VideoCaptureApi.Streaming_Start(ref settings);
					
					streamCopyStatistics.streamingStarted = DateTime.Now;
				}
				else if (statusCode == System.Net.HttpStatusCode.NotFound)
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Streaming start Error: " + (int)statusCode + " On backend");
					
					BeginInvoke((MethodInvoker)ResetStreamingState);
					
					BeginInvoke((MethodInvoker)delegate() { ShowStreamingServiceNotFoundError(statusCode, errorMessage); });
				}
				else if (statusCode == System.Net.HttpStatusCode.Gone && GameCapture_StreamingProvider.Ustream == Game.UiManager.SidebarCapture.SelectedStreamingProvider)
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Streaming start Error: " + (int)statusCode + " On backend");
					
					BeginInvoke((MethodInvoker)ResetStreamingState);
					
					BeginInvoke((MethodInvoker)delegate() { ShowUstreamChannelGoneError(statusCode, errorMessage); });
				}
				else if (statusCode == System.Net.HttpStatusCode.Forbidden && (GameCapture_StreamingProvider.YouTube == Game.UiManager.SidebarCapture.SelectedStreamingProvider || GameCapture_StreamingProvider.Dailymotion == Game.UiManager.SidebarCapture.SelectedStreamingProvider))
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Streaming start Error: " + (int)statusCode + " On backend");
					BeginInvoke((MethodInvoker)ResetStreamingState);
					
					BeginInvoke
						(
							(MethodInvoker)delegate ()
							{
								string accountName = "";
								ComboBoxStreamingItem account = Game.UiManager.SidebarCapture.GetStreamingAccount();
								if (account != null)
									accountName = account.accessToken.displayName;

								bool isPartner = false;
								if (GameCapture_StreamingProvider.YouTube == Game.UiManager.SidebarCapture.SelectedStreamingProvider)
								{
									Obvoto.BaseClasses.AutoUpdate.AutoUpdate autoUpdate = new Obvoto.BaseClasses.AutoUpdate.AutoUpdate(Game.Settings.Application_Language);
									autoUpdate.thirdPartySettingsUrl = GameCaptureGlobals.THIRD_PARTY_SETTINGS_URL;
									string configValue;
									if (autoUpdate.GetConfigData("CheckIfYTPartner", "Enabled", out configValue) && configValue == "true")
										isPartner = true;
								}
								else if (GameCapture_StreamingProvider.Dailymotion == Game.UiManager.SidebarCapture.SelectedStreamingProvider)
								{
									isPartner = true;
								}

								bool inGoodStanding = true;

								if (GameCapture_StreamingProvider.YouTube == Game.UiManager.SidebarCapture.SelectedStreamingProvider)
								{
									if (Game.UiManager != null && Game.UiManager.SidebarCapture != null && Game.UiManager.SidebarCapture.SelectedStreamingManager != null)
									{
										Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager youTubeManager = Game.UiManager.SidebarCapture.SelectedStreamingManager as Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager;
										if (youTubeManager != null)
										{
											string token = account.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
											inGoodStanding = youTubeManager.IsChannelInGoodStanding(token);
										}
									}
								}

								if (GameCapture_StreamingProvider.YouTube == Game.UiManager.SidebarCapture.SelectedStreamingProvider && !inGoodStanding)
								{
									string strikeMessage = String.Format(Loc.GetString("YOUTUBE_CHANNEL_STRIKE"), accountName, Game.UiManager.SidebarCapture.SelectedStreamingProviderName);
									string strikeInfo = Loc.GetString("THIRD_PARTY_PROVIDERS_URL");
									DialogResult strikeResult = Game.UiManager.ShowMessageBox(true, strikeMessage, "", strikeInfo, Loc.GetString("OPEN_BROWSER"), MessageBoxIcon.Hand);
									if (DialogResult.OK == strikeResult)
									{
										Game.OpenHelpUrl(HelpLinkType.YouTubeAccountFeatures, Loc.GetLanguageCode());
									}
									return;
								}

								string message = "";
								string info = "";
								if (!isPartner)
								{
									message = String.Format(Loc.GetString("ACCOUNT_NOT_ALLOWED_FOR_STREAMING"), accountName, Game.UiManager.SidebarCapture.SelectedStreamingProviderName);
									info = Loc.GetString("GO_TO_SIDEBAR_AND_SWITCH_ACCOUNT");
								}
								else
								{
									message = String.Format(Loc.GetString("STREAMING_NEEDS_ACTIVATION"), accountName, Game.UiManager.SidebarCapture.SelectedStreamingProviderName);
									info = Loc.GetString("STREAMING_NEEDS_ACTIVATION_INFO");
								}
								DialogResult result = Game.UiManager.ShowMessageBox(true, message, "", info, Loc.GetString("OPEN_BROWSER"), MessageBoxIcon.Hand);
								if (DialogResult.OK == result)
								{
									if (GameCapture_StreamingProvider.Dailymotion == Game.UiManager.SidebarCapture.SelectedStreamingProvider)
										Game.OpenHelpUrl(HelpLinkType.ActivateDailymotionStreaming, Loc.GetLanguageCode());
									else
										Game.OpenHelpUrl(HelpLinkType.YouTubeActivateYouTubeStreaming, Loc.GetLanguageCode());
								}
							}
						);
				}
				else
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Streaming start Error: " + (int)statusCode + " On backend");
					
					BeginInvoke((MethodInvoker)ResetStreamingState);
					
					BeginInvoke((MethodInvoker)delegate() { ShowStreamingStartError(statusCode, errorMessage); });
				}

				bool showMasterCopy = Game.CaptureStateManager.HasState(StateCapture.Capturing) && Game.Settings.Application_EnableStreamCommand && Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex);
				if (showMasterCopy)
					Game.UiManager.VideoWindowCapture.ShowMasterCopyOverlay();
			}
			
			public void StopStreaming(bool abortedAfterError = false)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Stop Streaming");

				ComboBoxStreamingItem account = Game.UiManager.SidebarCapture.GetStreamingAccount();
				if (account == null)
					return;
				
				Game.CaptureStateManager.SetState(StateCapture.StreamingPending, true, false);
				
				SetStreamingState(false, true, false);
				ResetStreamingFrameRates();
				
				StreamingManager manager = Game.UiManager.SidebarCapture.SelectedStreamingManager;
				if (manager == null)
					return;
				
				string token = account.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
				if (manager is Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager)
				{
					Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager youTubeManager = manager as Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager;
					if (youTubeManager != null)
					{
						shareContentUrl = youTubeManager.LiveStreamUrl;
						shareVideoId = youTubeManager.LiveStreamUrl;
					}
				}
				
				manager.StopStreaming(token, false, (HttpStatusCode httpStatus) =>
				{
					BeginInvoke((MethodInvoker)delegate()
					{
						Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("START_STREAMING"));
						Game.UiManager.SidebarCapture.SetEncoderSettings(false);
					}
					);

					Game.VideoCaptureApi.Streaming_Stop();
				}
				);
				
				if (null == Game.UserStatistics)
				{
					return;
				}
				
				ApplicationInsightsEgcw.StreamingParameters eventParams = new ApplicationInsightsEgcw.StreamingParameters();
				GetStreamingEventParams(ref eventParams);
				
				if (!abortedAfterError)
					Game.UserStatistics.LogStreamingStop(ref eventParams);
			}
			
			private void SetStreamingState(bool running, bool pending, bool transitioning)
			{
				bool showProgress = false;
				bool showStatusPanel = false;

				if (pending)
				{
					buttonStreamingToggle.ImageRegular = GameCapture.Properties.Resources.btn_streaming_pending_active;
					buttonStreamingToggle.ImagePushed = GameCapture.Properties.Resources.btn_streaming_pending_active;
					buttonStreamingToggle.ImageDisabled = GameCapture.Properties.Resources.btn_streaming_pending_active;
					
					Game.ToolTips.SetToolTip(buttonStreamingToggle, "");
					
					buttonStreamingToggle.LoadingIconEnabled = true;
				}
				else
				{
					if (running)
					{
						if (transitioning)
						{
							buttonStreamingToggle.ImageRegular = GameCapture.Properties.Resources.btn_streaming_starting_active;
							buttonStreamingToggle.ImagePushed = GameCapture.Properties.Resources.btn_streaming_starting_mousedown;
							buttonStreamingToggle.ImageDisabled = GameCapture.Properties.Resources.btn_streaming_starting_disabled;
							
							Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("SETTING_UP_STREAMING"));
							
							showProgress = true;
						}
						else
						{
							buttonStreamingToggle.ImageRegular = GameCapture.Properties.Resources.btn_streaming_stop_active;
							buttonStreamingToggle.ImagePushed = GameCapture.Properties.Resources.btn_streaming_stop_mousedown;
							buttonStreamingToggle.ImageDisabled = GameCapture.Properties.Resources.btn_streaming_stop_disabled;
							
							Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("STOP_STREAMING"));
							
							Game.UiManager.VideoWindowCapture.RecordingAndOnAirIndicator.OnAir = true;
						}
						Game.UiManager.SidebarCapture.ShowOnAirIcon = !transitioning;
						
						if (!transitioning)
							showStatusPanel = panelStreamingStatus.Visible;
					}
					else
					{
						buttonStreamingToggle.ImageRegular = GameCapture.Properties.Resources.btn_streaming_start_active;
						buttonStreamingToggle.ImagePushed = GameCapture.Properties.Resources.btn_streaming_start_mousedown;
						buttonStreamingToggle.ImageDisabled = GameCapture.Properties.Resources.btn_streaming_start_disabled;
						
						Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("START_STREAMING"));
						
						Game.UiManager.SidebarCapture.ShowOnAirIcon = false;
						Game.UiManager.VideoWindowCapture.RecordingAndOnAirIndicator.OnAir = false;
					}
					buttonStreamingToggle.LoadingIconEnabled = false;
				}
				
				advancedFlowLayoutPanel1.Visible = showProgress || showStatusPanel;
				progressBarStreaming.Visible = showProgress;
				panelStreamingStatus.Visible = showStatusPanel;
				
				if (backgroundWorkerStreamingTransition != null)
				{
					if (transitioning != backgroundWorkerStreamingTransition.IsBusy)
					{
						if (transitioning)
							backgroundWorkerStreamingTransition.RunWorkerAsync();
						else
							backgroundWorkerStreamingTransition.CancelAsync();
					}
				}
				
				if (timerStreamingStatistics == null)
				{
					return;
				}
				
				bool streamingActive = running && !pending && !transitioning;
				
				if (timerStreamingStatistics.Enabled != streamingActive)
				{
					timerStreamingStatistics.Stop();
					
					if (streamingActive)
					{
						maxConcurrentViewers = -1;
						concurrentViewersSum = 0;
						concurrentViewersSamples = 0;
						timerStreamingStatistics.Interval = 1;
						timerStreamingStatistics.Start();
					}
				}
				
				if (!streamingActive)
					panelStreamingStatus.Visible = false;
			}
			
			private void UpdateStreamingFrameRates(bool encoder, VideoCapture_StreamingFrameRate frameRate)
			{
				if (encoder)
					streamingFrameRates.encoderFrameRate = frameRate;
				else
					streamingFrameRates.streamingFrameRate = frameRate;

				TimeSpan badStateDelay = new TimeSpan(0, 0, 0, 0, 5000);
				TimeSpan goodStateDelay = new TimeSpan(0, 0, 0, 0, 2000);
				
				StreamingWarning warning = GetCurrentStreamingWarningType();

				if (warning != StreamingWarning.None)
				{
					streamingFrameRates.lastGoodState = DateTime.MinValue;
					
					if (streamingFrameRates.lastBadState == DateTime.MinValue)
					{
						streamingFrameRates.lastBadState = DateTime.Now;
						return;
					}
					
					if (streamingFrameRates.warning != warning && (streamingFrameRates.warning == StreamingWarning.EncoderBadPerformance || streamingFrameRates.warning == StreamingWarning.EncoderCriticalPerformance || streamingFrameRates.warning == StreamingWarning.StreamingLowBandwidth || streamingFrameRates.warning == StreamingWarning.StreamingCriticalBandwidth))
					{
						streamingFrameRates.warning = warning;
						streamingFrameRates.lastBadState = DateTime.MinValue;
						return;
					}
					
					if (DateTime.Now - streamingFrameRates.lastBadState < badStateDelay)
					{
						return;
					}
				}
				else
				{
					streamingFrameRates.lastBadState = DateTime.MinValue;
					
					if (streamingFrameRates.lastGoodState == DateTime.MinValue)
					{
						streamingFrameRates.lastGoodState = DateTime.Now;
						return;
					}

					if (DateTime.Now - streamingFrameRates.lastGoodState < goodStateDelay)
					{
						return;
					}
				}
				
				streamingFrameRates.warning = warning;
				
				bool isFullFrameRate = false;
				
				VideoCapture_VidEncProfile profile = Game.UiManager.SidebarCapture.GetStreamingProfile(Game.Settings.StreamingBitrateKbps, out isFullFrameRate);
				
				string streamingFrameRate = GetStreamingFrameRate(profile, isFullFrameRate);

				if (warning != StreamingWarning.None)
				{
					string text = "";

					switch (warning)
					{
						case StreamingWarning.EncoderBadPerformance:
							text = String.Format(Loc.GetString("STREAMING_WARNING_ENCODER_BAD"), streamingFrameRate);
							break;
						case StreamingWarning.EncoderCriticalPerformance:
							text = String.Format(Loc.GetString("STREAMING_WARNING_ENCODER_VERY_BAD"), streamingFrameRate);
							break;
						case StreamingWarning.StreamingLowBandwidth:
							text = Loc.GetString("STREAMING_WARNING_STREAMING_LOW_BANDWIDTH");
							break;
						case StreamingWarning.StreamingCriticalBandwidth:
							text = Loc.GetString("STREAMING_WARNING_STREAMING_CRITICAL_BANDWIDTH");
							break;
					}

					if (labelStreamingProblem.Text != text)
						labelStreamingProblem.Text = text;

					if (warning == StreamingWarning.EncoderCriticalPerformance || warning == StreamingWarning.StreamingCriticalBandwidth)
					{
						if (!streamingWarningLedRed)
						{
							buttonStreamingWarningLed.ImageChecked = global::GameCapture.Properties.Resources.led_red_on;
							buttonStreamingWarningLed.ImageRegular = global::GameCapture.Properties.Resources.led_red_off;
							streamingWarningLedRed = true;
						}
					}
					else if (warning == StreamingWarning.EncoderBadPerformance || warning == StreamingWarning.StreamingLowBandwidth)
					{
						if (streamingWarningLedRed)
						{
							buttonStreamingWarningLed.ImageChecked = global::GameCapture.Properties.Resources.led_orange_on;
							buttonStreamingWarningLed.ImageRegular = global::GameCapture.Properties.Resources.led_orange_off;
							streamingWarningLedRed = false;
						}
					}
					
					if (!flowLayoutPanelStreamingWarning.Visible)
					{
						Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, String.Format("STREAMING_FRAMERATE_WARNING: Text: {0}", text));
						Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, String.Format("STREAMING_FRAMERATE_WARNING: Encoder: {0}/{1} Streaming: {2}/{3}", streamingFrameRates.encoderFrameRate.actualFrameRate, streamingFrameRates.encoderFrameRate.expectedFrameRate, streamingFrameRates.streamingFrameRate.actualFrameRate, streamingFrameRates.streamingFrameRate.expectedFrameRate));

						buttonStreamingWarningLed.EnableBlend = false;
						buttonStreamingWarningLed.Checked = false;
						buttonStreamingWarningLed.EnableBlend = true;
						
						timerPulsingLed.Interval = 100;
						timerPulsingLed.Enabled = true;
						
						flowLayoutPanelStreamingWarning.Visible = true;
					}
				}
				else
				{
					if (flowLayoutPanelStreamingWarning.Visible)
					{
						Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "STREAMING_FRAMERATE_WARNING: Everything OK");
						
						timerPulsingLed.Enabled = false;
						flowLayoutPanelStreamingWarning.Visible = false;
					}
				}
			}
		}
	}
}
