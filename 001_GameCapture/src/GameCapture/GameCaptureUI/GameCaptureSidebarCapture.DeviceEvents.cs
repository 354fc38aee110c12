/*
 * Connects the sidebar to the capture device through the video capture API. InitApi_Device
 * subscribes handlers for device, format, signal, statistics, dropped-frame and preview events,
 * and ReleaseApi_Device removes the same set. InitControls_Device registers a power-mode listener
 * and a one-second statistics timer, which ReleaseControls_Device tears down. Many handlers move
 * their work to the UI thread with BeginInvoke. Some store the input or output format, or compute
 * the smoothed frame rate, on the thread that raised the event before asking the UI to refresh.
 * The stored formats, signal state and frame rate feed the public read-only properties and
 * UpdateDeviceInfo, and _AllowDeviceChange gates device switching on the capture and streaming
 * state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using BaseClasses.UI;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using GameCapture.Controls.WPF;
using Microsoft.Win32;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        #region Public Properties

        /// <summary>
        /// Short label of the last input format delivered by a successful VideoGetInputFormat
        /// response, such as "1080p". It is an empty string until a format with a positive height
        /// arrives.
        /// </summary>
        public string InputFormat
        {
            get
            {
                return GetFormatString_Short(_inputFormat);
            }
        }

        /// <summary>
        /// Short label of the last output format stored by Api_CaptureGetOutputFormat, built the
        /// same way as InputFormat.
        /// </summary>
        public string OutputFormatString
        {
            get
            {
                return GetFormatString_Short(_outputFormat);
            }
        }

        /// <summary>
        /// Raw output format struct as last stored. A failed response leaves the previous value in
        /// place.
        /// </summary>
        public VideoCapture_Format OutputFormat
        {
            get
            {
                return _outputFormat;
            }
        }

        /// <summary>
        /// Frame rate taken directly from the last stored output format, with no rounding or
        /// validation.
        /// </summary>
        public double OutputFormatFrameRate
        {
            get
            {
                return _outputFormat.frameRate;
            }
        }

        /// <summary>
        /// Frame rate taken directly from the last stored input format. It reflects whatever the
        /// most recent successful response carried.
        /// </summary>
        public double InputFormatFrameRate
        {
            get
            {
                return _inputFormat.frameRate;
            }
        }

        /// <summary>
        /// Interlacing flag of the last stored input format. The same flag picks the "i" or "p"
        /// suffix in InputFormat.
        /// </summary>
        public bool IsInputFormatInterlaced
        {
            get
            {
                return _inputFormat.isInterlaced;
            }
        }





        /// <summary>
        /// Builds height plus scan type. For example, height 1080 with isInterlaced true gives
        /// "1080i", and height 720 progressive gives "720p". A height of zero or less yields an
        /// empty string, so an unset format shows nothing.
        /// </summary>
        private string GetFormatString_Short(VideoCapture_Format format)
        {
            string outString = "";

            if (format.videoHeight > 0)
            {
                outString = format.videoHeight.ToString();
                outString += format.isInterlaced ? "i" : "p";
            }

            return outString;
        }


        /// <summary>
        /// Last signal state from the API. It is assigned inside the UI-thread delegate in
        /// Api_VideoSignalState.
        /// </summary>
        public VideoCapture_VideoSignalState VideoSignalState
        {
            get
            {
                return _videoSignalState;
            }
        }
        
        #endregion


        #region Private Properties

        /// <summary>
        /// True only when none of the five capturing or streaming states is set and _p2p4kMode is
        /// false. The nested ifs act as a chain of ANDs, so any single active state blocks the
        /// change. UpdateControls_Device uses this to enable or disable the device combo box.
        /// </summary>
        private bool _AllowDeviceChange
        {
            get
            {
                if (!Game.CaptureStateManager.HasState(StateCapture.Capturing))
                    if (!Game.CaptureStateManager.HasState(StateCapture.Streaming))
                        if (!Game.CaptureStateManager.HasState(StateCapture.StreamingPending))
                            if (!Game.CaptureStateManager.HasState(StateCapture.StreamingRecording))
                                if (!Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning))
                                    if (!_p2p4kMode)
                                        return true;
                                    
                return false;
            }
        }

        #endregion


        #region Controls: Device

        /// <summary>
        /// Subscribes to power events, fills the device list, and prepares the statistics timer.
        /// The timer is created disabled, so its Tick handler only runs once other code sets
        /// Enabled.
        /// </summary>
        private void InitControls_Device()
        {
            // SystemEvents is static and keeps a reference to this instance until
            // ReleaseControls_Device removes the handler.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            
            UpdateDeviceSelection();

            timerStatisticsOverlay = new System.Windows.Forms.Timer();
            timerStatisticsOverlay.Tick += new EventHandler(timerStatisticsOverlay_Tick);
            timerStatisticsOverlay.Enabled = false;
            // The 1000 ms interval gives one statistics overlay tick per second once enabled.
            timerStatisticsOverlay.Interval = 1000;

            Game.ToolTips.SetToolTip(buttonDeviceSettings, Loc.GetString("Device Picture Settings"));

            Game.ToolTips.SetToolTip(advancedButtonLowFps, Loc.GetString("Dropped Frames Warning"));
        }

        /// <summary>
        /// Disables the timer before unhooking and disposing it, so no further Tick fires during
        /// teardown. Nulling the field makes a second call skip the block.
        /// </summary>
        private void ReleaseControls_Device()
        {
            if (timerStatisticsOverlay != null)
            {
                timerStatisticsOverlay.Enabled = false;
                // Removing with a freshly created delegate works because delegate equality
                // compares the target and method, not the instance.
                timerStatisticsOverlay.Tick -= new EventHandler(timerStatisticsOverlay_Tick);
                timerStatisticsOverlay.Dispose();
                timerStatisticsOverlay = null;
            }
            
            SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
        }

        #endregion


        #region API: Device

        /// <summary>
        /// VideoSignalState, PreviewStarted and PreviewStopped each get two handlers. A multicast
        /// delegate calls them in subscription order, so the Device_ handler runs before
        /// Api_VideoSignalState for signal changes, but after the Api_ handlers for preview events.
        /// </summary>
        private void InitApi_Device()
        {
            Game.VideoCaptureApi.DeviceAdded += new VideoCaptureApiEx.DeviceInfoData_Delegate(Api_DeviceAdded);
            Game.VideoCaptureApi.DeviceRemoved += new VideoCaptureApiEx.DeviceInfoData_Delegate(Api_DeviceRemoved);

            Game.VideoCaptureApi.DeviceInitialized += new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceInitialized);
            Game.VideoCaptureApi.DeviceReleased += new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceReleased);

            Game.VideoCaptureApi.DeviceGetStatistics += new VideoCaptureApiEx.GetStatistics_Delegate(Api_DeviceGetStatistics);
            Game.VideoCaptureApi.DeviceDroppedFramesInfo += new VideoCaptureApiEx.DroppedFramesInfo_Delegate(Api_DeviceDroppedFramesInfo);

            Game.VideoCaptureApi.VideoSignalState += new VideoCaptureApiEx.VideoSignalState_Delegate(Device_SignalChanged);
            Game.VideoCaptureApi.VideoSignalState += new VideoCaptureApiEx.VideoSignalState_Delegate(Api_VideoSignalState);
            Game.VideoCaptureApi.VideoGetInputFormat += new VideoCaptureApiEx.VideoFormatResponse_Delegate(Api_VideoGetInputFormat);
            Game.VideoCaptureApi.VideoInputFormatChanged += new MethodInvoker(Api_VideoInputFormatChanged);

            Game.VideoCaptureApi.CaptureGetOutputFormat += new VideoCaptureApiEx.VideoFormatResponse_Delegate(Api_CaptureGetOutputFormat);

            Game.VideoCaptureApi.PreviewStarted += new VideoCaptureApiEx.VideoPreviewStartedResponse_Delegate(Api_PreviewStarted);
            Game.VideoCaptureApi.PreviewStopped += new BoolDelegate(Api_PreviewStopped);
            Game.VideoCaptureApi.PreviewStarted += new VideoCaptureApiEx.VideoPreviewStartedResponse_Delegate(Device_PreviewStarted);
            Game.VideoCaptureApi.PreviewStopped += new BoolDelegate(Device_PreviewStopped);

            Game.VideoCaptureApi.TimeshiftStart += new BoolDelegate(Api_TimeshiftStart);
            
            Game.VideoCaptureApi.PreviewGetSnapshot += new BitmapDelegate(Api_PreviewGetSnapshot);
            Game.VideoCaptureApi.PreviewAspectRatioChanged += new SizeDelegate(Api_PreviewAspectRatioChanged);
        }

        /// <summary>
        /// Mirrors InitApi_Device one for one. Any handler added there and not removed here would
        /// keep this instance referenced by the API and keep receiving events.
        /// </summary>
        private void ReleaseApi_Device()
        {
            Game.VideoCaptureApi.DeviceAdded -= new VideoCaptureApiEx.DeviceInfoData_Delegate(Api_DeviceAdded);
            Game.VideoCaptureApi.DeviceRemoved -= new VideoCaptureApiEx.DeviceInfoData_Delegate(Api_DeviceRemoved);
            
            Game.VideoCaptureApi.DeviceInitialized -= new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceInitialized);
            Game.VideoCaptureApi.DeviceReleased -= new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceReleased);

            Game.VideoCaptureApi.DeviceGetStatistics -= new VideoCaptureApiEx.GetStatistics_Delegate(Api_DeviceGetStatistics);
            Game.VideoCaptureApi.DeviceDroppedFramesInfo -= new VideoCaptureApiEx.DroppedFramesInfo_Delegate(Api_DeviceDroppedFramesInfo);

            Game.VideoCaptureApi.VideoSignalState -= new VideoCaptureApiEx.VideoSignalState_Delegate(Device_SignalChanged);
            Game.VideoCaptureApi.VideoSignalState -= new VideoCaptureApiEx.VideoSignalState_Delegate(Api_VideoSignalState);
            Game.VideoCaptureApi.VideoGetInputFormat -= new VideoCaptureApiEx.VideoFormatResponse_Delegate(Api_VideoGetInputFormat);
            Game.VideoCaptureApi.VideoInputFormatChanged -= new MethodInvoker(Api_VideoInputFormatChanged);

            Game.VideoCaptureApi.CaptureGetOutputFormat -= new VideoCaptureApiEx.VideoFormatResponse_Delegate(Api_CaptureGetOutputFormat);

            Game.VideoCaptureApi.PreviewStarted -= new VideoCaptureApiEx.VideoPreviewStartedResponse_Delegate(Api_PreviewStarted);
            Game.VideoCaptureApi.PreviewStopped -= new BoolDelegate(Api_PreviewStopped);
            Game.VideoCaptureApi.PreviewStarted -= new VideoCaptureApiEx.VideoPreviewStartedResponse_Delegate(Device_PreviewStarted);
            Game.VideoCaptureApi.PreviewStopped -= new BoolDelegate(Device_PreviewStopped);

            Game.VideoCaptureApi.TimeshiftStart -= new BoolDelegate(Api_TimeshiftStart);
            
            Game.VideoCaptureApi.PreviewGetSnapshot -= new BitmapDelegate(Api_PreviewGetSnapshot);
            Game.VideoCaptureApi.PreviewAspectRatioChanged -= new SizeDelegate(Api_PreviewAspectRatioChanged);
        }

        #endregion


        #region UI Events: Device

        /// <summary>
        /// Holding only Ctrl during a left click asks for settings reset to defaults. The equality
        /// test means Ctrl combined with Shift or Alt opens the settings without a reset.
        /// </summary>
        private void buttonDeviceSettings_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool resetToDefaults = ModifierKeys == Keys.Control;
                OpenDeviceSettings(resetToDefaults);
            }
        }

        /// <summary>
        /// Only one device-info popover may exist at a time. The field is shared with
        /// advancedButtonDeviceFormatInfo, so either button is ignored while the other's popover is
        /// open, until popoverDeviceInfo_PopoverClosed clears it.
        /// </summary>
        private void buttonDeviceInfo_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (buttonDeviceInfo == null) return;
            if (buttonDeviceInfo.Parent == null) return;
            if (_popoverDeviceInfo != null) return;
            
            PopoverDeviceInfo popoverDeviceInfo = new PopoverDeviceInfo();
            popoverDeviceInfo.Input  = _popoverDeviceInfoData.Input;
            popoverDeviceInfo.Output = _popoverDeviceInfoData.Output;
            popoverDeviceInfo.Audio  = _popoverDeviceInfoData.Audio;
            
            // Auto-hide and fullscreen are suspended while the popover is open. Both are restored
            // in the close callback.
            MainForm.AutoHideSidebar = false;
            _popoverDeviceInfo = new PopoverWindow(popoverDeviceInfo, popoverDeviceInfo_PopoverClosed);
            MainForm.AllowFullscreen = false;
            _popoverDeviceInfo.Show(buttonDeviceInfo);
        }

        /// <summary>
        /// Opens the same popover as buttonDeviceInfo, anchored to this button. It takes plain
        /// EventArgs, so there is no mouse-button check here.
        /// </summary>
        private void advancedButtonDeviceFormatInfo_Click(object sender, EventArgs e)
        {
            if (advancedButtonDeviceFormatInfo == null) return;
            if (advancedButtonDeviceFormatInfo.Parent == null) return;
            if (_popoverDeviceInfo != null) return;
            
            PopoverDeviceInfo popoverDeviceInfo = new PopoverDeviceInfo();
            popoverDeviceInfo.Input  = _popoverDeviceInfoData.Input;
            popoverDeviceInfo.Output = _popoverDeviceInfoData.Output;
            popoverDeviceInfo.Audio  = _popoverDeviceInfoData.Audio;
            
            MainForm.AutoHideSidebar = false;
            _popoverDeviceInfo = new PopoverWindow(popoverDeviceInfo, popoverDeviceInfo_PopoverClosed);
            MainForm.AllowFullscreen = false;
            _popoverDeviceInfo.Show(advancedButtonDeviceFormatInfo);
        }

        private void buttonDeviceHelp_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Game.OpenHelpUrl(HelpLinkType.DeviceHelp, Loc.GetLanguageCode());
        }

        /// <summary>
        /// Clearing the field lets the next click open a new popover. Both main-form flags are set
        /// back to true whatever they were before the popover opened.
        /// </summary>
        private void popoverDeviceInfo_PopoverClosed(object sender, System.EventArgs e)
        {
            _popoverDeviceInfo = null;
            MainForm.AllowFullscreen = true;
            MainForm.AutoHideSidebar = true;
        }
        
        /// <summary>
        /// Each combo item's ItemData holds the device index to select. Negative indices are
        /// ignored, so entries that do not map to a device never reach SelectDevice.
        /// </summary>
        private void comboBoxDeviceSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxDeviceSelection == null) return;
            if (comboBoxDeviceSelection.SelectedItem == null) return;

            AdvancedComboBoxItem item = (AdvancedComboBoxItem)comboBoxDeviceSelection.SelectedItem;
            int newIndex = (int)item.ItemData;
            if (newIndex < 0) return;
            
            SelectDevice(newIndex);
        }

        /// <summary>
        /// Shows at most one low-frame-rate warning at a time. It is anchored to
        /// advancedButtonLowFps and cleared by popoverDroppedFramesWarning_PopoverClosed.
        /// </summary>
        private void advancedButtonLowFps_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (advancedButtonLowFps == null) return;
            if (advancedButtonLowFps.Parent == null) return;
            if (_popoverLowFpsWarning != null) return;

            PopoverWarning popoverLowFpsWarning = new PopoverWarning(HelpLinkType.UsbLowFrameRate);
            popoverLowFpsWarning.Title = Loc.GetString("Low Frame Rate Detected");
            
            StringBuilder deviceName = new StringBuilder(256);
            // The name is written into the StringBuilder, limited by its capacity of 256
            // characters, for the device currently selected in settings.
            Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, deviceName, deviceName.Capacity);
            popoverLowFpsWarning.Text  = String.Format(Loc.GetString("Your {0} is encountering lost video frames."), deviceName.ToString());
            MainForm.AutoHideSidebar = false;
            _popoverLowFpsWarning = new PopoverWindow(popoverLowFpsWarning, popoverDroppedFramesWarning_PopoverClosed);
            MainForm.AllowFullscreen = false;
            _popoverLowFpsWarning.Show(advancedButtonLowFps);
        }

        /// <summary>
        /// Same cleanup pattern as the device-info popover: it frees the slot for a new warning and
        /// restores fullscreen and auto-hide.
        /// </summary>
        private void popoverDroppedFramesWarning_PopoverClosed(object sender, EventArgs e)
        {
            _popoverLowFpsWarning = null;
            MainForm.AllowFullscreen = true;
            MainForm.AutoHideSidebar = true;
        }
        
        #endregion


        #region API Events: Device

        /// <summary>
        /// Tooltips are refreshed before the device list, then the list is rebuilt with the newly
        /// added index passed in.
        /// </summary>
        private void Api_DeviceAdded(VideoCapture_DeviceInfoData deviceInfo)
        {            
            BeginInvoke((MethodInvoker)delegate() 
            {
                UpdateTooltips();
                UpdateDeviceSelection(deviceInfo.generic.deviceIndex); 
            }
            );
        }

        private void Api_DeviceRemoved(VideoCapture_DeviceInfoData deviceInfo)
        {
            // Device removal reuses the initialization notification path with a synthesized
            // successful response that carries the removed device's index.
            BeginInvoke((MethodInvoker)delegate() { InitializeDeviceNotification(new VideoCapture_DeviceResponse { success = true, deviceIndex = deviceInfo.generic.deviceIndex }); });
        }

        /// <summary>
        /// The whole response is handled on the UI thread. On success the power-mode flag is
        /// cleared, so a later suspend no longer releases the device.
        /// </summary>
        private void Api_DeviceInitialized(VideoCapture_DeviceResponse response)
        {            
            BeginInvoke((MethodInvoker)delegate()
            {
                if (response.success)
                {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "GameCaptureSidebarCapture Device: Selected Device:: " + response.deviceIndex);
                    _windows10PowerModeChanging = false;

                    // The nested BeginInvoke queues the picture reapply behind the current
                    // message. Because ReapplyPictureSettings sleeps on the calling thread, the UI
                    // thread is blocked for its 1000 ms delay when the queued call runs.
                    BeginInvoke((MethodInvoker)delegate() { ReapplyPictureSettings(1000);
                        SetIconTo9Bit(); });
                }
                else
                {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "GameCaptureSidebarCapture Device: Selected Device::Failed:: " + response.deviceIndex);
                }
            }
            );
        }

        /// <summary>
        /// Unlike the initialization handler, this one runs on the thread that raised the event.
        /// Both flags are reset there, and only the picture reapply and icon change are sent to the
        /// UI thread.
        /// </summary>
        private void Api_DeviceReleased(VideoCapture_DeviceResponse response)
        {            
            if (response.success)
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "GameCaptureSidebarCapture Device: Selected Device:: " + response.deviceIndex);
                _windows10PowerModeChanging = false;
                capture_device = false;

                BeginInvoke((MethodInvoker)delegate() { ReapplyPictureSettings(1000);
                    SetIconTo9Bit(); });
            }
            else
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "GameCaptureSidebarCapture Device: Selected Device::Failed:: " + response.deviceIndex);
            }
        }

        /// <summary>
        /// Statistics values are handed to the UI thread unchanged.
        /// </summary>
        private void Api_DeviceGetStatistics(List<VideoCapture_StatisticsValue> values)
        {            
            BeginInvoke((MethodInvoker)delegate() 
            {
                UpdateStatisticsAndDroppedFrames(values);
            }
            );
        }

        /// <summary>
        /// The trace and the dropped-frame UI update are marshalled to the UI thread. The averaging
        /// below runs on the raising thread and keeps the newest report at index 0 of a rolling
        /// list.
        /// </summary>
        private void Api_DeviceDroppedFramesInfo(VideoCapture_DroppedFramesInfo info)
        {
            BeginInvoke((MethodInvoker)delegate() 
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, String.Format("GameCaptureSidebarCapture Api_DeviceDroppedFramesInfo intervalMs: {0}, numFramesReceived: {1}, percentFramesDropped: {2}", info.intervalMs, info.numFramesReceived, info.percentFramesDropped));
                UpdateStatisticsAndDroppedFramesDroppedFrames(info);
            }
            );

            int averageFrameRate = -1;
            int nrSamples = 5;
            double percentFramesDroppedThreshold = 3;
            // Because the newest entry is inserted at the front, RemoveAt(5) drops the oldest of
            // six entries. The list never holds more than five after this point, and no average is
            // computed until five have arrived.
            _droppedFramesInfo.Insert(0, info);

            // keep only the most recent samples
            if (_droppedFramesInfo.Count < nrSamples) return;
            if (_droppedFramesInfo.Count > nrSamples) _droppedFramesInfo.RemoveAt(nrSamples);

            // Samples dropping at least 3 percent add frames*1000/intervalMs, using integer
            // division, to the running value. Lower-drop samples reduce the divisor, unless no
            // previous average exists, in which case the result becomes -1 and the loop stops.
            // Example: five samples at 5 percent dropped, each with 30 frames over 1000 ms, give
            // -1 + 150 = 149, and 149 / 5 = 29.
            foreach (VideoCapture_DroppedFramesInfo item in _droppedFramesInfo)
            {
                int framesReceived = item.numFramesReceived;
                if (item.percentFramesDropped < percentFramesDroppedThreshold)
                {
                    if (_averageFrameRate <= 0)
                    {
                        averageFrameRate = -1;
                        break;
                    }
                    nrSamples--;
                }
                else
                {
                    averageFrameRate += (framesReceived * 1000) / item.intervalMs;
                }
            }

            // If all five samples fall below the threshold, the divisor reaches zero and the
            // result is -1, which avoids a division by zero.
            if (nrSamples <= 0) averageFrameRate = -1;

            if (averageFrameRate > 0)
            {
                averageFrameRate /= nrSamples;

                // 1/4 averaging
                if (_averageFrameRate > 0) averageFrameRate = (_averageFrameRate * 3 + averageFrameRate) / 4;
            }

            // The UI is refreshed only when the smoothed value changes. The field itself is
            // written on the raising thread.
            if (averageFrameRate != _averageFrameRate)
            {
                _averageFrameRate = averageFrameRate;
                BeginInvoke((MethodInvoker)delegate() 
                {
                    UpdateDeviceInfo();
                }
                );
            }
        }

        /// <summary>
        /// The output format is stored on the raising thread before the UI refresh is queued. A
        /// failed response changes nothing and triggers no refresh.
        /// </summary>
        private void Api_CaptureGetOutputFormat(VideoCapture_VideoFormatResponse response)
        {
            if (response.success)
            {
                _outputFormat = response.format;
                BeginInvoke((MethodInvoker)delegate() 
                {
                    UpdateDeviceInfo();
                }
                );
            }
        }
        
        /// <summary>
        /// Unlike the format handlers, the signal state is assigned inside the UI-thread delegate,
        /// together with the refresh that reads it.
        /// </summary>
        private void Api_VideoSignalState(VideoCapture_VideoSignalState videoSignalState)
        {            
            BeginInvoke((MethodInvoker)delegate() 
            {
                _videoSignalState = videoSignalState;
                UpdateDeviceInfo();
            }
            );
        }
        
        /// <summary>
        /// Stores the input format that Api_VideoInputFormatChanged requested, then refreshes the
        /// device info on the UI thread.
        /// </summary>
        private void Api_VideoGetInputFormat(VideoCapture_VideoFormatResponse response)
        {
            if (response.success)
            {
                _inputFormat = response.format;
                BeginInvoke((MethodInvoker)delegate() 
                {
                    UpdateDeviceInfo();
                }
                );
            }
        }

        /// <summary>
        /// A format change first requests the new input format, whose reply arrives through
        /// Api_VideoGetInputFormat. It then reapplies the streaming bitrate from the track bar's
        /// current position on that control's UI thread.
        /// </summary>
        private void Api_VideoInputFormatChanged()
        {            
            Game.VideoCaptureApi.Video_GetInputFormat();

            trackBarStreamingBitrate.BeginInvoke((MethodInvoker)delegate()
            {
                SetStreamingBitrate(StreamingBitrateFromTrackBar(trackBarStreamingBitrate.Value), true);
            }
            );    
        }

        /// <summary>
        /// A successful start shows the preview icon for the current preview config. A failure
        /// falls back to the 9-bit icon.
        /// </summary>
        private void Api_PreviewStarted(VideoCapture_PreviewStartedResponse response)
        {            
            BeginInvoke((MethodInvoker)delegate()
            {
                if (response.success)
                {
                    SetIconToPreview(ConfigPreview.Current);
                }
                else
                {
                    SetIconTo9Bit();
                }
            }
            );
        }

        /// <summary>
        /// Sleeps inDelay milliseconds on the calling thread, then reads the saved picture settings
        /// for the current video input. It pushes brightness, contrast, saturation and hue to the
        /// device in that order.
        /// </summary>
        private static void ReapplyPictureSettings(int inDelay, bool inForceDivergentContrast = false)
        {
            System.Threading.Thread.Sleep(inDelay);
            int brightness = 0;
            int contrast = 0;
            int saturation = 0;
            int hue = 0;
            
            Game.Settings.Device_GetPictureSettings(Game.Settings.Device_VideoInput, out brightness, out contrast, out saturation, out hue);

            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "GameCaptureSidebarCapture.ReapplyPictureSettings  forceDivergentContrast:" + inForceDivergentContrast);
            
            Game.VideoCaptureApi.Video_SetBrightness(brightness);
            // With the force flag, contrast is scaled by 1.01 and truncated, so 200 becomes 202
            // while 50 stays 50. Without the flag, the saved value is sent unchanged.
            Game.VideoCaptureApi.Video_SetContrast((int)(contrast * ((inForceDivergentContrast ? 1.01 : 1.0))));
            Game.VideoCaptureApi.Video_SetSaturation(saturation);
            Game.VideoCaptureApi.Video_SetHue(hue);
            
            if(inForceDivergentContrast == false)
            {
                return;
            }

            // unfortunately sometimes the picture settings don't get applied immediately after
            // changing the input format
            // we can't think of any solution better than just resetting the picture settings here
            // for now to prevent the bug from appearing just after changing the display resolution
            Task work = new Task(() => { ReapplyPictureSettings(3000); }); //other thread
            // The follow-up pass runs as a separate task after 3000 ms, with the force flag at its
            // default of false. It therefore resends the unscaled values and does not start
            // another task.
            work.Start();
        }

        /// <summary>
        /// A successful stop removes the preview icon. A failure falls back to the 9-bit icon, as a
        /// failed start does.
        /// </summary>
        private void Api_PreviewStopped(bool success)
        {
            BeginInvoke((MethodInvoker)delegate()
            {
                if (success)
                {
                    ClearIconFromPreview();
                }
                else
                {
                    SetIconTo9Bit();
                }
            });
        }

        /// <summary>
        /// Monitoring settings are refreshed only when timeshift reports success. Failures are
        /// ignored here.
        /// </summary>
        private void Api_TimeshiftStart(bool success)
        {
            if (success)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    UpdateMonitoringSetting();
                }
                );
            }
        }

        private void Api_PreviewGetSnapshot(System.Drawing.Bitmap bitmap)
        {
            // Unlike most handlers here, the snapshot is saved directly on the thread that raised
            // the event.
            SaveSnapshot(bitmap);
        }

        /// <summary>
        /// Set only when the preview aspect ratio changes while the main form is maximized. This
        /// file never resets it to false.
        /// </summary>
        private bool _previewAspectRatioChanged = false;

        private void Api_PreviewAspectRatioChanged(System.Drawing.Size aspectRatio)
        {
            BeginInvoke((MethodInvoker)delegate()
            {
                if(Game.UiManager.MainForm.WindowState == FormWindowState.Maximized)
                {
                    _previewAspectRatioChanged = true;
                }
            });
        }
        #endregion
        
        #region Power Mode Changed: Device Remove

        /// <summary>
        /// Releases the device on suspend only while _windows10PowerModeChanging is set. Successful
        /// initialization or release clears that flag, which stops the release from repeating.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Using SystemEvents.PowerModeChanged instead of
            // Microsoft.Win32.SystemEvents.SessionSwitch
            // or     System.Windows.SystemEvents.PowerModeChanged
            // to get the PowerAction.Suspend immediatly,
            // even before the application is suspended.
            // Device.Remove fails if called from the App Suspend event handler

            if (e.Mode == PowerModes.Suspend)
            {
                if (_windows10PowerModeChanging)
                {
                    Game.VideoCaptureApi.Device_Release();
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "GameCaptureSidebarCapture Device: App Suspend, Device Release!");
                }
            }
        }

        #endregion
        
        #region Update UI: Device

        /// <summary>
        /// The settings button is enabled only once the DeviceInitialized state is set and the
        /// device type is not UnsupportedObvotoDevice. Blending is switched off around the Enabled
        /// change and restored afterwards. The device combo follows _AllowDeviceChange, and the
        /// device info text is refreshed last.
        /// </summary>
        private void UpdateControls_Device()
        {
            VideoCapture_DeviceType deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);

            bool toolbarEnable = true;
            if (!Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized))
                toolbarEnable = false;
            if (deviceType == VideoCapture_DeviceType.UnsupportedObvotoDevice)
                toolbarEnable = false;

            buttonDeviceSettings.EnableBlend = false;
            buttonDeviceSettings.Enabled = toolbarEnable;
            buttonDeviceSettings.EnableBlend = true;
            comboBoxDeviceSelection.Enabled = _AllowDeviceChange;

            UpdateDeviceInfo();
        }

        #endregion
    }
}
