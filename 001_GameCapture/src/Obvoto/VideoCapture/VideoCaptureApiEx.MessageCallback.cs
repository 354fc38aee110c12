/*
 * Converts each message that the native capture library sends to this callback into a managed
 * value and hands it to the callback property for that message. For many messages, data points to
 * an unmanaged struct: it is copied with Marshal.PtrToStructure and its marshaled subfields are
 * released with Marshal.DestroyStructure before the subscriber runs. For others, data itself
 * carries an integer, boolean, status code or handle, and size > 0 only signals that a value is
 * present. List payloads are walked element by element with pointer arithmetic. Some player
 * messages are passed unchanged to Player.MessageCallback, and snapshot messages also depend on
 * counters of pending requests. The whole dispatch runs inside one try/catch, so a failure while
 * handling one message is logged and does not stop later messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Win32;

using Type = System.Type;

namespace Obvoto.VideoCapture
{
    /// <summary>
    /// Container for messages received from VideoCaptureApi->MessageCallback()
    /// </summary>
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Callback function passed to VideoCaptureApi_Create
        /// </summary>
        /// <param name="message">Message identifier</param>
        /// <param name="data">Pointer to the structure that contains the message payload</param>
        /// <param name="size">Size in bytes of the data-buffer pointed at by data</param>
        /// <param name="context">Unused by C#</param>
        /// <remarks>Note that any pointers passed as 'data' must be freed after the message is processed in this function.
        /// If there was a problem processing the message, the exception is written to the event log.</remarks>
        private void MessageCallback(VideoCapture_Message message, IntPtr data, int size, IntPtr context)
        {
            // Every case runs inside this block, including the subscriber callbacks themselves. An
            // exception thrown by a subscriber is therefore caught below together with marshaling
            // errors, and the method returns normally to the native code that called it.
            try
            {
                // A message value with no case here, or one of the values grouped with
                // DeviceDelayChanged further down, leaves the switch without any work, and data is
                // not read or released for it.
                switch (message)
                {
                    // Pattern shared by most struct payloads: trace the message, then read data
                    // only when size is positive. A size of 0 means there is no payload, and no
                    // callback is raised either.
                    case VideoCapture_Message.CommonExceptionDetected:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            // PtrToStructure builds a managed copy of the unmanaged struct,
                            // turning marshaled fields such as strings into managed objects. The
                            // copy is independent of the unmanaged memory, which is why it can be
                            // released on the next line before the callback runs.
                            VideoCapture_ExceptionInfo ex = (VideoCapture_ExceptionInfo)Marshal.PtrToStructure(data, typeof(VideoCapture_ExceptionInfo));
                            // DestroyStructure frees the unmanaged subfields that the marshaler
                            // allocated for this struct, but not the block at data itself. It has
                            // to run after the copy; swapping the two lines would read fields that
                            // were already freed.
                            Marshal.DestroyStructure(data, typeof(VideoCapture_ExceptionInfo));
                            // The payload is read and released before the null-conditional invoke,
                            // so the native memory is handled the same way whether or not anyone
                            // subscribed.
                            ExceptionCallback?.Invoke(ex);
                        }
                        break;

                    // DeviceAdded and DeviceRemoved carry the same device-info struct. Only the
                    // event that receives it differs, so a change to that struct's layout affects
                    // both cases.
                    case VideoCapture_Message.DeviceAdded:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_DeviceInfoData deviceInfo = (VideoCapture_DeviceInfoData)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceInfoData));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceInfoData));
                            OnDeviceAdded?.Invoke(deviceInfo);
                        }
                        break;

                    case VideoCapture_Message.DeviceRemoved:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_DeviceInfoData deviceInfo = (VideoCapture_DeviceInfoData)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceInfoData));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceInfoData));
                            OnDeviceRemoved?.Invoke(deviceInfo);
                        }
                        break;

                    // DeviceInitialized and DeviceReleased both deliver a
                    // VideoCapture_DeviceResponse and are handled identically apart from the
                    // callback.
                    case VideoCapture_Message.DeviceInitialized:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_DeviceResponse deviceInitialized = (VideoCapture_DeviceResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceResponse));
                            DeviceInitializedCallback?.Invoke(deviceInitialized);
                        }
                        break;

                    case VideoCapture_Message.DeviceReleased:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_DeviceResponse deviceReleased = (VideoCapture_DeviceResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceResponse));
                            DeviceReleasedCallback?.Invoke(deviceReleased);
                        }
                        break;

                    // These messages carry a simple success-style payload and go through the
                    // shared OnBoolMessage helper together with their callback, which keeps the
                    // payload handling for all of them in one place.
                    case VideoCapture_Message.DeviceReadEDID                 :
                        OnBoolMessage(message, data, size, DeviceReadEDIDCallback);
                        break;
                    case VideoCapture_Message.DeviceWriteEDID                :
                        OnBoolMessage(message, data, size, DeviceWriteEDIDCallback);
                        break;
                    case VideoCapture_Message.DeviceSetLatchPhase            :
                        OnBoolMessage(message, data, size, DeviceSetLatchPhaseCallback);
                        break;
                    case VideoCapture_Message.DeviceSetColorRange            :
                        OnBoolMessage(message, data, size, DeviceSetColorRangeCallback);
                        break;
                    case VideoCapture_Message.DeviceNewerFirmwareAvailable   :
                        OnBoolMessage(message, data, size, DeviceNewerFirmwareAvailableCallback);
                        break;
                    case VideoCapture_Message.DeviceWriteFirmware            :
                        OnBoolMessage(message, data, size, DeviceWriteFirmwareCallback);
                        break;
                    case VideoCapture_Message.DeviceSetUsbPipeMode           :
                        OnBoolMessage(message, data, size, DeviceSetUsbPipeModeCallback);
                        break;
                    case VideoCapture_Message.DeviceEnableInterlacedVideo    :
                        OnBoolMessage(message, data, size, DeviceEnableInterlacedVideoCallback);
                        break;
                        
                    // The subscriber is checked before any marshaling. With no subscriber the
                    // payload is neither read nor released. With a subscriber, it always receives
                    // a list, and that list is empty when size is 0.
                    case VideoCapture_Message.DeviceGetStatistics:
                        if (DeviceGetStatisticsCallback != null)
                        {
                            // The list exists before the size test, so the callback below gets an
                            // empty list rather than null when no payload arrives.
                            List<VideoCapture_StatisticsValue> stats = new List<VideoCapture_StatisticsValue>();
                            if (size > 0)
                            {
                                // The header struct is read but kept undestroyed until after the
                                // element loop, because its values pointer is still needed to
                                // locate the elements.
                                VideoCapture_Statistics statistics = (VideoCapture_Statistics)Marshal.PtrToStructure(data, typeof(VideoCapture_Statistics));

                                // A zero values pointer skips the element walk and yields an empty
                                // list. The header is still destroyed afterwards.
                                if (statistics.values != IntPtr.Zero)
                                {
                                    // The stride is taken from the managed layout of
                                    // VideoCapture_StatisticsValue. It must equal the native
                                    // element size, or every element after the first would be read
                                    // from the wrong offset.
                                    int elemSize = Marshal.SizeOf(typeof(VideoCapture_StatisticsValue));
                                    // A count of 0, or a negative count, leaves the loop body
                                    // unexecuted and the list empty.
                                    for (int i = 0; i < statistics.count; ++i)
                                    {
                                        // A2PtrPlusIndex
                                        IntPtr elementPtr = new IntPtr(statistics.values.ToInt64() + (i * elemSize));
                                        // Element i starts at values + i * elemSize. For example,
                                        // with a 24-byte element, element 2 starts 48 bytes past
                                        // the base pointer.
                                        VideoCapture_StatisticsValue elem = (VideoCapture_StatisticsValue)Marshal.PtrToStructure(elementPtr, typeof(VideoCapture_StatisticsValue));
                                        stats.Add(elem);
                                        // Each element is copied into the list first and only then
                                        // has its own marshaled subfields released, so the managed
                                        // copy does not depend on the freed memory.
                                        Marshal.DestroyStructure(elementPtr, typeof(VideoCapture_StatisticsValue));
                                    }
                                }
                                // The header is released last, after all elements, because it owns
                                // the pointer the loop walked.
                                Marshal.DestroyStructure(data, typeof(VideoCapture_Statistics));
                            }
                            // Called directly rather than through ?.Invoke, because the null check
                            // above already guarantees a subscriber.
                            DeviceGetStatisticsCallback(stats);
                        }
                        break;

                    // The dropped-frame statistics struct is copied, released and forwarded only
                    // when a payload is present.
                    case VideoCapture_Message.DeviceDroppedFramesInfo:
                        if (size > 0)
                        {
                            VideoCapture_DroppedFramesInfo info = (VideoCapture_DroppedFramesInfo)Marshal.PtrToStructure(data, typeof(VideoCapture_DroppedFramesInfo));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_DroppedFramesInfo));
                            DroppedFramesInfoCallback?.Invoke(info);
                        }
                        break;

                    // The preview-start response is read into a managed struct and released before
                    // the subscriber sees it.
                    case VideoCapture_Message.PreviewStarted:
                        if (size > 0)
                        {
                            VideoCapture_PreviewStartedResponse previewStartedResponse = (VideoCapture_PreviewStartedResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PreviewStartedResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PreviewStartedResponse));
                            PreviewStartedCallback?.Invoke(previewStartedResponse);
                        }
                        break;
                    // PreviewStopped and the preview toggles below reuse the OnBoolMessage path
                    // with the default final argument.
                    case VideoCapture_Message.PreviewStopped                 :
                        OnBoolMessage(message, data, size, PreviewStoppedCallback);
                        break;
                    case VideoCapture_Message.PreviewEnableDecoding          :
                        OnBoolMessage(message, data, size, PreviewEnableDecodingCallback);
                        break;
                    case VideoCapture_Message.PreviewVideoWindowSet          :
                        OnBoolMessage(message, data, size, PreviewVideoWindowSetCallback);
                        break;
                    // The window-updated and window-redrawn messages pass an explicit false as the
                    // last OnBoolMessage argument, unlike the neighbouring preview messages. What
                    // that flag changes is decided inside OnBoolMessage.
                    case VideoCapture_Message.PreviewVideoWindowUpdated      :
                        OnBoolMessage(message, data, size, PreviewVideoWindowUpdatedCallback, false);
                        break;
                    case VideoCapture_Message.PreviewVideoWindowRedrawn      :
                        OnBoolMessage(message, data, size, PreviewVideoWindowRedrawnCallback, false);
                        break;
                    case VideoCapture_Message.PreviewDisplayModeChanged      :
                        OnBoolMessage(message, data, size, PreviewDisplayModeChangedCallback);
                        break;
                    case VideoCapture_Message.PreviewMuteSound:
                        OnBoolMessage(message, data, size, PreviewMuteSoundCallback);
                        break;
                    // A snapshot message always ends in a callback. It receives a Bitmap only when
                    // a request was pending, a payload was flagged and the handle is non-zero; in
                    // every other case it receives null.
                    case VideoCapture_Message.PreviewGetSnapshot:
                        Bitmap image = null;
                        // A snapshot is only built while the pending-request counter is positive.
                        // For example, with two requests outstanding the counter drops to 1 here.
                        // With a counter of 0 the handle is ignored and the subscriber gets null.
                        if (RequestedPreviewSnapshotsCount > 0)
                        {
                            --RequestedPreviewSnapshotsCount;

                            // Note - a valid snapshot (as HBITMAP) is returned.
                            TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                            if (size > 0)
                            {
                                // For this message data is the bitmap handle itself and not a
                                // pointer to a struct, so it is neither copied with PtrToStructure
                                // nor passed to DestroyStructure.
                                IntPtr hBitmapSnapshot = data; // HBITMAP is obtained from the IntPtr param.
                                if (IntPtr.Zero != hBitmapSnapshot)
                                {
                                    // Image.FromHbitmap creates a GDI+ Bitmap from the handle, and
                                    // the result is the object passed to the subscriber.
                                    image = Image.FromHbitmap(hBitmapSnapshot);
                                    
                                    // A null result is only logged at error level. The null image
                                    // still reaches the callback below.
                                    if (image == null)
                                    { // In the past (occassionaly, not consistently), the snapshot has not been created on the first attempt
                                      // For example, when starting a game capture, scrolling the image or taking a screenshot of the Player
                                        TraceLine(TraceLevel.Error, "[GAME-36291] VideoCapture_Message.PreviewGetSnapshot returned an invalid image!");
                                    }
                                    // Do not attempt to delete the 'hBitmapSnapshot'! Get an exception!
                                }
                            }
                        }
                        // Reached on every path through this case, so a subscriber must accept a
                        // null image.
                        PreviewGetSnapshotCallback?.Invoke(image);
                        break;

                    case VideoCapture_Message.PreviewStartResizing           :
                        OnBoolMessage(message, data, size, PreviewStartResizingCallback);
                        break;
                    case VideoCapture_Message.PreviewStopResizing            :
                        OnBoolMessage(message, data, size, PreviewStopResizingCallback);
                        break;
                    // The native SIZE payload is converted to System.Drawing.Size by copying cx to
                    // Width and cy to Height; for example, cx 16 and cy 9 give Size(16, 9).
                    case VideoCapture_Message.PreviewAspectRatioChanged      :
                        if (size > 0)
                        {
                             SIZE aspectSize = (SIZE)Marshal.PtrToStructure(data, typeof(SIZE));
                             Size size1 = new Size(aspectSize.cx, aspectSize.cy);
                             // The unmanaged SIZE is released only after its two fields have been
                             // copied into the managed Size.
                             Marshal.DestroyStructure(data, typeof(SIZE));
                             PreviewAspectRatioChangedCallback?.Invoke(size1);
                        }
                        break;
                    case VideoCapture_Message.PreviewSetCropping             :
                        OnBoolMessage(message, data, size, PreviewSetCroppingCallback);
                        break;
                    // The per-thumbnail response is copied and released, and the separate
                    // all-thumbnails message below goes through OnBoolMessage.
                    case VideoCapture_Message.PreviewOverlayThumbnailCreated :
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_PreviewOvThumbnailResponse previewOverlayThumbnailCreatedResponse = (VideoCapture_PreviewOvThumbnailResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PreviewOvThumbnailResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PreviewOvThumbnailResponse));
                            PreviewOverlayThumbnailCreatedCallback?.Invoke(previewOverlayThumbnailCreatedResponse);
                        }
                        break;
                    case VideoCapture_Message.PreviewAllOverlayThumbnailsCreated            :
                        OnBoolMessage(message, data, size, PreviewAllOverlayThumbnailsCreatedCallback);
                        break;
                    // The full-frame-rate message follows the same success-flag path as the other
                    // preview toggles.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_ENABLE_FULL_FRAME_RATE:
                        OnBoolMessage(message, data, size, PreviewEnableFullFrameRateCallback);
                        break;
                    // TimeshiftStart and TimeshiftStop use the default final argument, while
                    // TimeshiftSetDelayMsec passes false.
                    case VideoCapture_Message.TimeshiftStart                 :
                        OnBoolMessage(message, data, size, TimeshiftStartCallback);
                        break;
                    case VideoCapture_Message.TimeshiftSetDelayMsec          :
                        OnBoolMessage(message, data, size, TimeshiftSetDelayMsecCallback, false);
                        break;
                    case VideoCapture_Message.TimeshiftStop                  :
                        OnBoolMessage(message, data, size, TimeshiftStopCallback);
                        break;

                    // These four messages are recognized and deliberately produce no callback.
                    // Their payload is left untouched.
                    case VideoCapture_Message.DeviceDelayChanged             :
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_SHOW_OVERLAYS:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_SELECT_AUDIO_TRACKS:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_UPDATED:
                        break;

                    // Capture start delivers a playback-state struct, which is copied, released
                    // and forwarded only when size is positive.
                    case VideoCapture_Message.CaptureStarted:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_PLAYBACK_STATE state = (VIDEO_CAPTURE_PLAYBACK_STATE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                            CaptureStartedCallback?.Invoke(state);
                        }
                        break;

                    // Capture stop carries no struct; the boolean is encoded directly in data.
                    case VideoCapture_Message.CaptureStopped:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            // The pointer value is read as an int, and Convert.ToBoolean maps 0 to
                            // false and any other value to true, so 0 becomes false and 1 or 5
                            // become true. On a 64-bit process, a pointer value outside the int
                            // range makes the cast throw OverflowException, which the outer
                            // handler logs.
                            bool captureStoppedProperly= Convert.ToBoolean((int)data);
                            CaptureStoppedCallback?.Invoke(captureStoppedProperly);
                        }
                        break;

                    // CaptureRecordingStateCallback is shared with StreamingCaptureState. The
                    // second argument tells the two sources apart: false here for recording, true
                    // in the streaming case.
                    case VideoCapture_Message.CaptureState:
                        if (size > 0)
                        {
                            VideoCapture_RecordingState status = (VideoCapture_RecordingState)Marshal.PtrToStructure(data, typeof(VideoCapture_RecordingState));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_RecordingState));
                            CaptureRecordingStateCallback?.Invoke(status, false);
                        }
                        break;
                        
                    // Same direct-value encoding as CaptureStopped: a non-zero data value means
                    // true.
                    case VideoCapture_Message.CaptureSettingsSet     :
                        if (size > 0)
                        {
                            bool captureSettingsSet = Convert.ToBoolean((int)data);
                            CaptureSettingsSetCallback?.Invoke(captureSettingsSet);
                        }
                        break;
                    // The output format response is read the same way as VideoGetInputFormat but
                    // reported to a different callback.
                    case VideoCapture_Message.CaptureGetOutputFormat          :
                        if (size > 0)
                        {
                            VideoCapture_VideoFormatResponse captureOutputFormat = (VideoCapture_VideoFormatResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoFormatResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoFormatResponse));
                            OutputFormatCallback?.Invoke(captureOutputFormat);
                        }
                        break;
                    // The format-change notification carries no payload, so data and size are not
                    // examined.
                    case VideoCapture_Message.CaptureOutputFormatChanged             :
                        OutputFormatChangedCallback?.Invoke();
                        break;

                    // The video input response is traced, copied and released before the
                    // subscriber is called.
                    case VideoCapture_Message.VideoInputSet          :
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_VideoInputResponse videoInputResponse = (VideoCapture_VideoInputResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoInputResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoInputResponse));
                            VideoInputSetCallback?.Invoke(videoInputResponse);
                        }
                        break;
                    // The signal state travels as the value of data itself.
                    case VideoCapture_Message.VideoSignalState       :
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            // The integer is cast straight to the enum. C# accepts any int in such
                            // a cast, so a value that is not a named member is passed on
                            // unchanged.
                            VideoCapture_VideoSignalState state = (VideoCapture_VideoSignalState)(int)data;
                            SignalStateCallback?.Invoke(state);
                        }
                        break;
                        
                    // Brightness, contrast, saturation and hue all return a
                    // VideoCapture_VideoSetResponse. They are handled identically, and only the
                    // target callback differs.
                    case VideoCapture_Message.VideoBrightnessSet     :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoBrightness = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VideoBrightnessSetCallback?.Invoke(videoBrightness);
                        }
                        break;
                    case VideoCapture_Message.VideoContrastSet       :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoContrast = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VideoContrastSetCallback?.Invoke(videoContrast);
                        }
                        break;
                    case VideoCapture_Message.VideoSaturationSet     :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoSaturation = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VideoSaturationSetCallback?.Invoke(videoSaturation);
                        }
                        break;
                    case VideoCapture_Message.VideoHueSet            :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoHue = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VideoHueSetCallback?.Invoke(videoHue);
                        }
                        break;

                    // The input format uses the same response struct as CaptureGetOutputFormat.
                    case VideoCapture_Message.VideoGetInputFormat:
                        if (size > 0)
                        {
                            VideoCapture_VideoFormatResponse videoGetInputFormat = (VideoCapture_VideoFormatResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoFormatResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoFormatResponse));
                            VideoInputFormatCallback?.Invoke(videoGetInputFormat);
                        }
                        break;

                    // The input format change notice has no payload; subscribers presumably
                    // request the new format with a separate call.
                    case VideoCapture_Message.VideoInputFormatChanged:
                        VideoInputFormatChangedCallback?.Invoke();
                        break;

                    // The audio mode acknowledgement goes through OnBoolMessage with an explicit
                    // false as the last argument.
                    case VideoCapture_Message.AudioModeSet:
                        OnBoolMessage(message, data, size, AudioModeSetCallback, false);
                        break;
                        

                    // The analog and digital gain acknowledgements share
                    // VideoCapture_AudioGainResponse and are handled identically apart from the
                    // callback.
                    case VideoCapture_Message.AudioAnalogGainSet:
                        if (size > 0)
                        {
                            VideoCapture_AudioGainResponse audioAnalogGainSetResponse = (VideoCapture_AudioGainResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AudioGainResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_AudioGainResponse));
                            AudioAnalogGainSetCallback?.Invoke(audioAnalogGainSetResponse);
                        }
                        break;
                        
                    // The audio level struct is copied and released on every such message when a
                    // payload is present. The dubbing level message reuses the same struct type.
                    case VideoCapture_Message.AudioLevel:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_AUDIO_LEVEL level = (VIDEO_CAPTURE_AUDIO_LEVEL)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                            AudioLevelCallback?.Invoke(level);
                        }
                        break;

                    case VideoCapture_Message.AudioDigitalGainSet:
                        if (size > 0)
                        {
                            VideoCapture_AudioGainResponse audioDigitalGainSetResponse = (VideoCapture_AudioGainResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AudioGainResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_AudioGainResponse));
                            AudioDigitalGainSetCallback?.Invoke(audioDigitalGainSetResponse);
                        }
                        break;
                    
                    // Dubbing start and stop both return VIDEO_CAPTURE_DUBBING_RESPONSE and are
                    // told apart only by the callback that receives it.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_DUBBING_RESPONSE dubResponse = (VIDEO_CAPTURE_DUBBING_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                            DubbingStartCallback?.Invoke(dubResponse);
                        }
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_DUBBING_RESPONSE dubResponse = (VIDEO_CAPTURE_DUBBING_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                            DubbingStopCallback?.Invoke(dubResponse);
                        }
                        break;

                    // The dubbing input level reuses VIDEO_CAPTURE_AUDIO_LEVEL, so any layout
                    // change to that struct affects this case and AudioLevel together.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_AUDIO_LEVEL dubAudioLevel = (VIDEO_CAPTURE_AUDIO_LEVEL)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                            DubbingAudioLevelCallback?.Invoke(dubAudioLevel);
                        }
                        break;

                    // The dubbing device add and remove notifications carry no payload and simply
                    // raise their callbacks.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_ADDED:
                        VIDEO_CAPTURE_DUBBING_DEVICE_ADDED_Callback?.Invoke();
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_REMOVED:
                        VIDEO_CAPTURE_DUBBING_DEVICE_REMOVED_Callback?.Invoke();
                        break;

                    // The device enumeration follows the same shape as DeviceGetStatistics:
                    // nothing happens without a subscriber, the subscriber always gets a list, and
                    // the list is empty when size is 0 or the item pointer is zero.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES:
                        if (VIDEO_CAPTURE_DUBBING_GET_DEVICES_Callback != null)
                        {
                            List<VIDEO_CAPTURE_AUDIO_ENDPOINT> availableDubbingDevices = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>();
                            if (size > 0)
                            {
                                VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY DubbingDevicesArray = (VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY));

                                if (DubbingDevicesArray.pcItems != IntPtr.Zero)
                                {
                                    // The trace records the reported count before the walk and
                                    // then one line per device name, which lets the log show how
                                    // many entries the native side claimed versus what was read.
                                    TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message + " ["+DubbingDevicesArray.NumItems+" device(s)]:");
                                    int elemSize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                                    for (int i = 0; i < DubbingDevicesArray.NumItems; ++i)
                                    {
                                        // A2PtrPlusIndex
                                        IntPtr elementPtr = new IntPtr(DubbingDevicesArray.pcItems.ToInt64() + (i * elemSize));
                                        VIDEO_CAPTURE_AUDIO_ENDPOINT elem = (VIDEO_CAPTURE_AUDIO_ENDPOINT)Marshal.PtrToStructure(elementPtr, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                                        TraceLine(TraceLevel.Info, "  - "+elem.InputName);
                                        availableDubbingDevices.Add(elem);
                                        Marshal.DestroyStructure(elementPtr, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                                    }
                                }
                                // The array header is destroyed after the loop because the loop
                                // needed its pcItems pointer.
                                Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY));
                            }
                            VIDEO_CAPTURE_DUBBING_GET_DEVICES_Callback(availableDubbingDevices);
                        }
                        break;

                    // StreamingStart reports an HTTP status code in the value of data rather than
                    // through a struct.
                    case VideoCapture_Message.StreamingStart:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            if (StreamingStartCallback != null)
                            {                                   
                                // InternalServerError is the fallback used when the value cannot
                                // be read as an int.
                                HttpStatusCode code = HttpStatusCode.InternalServerError;
                                try
                                {
                                    // The enum cast itself never fails; only the IntPtr to int
                                    // conversion can throw, with OverflowException on a 64-bit
                                    // value out of range. The empty catch keeps the fallback in
                                    // that case. For example, a data value of 200 gives
                                    // HttpStatusCode.OK and 404 gives NotFound.
                                    code = (HttpStatusCode)(int)data;
                                }
                                catch 
                                {
                                }
                                // The subscriber is called on both paths, with the decoded code or
                                // the fallback.
                                StreamingStartCallback(code);
                            }                                
                        }
                        break;

                    // Same direct-value boolean encoding as CaptureStopped: non-zero data means
                    // true.
                    case VideoCapture_Message.StreamingStop:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            bool captureStoppedProperly = Convert.ToBoolean((int)data);
                            StreamingStopCallback?.Invoke(captureStoppedProperly);
                        }
                        break;

                    // The streaming error struct is copied and released before being forwarded.
                    case VideoCapture_Message.StreamingError:
                        if (size > 0)
                        {
                            VideoCapture_StreamingError error = (VideoCapture_StreamingError)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingError));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingError));
                            StreamingErrorCallback?.Invoke(error);
                        }
                        break;

                    // The first-data notification has no payload and just raises its callback.
                    case VideoCapture_Message.StreamingFirstDataSent:
                        StreamingFirstDataSentCallback?.Invoke();
                        break;

                    // This passes true as the second argument so the shared recording-state
                    // callback knows the state came from streaming.
                    case VideoCapture_Message.StreamingCaptureState:
                        if (size > 0)
                        {
                            VideoCapture_RecordingState status = (VideoCapture_RecordingState)Marshal.PtrToStructure(data, typeof(VideoCapture_RecordingState));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_RecordingState));
                            CaptureRecordingStateCallback?.Invoke(status, true);
                        }
                        break;

                    case VideoCapture_Message.StreamingPreviewLiveStream:
                        OnBoolMessage(message, data, size, StreamingPreviewLiveStreamCallback);
                        break;

                    // Encoder and decoder lists share one code path. Only the callback that
                    // finally receives the list depends on which message arrived.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS:
                        // Each flag is true only for its own message and only when that message's
                        // callback is set. For example, an encoder message with no encoder
                        // subscriber makes both flags false, since the decoder flag already fails
                        // on the message test.
                        bool receivedMessageEncoders = (message == VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS) && (VIDEO_CAPTURE_STREAMING_GET_AVAILABLE_ENCODERS_Callback != null);
                        bool receivedMessageDecoders = (message == VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS) && (VIDEO_CAPTURE_STREAMING_GET_AVAILABLE_DECODERS_Callback != null);
                        // With neither flag set, the codec payload is neither read nor released.
                        if ((receivedMessageEncoders || receivedMessageDecoders)) {
                            List<ES_VIDEO_CODEC_DESCRIPTION> codecsArray = new List<ES_VIDEO_CODEC_DESCRIPTION>();
                            if (size > 0) {
                                // The codec list header holds a codecs pointer and a count. It
                                // stays undestroyed until after the element walk.
                                VideoCapture_CodecList codecList = (VideoCapture_CodecList)Marshal.PtrToStructure(data, typeof(VideoCapture_CodecList));

                                if (codecList.codecs != IntPtr.Zero) {
                                    TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message + " [" + codecList.count + " codec(s)]:");
                                    int elemSize = Marshal.SizeOf(typeof(ES_VIDEO_CODEC_DESCRIPTION));
                                    for (int i = 0; i < codecList.count; ++i)
                                    {
                                        // A2PtrPlusIndex
                                        IntPtr elementPtr = new IntPtr(codecList.codecs.ToInt64() + (i * elemSize));
                                        ES_VIDEO_CODEC_DESCRIPTION codecDescription = (ES_VIDEO_CODEC_DESCRIPTION)Marshal.PtrToStructure(elementPtr, typeof(ES_VIDEO_CODEC_DESCRIPTION));
                                        codecsArray.Add(codecDescription);
                                        Marshal.DestroyStructure(elementPtr, typeof(ES_VIDEO_CODEC_DESCRIPTION));
                                    }
                                }
                                Marshal.DestroyStructure(data, typeof(VideoCapture_CodecList));
                            }
                            // The else branch runs only for the decoder message, because at least
                            // one flag is true inside this block and the two messages are
                            // distinct.
                            if (receivedMessageEncoders)
                                VIDEO_CAPTURE_STREAMING_GET_AVAILABLE_ENCODERS_Callback(codecsArray);
                            else
                                VIDEO_CAPTURE_STREAMING_GET_AVAILABLE_DECODERS_Callback(codecsArray);
                        }
                        break;

                    // The encoder and decoder change notifications carry no payload.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_ENCODERS_CHANGED:
                        VIDEO_CAPTURE_STREAMING_ENCODERS_CHANGED_Callback?.Invoke();
                        break;
                    
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_DECODERS_CHANGED:
                        VIDEO_CAPTURE_STREAMING_DECODERS_CHANGED_Callback?.Invoke();
                        break;

                    // The sent and encoded frame-rate messages share
                    // VideoCapture_StreamingFrameRate and differ only in their callback.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT:
                        if (size > 0)
                        {
                            VideoCapture_StreamingFrameRate frameRateData = (VideoCapture_StreamingFrameRate)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingFrameRate));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingFrameRate));
                            VIDEO_CAPTURE_STREAMING_FRAME_RATE_DATA_SENT_Callback?.Invoke(frameRateData);
                        }
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_ENCODED:
                        if (size > 0)
                        {
                            VideoCapture_StreamingFrameRate frameRateData = (VideoCapture_StreamingFrameRate)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingFrameRate));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingFrameRate));
                            VIDEO_CAPTURE_STREAMING_FRAME_RATE_DATA_ENCODED_Callback?.Invoke(frameRateData);
                        }
                        break;

                    // The webcam enumeration mirrors the dubbing device case: there must be a
                    // subscriber, the list is empty when size is 0 or pcItems is zero, and each
                    // device name is traced.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES:
                        if (WebcamGetWebcamDevicesCallback != null)
                        {
                            List<VIDEO_CAPTURE_WEBCAM> availableWebcamDevicesList = new List<VIDEO_CAPTURE_WEBCAM>();
                            if (size > 0)
                            {
                                VIDEO_CAPTURE_WEBCAM_ARRAY webcamDevicesArray = (VIDEO_CAPTURE_WEBCAM_ARRAY)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_WEBCAM_ARRAY));

                                if (webcamDevicesArray.pcItems != IntPtr.Zero)
                                {
                                    TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message + " [" + webcamDevicesArray.NumItems + " device(s)]:");
                                    int elemSize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_WEBCAM));
                                    for (int i = 0; i < webcamDevicesArray.NumItems; ++i)
                                    {
                                        // A2PtrPlusIndex
                                        IntPtr elementPtr = new IntPtr(webcamDevicesArray.pcItems.ToInt64() + (i * elemSize));
                                        VIDEO_CAPTURE_WEBCAM elem = (VIDEO_CAPTURE_WEBCAM)Marshal.PtrToStructure(elementPtr, typeof(VIDEO_CAPTURE_WEBCAM));
                                        TraceLine(TraceLevel.Info, "  - " + elem.DeviceName);
                                        availableWebcamDevicesList.Add(elem);
                                        Marshal.DestroyStructure(elementPtr, typeof(VIDEO_CAPTURE_WEBCAM));
                                    }
                                }
                                // The array header is released last because the walk depended on
                                // its pcItems pointer.
                                Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_WEBCAM_ARRAY));
                            }
                            WebcamGetWebcamDevicesCallback(availableWebcamDevicesList);
                        }
                        break;

                    // Webcam start and webcam format change both deliver
                    // VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE, the same struct used when a browser
                    // overlay starts.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_START:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE format = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            WebcamStartedCallback?.Invoke(format);
                        }
                        break;
                    // The webcam acknowledgements below go through OnBoolMessage. The
                    // window-updated and window-redrawn variants pass an explicit false as the
                    // last argument.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP:
                        OnBoolMessage(message, data, size, WebcamStoppedCallback);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED :
                        OnBoolMessage(message, data, size,
                          VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED_Callback, false);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN :
                        OnBoolMessage(message, data, size,
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN_Callback, false);
                        break;
                    // The webcam added message has no payload, while webcam removed is routed
                    // through OnBoolMessage.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED :
                        VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED_Callback?.Invoke();
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED   :
                        OnBoolMessage(message, data, size,
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED_Callback);
                        break;
                    // The webcam picture adjustments reuse VideoCapture_VideoSetResponse, the same
                    // struct as the capture-device brightness, contrast, saturation and hue
                    // messages.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoResponse = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET_Callback?.Invoke(videoResponse);
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoResponse = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET_Callback?.Invoke(videoResponse);
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoResponse = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET_Callback?.Invoke(videoResponse);
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET           :
                        if (size > 0)
                        {
                            VideoCapture_VideoSetResponse videoResponse = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET_Callback?.Invoke(videoResponse);
                        }
                        break;

                    // The settings dialog and track enable acknowledgements share the
                    // OnBoolMessage path with its default last argument.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED :
                        OnBoolMessage(message, data, size,
                            VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED_Callback);
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED :
                        OnBoolMessage(message, data, size,
                            WebcamTrackEnabled);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED :
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE format = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            WebcamFormatChangedCallback?.Invoke(format);
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED :
                        OnBoolMessage(message, data, size, WebcamLiveEnabledCallback);
                        break;
                    // The new-frame notification carries no payload and just signals the
                    // subscriber.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_NEW_PREVIEW_FRAME :
                        WebcamNewPreviewFrameCallback?.Invoke();
                        break;

                    // The browser overlay start response is copied and released like the webcam
                    // start response.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED:
                        if (size > 0)
                        {
                            VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                            BrowserOverlayStartedCallback?.Invoke(response);
                        }
                        break;
                    // The remaining browser overlay messages go to OnBrowserResponseMessage rather
                    // than OnBoolMessage. Several of them pass false as the final argument, while
                    // the stopped and live-preview messages use its default.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayStoppedCallback);
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayVideoWindowUpdatedCallback, false);
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayVideoWindowRedrawnCallback, false);
                        break;

                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlaySizeChangedCallback, false);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayRefreshedCallback, false);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayLiveEnabledCallback);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayReloadedCallback, false);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_NEW_PREVIEW_FRAME:
                        OnBrowserResponseMessage(message, data, size, BrowserOverlayNewPreviewFrameCallback, false);
                        break;

                    // Builds a managed wrapper holding the raw response plus two lists decoded
                    // from arrays that the response points to: GOP start positions and clips.
                    case VideoCapture_Message.PlayerOpened:
                        if (size > 0)
                        {
                            VideoCapture_PlayerOpenResponse playerOpenedResponse = (VideoCapture_PlayerOpenResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerOpenResponse));
                            // Both lists are created before any pointer test, so the subscriber
                            // gets empty lists rather than null when either array pointer is zero.
                            VideoCapture_PlayerOpenResponseManaged pormResponse = new VideoCapture_PlayerOpenResponseManaged();
                            pormResponse.data = playerOpenedResponse;
                            pormResponse.gopStartPositionsMs = new List<ulong>();
                            pormResponse.clipList = new List<VideoCapture_Clip>();
                            if (playerOpenedResponse.gopStartPositionsMs != IntPtr.Zero)
                            {
                                // The native count is widened to long for the comparison with the
                                // loop index.
                                for (int i = 0; i < (long)playerOpenedResponse.numGopStartPositions; i++)
                                {
                                    // Positions are packed 8-byte values, so position i is read at
                                    // byte offset i * 8; for example, index 3 is read at offset
                                    // 24. The cast to ulong keeps the bit pattern of the signed
                                    // value that was read.
                                    var gopPos = (ulong)Marshal.ReadInt64(playerOpenedResponse.gopStartPositionsMs, i * 8);
                                    pormResponse.gopStartPositionsMs.Add(gopPos);
                                }
                                if (playerOpenedResponse.numGopStartPositions != 0)
                                    Marshal.DestroyStructure(playerOpenedResponse.gopStartPositionsMs, typeof(UInt64));
                            }
                            // Clips form one contiguous array of VideoCapture_Clip, walked at a
                            // stride of the managed struct size.
                            if (playerOpenedResponse.clipList.clipList != IntPtr.Zero)
                            {
                                int elemSize = Marshal.SizeOf(typeof(VideoCapture_Clip));
                                for (int i = 0; i < playerOpenedResponse.clipList.count; ++i)
                                {
                                    // Clip i starts at clipList + i * elemSize, following the same
                                    // addressing as the other array walks in this method.
                                    IntPtr elementPtr = new IntPtr(playerOpenedResponse.clipList.clipList.ToInt64() + (i * elemSize));
                                    VideoCapture_Clip clip = (VideoCapture_Clip)Marshal.PtrToStructure(elementPtr, typeof(VideoCapture_Clip));
                                    pormResponse.clipList.Add(clip);
                                }
                                if (playerOpenedResponse.clipList.count>0)
                                    Marshal.DestroyStructure(playerOpenedResponse.clipList.clipList, typeof(VideoCapture_Clip));
                            }
                            // The outer response is released only after both nested arrays were
                            // read, because the loops used pointers taken from it.
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerOpenResponse));
                            PlayerOpenedCallback?.Invoke(pormResponse);
                        }
                        break;

                    // The player acknowledgements below go through OnBoolMessage, and every one of
                    // them passes false as the last argument.
                    case VideoCapture_Message.PlayerClosed           :
                        OnBoolMessage(message, data, size, PlayerClosedCallback, false);
                        break;

                    // The speed change is forwarded unchanged, with this instance, to
                    // Player.MessageCallback. No marshaling or releasing happens here, so the
                    // payload is handled there.
                    case VideoCapture_Message.PlayerSpeedChanged:
                        Player.MessageCallback(this, message, data, size); 
                        break;
                    case VideoCapture_Message.PlayerPositionSet      :
                        OnBoolMessage(message, data, size, PlayerPositionSetCallback, false);
                        break;
                    case VideoCapture_Message.PlayerVideoWindowSet   :
                        OnBoolMessage(message, data, size, PlayerVideoWindowSetCallback, false);
                        break;
                    case VideoCapture_Message.PlayerVideoWindowUpdated:
                        OnBoolMessage(message, data, size, PlayerVideoWindowUpdatedCallback, false);
                        break;
                    case VideoCapture_Message.PlayerVideoWindowRedrawn:
                        OnBoolMessage(message, data, size, PlayerVideoWindowRedrawnCallback, false);
                        break;
                    case VideoCapture_Message.PlayerDisplayModeChanged:
                        OnBoolMessage(message, data, size, PlayerDisplayModeChangedCallback, false);
                        break;
                    case VideoCapture_Message.PlayerEndOfFile: 
                        Player.MessageCallback(this, message, data, size); 
                        break;

                    // Mirrors PreviewGetSnapshot but counts against RequestedPlayerSnapshotsCount,
                    // so preview and player snapshot requests are tracked separately.
                    case VideoCapture_Message.PlayerGetSnapshot:
                        Bitmap imageSnap = null;
                        // For example, with one player snapshot pending the counter drops to 0,
                        // and a further PlayerGetSnapshot message gives the subscriber null.
                        if (RequestedPlayerSnapshotsCount > 0)
                        {
                            --RequestedPlayerSnapshotsCount;

                            // Note - a valid snapshot (as HBITMAP) is returned.
                            TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                            if (size > 0)
                            {
                                // Here too data is the bitmap handle itself and is not marshaled
                                // as a struct.
                                IntPtr hBitmapSnapshot = data; // HBITMAP is obtained from the IntPtr param.
                                if (IntPtr.Zero != hBitmapSnapshot)
                                {
                                    imageSnap = Image.FromHbitmap(hBitmapSnapshot);
                                    if (imageSnap == null)
                                    { // In the past (occassionaly, not consistently), the snapshot has not been created on the first attempt
                                      // For example, when starting a game capture, scrolling the image or taking a screenshot of the Player
                                        TraceLine(TraceLevel.Error, "[GAME-36291] VideoCapture_Message.PreviewGetSnapshot returned an invalid image!");
                                    }
                                    // Do not attempt to delete the 'hBitmapSnapshot'! Get an exception!
                                }
                            }
                        }
                        // Invoked on every path through this case, so the image can be null.
                        PlayerGetSnapshotCallback?.Invoke(imageSnap);
                        break;

                    // The mute response struct is copied and released before the subscriber is
                    // notified.
                    case VideoCapture_Message.PlayerMuteSound:
                        if (size > 0)
                        {
                            VideoCapture_PlayerMuteSoundResponse muted = (VideoCapture_PlayerMuteSoundResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerMuteSoundResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerMuteSoundResponse));
                            PlayerMuteSoundCallback?.Invoke(muted);
                        }
                        break;
                    // The same SIZE to Size conversion as PreviewAspectRatioChanged, reported to
                    // the player callback.
                    case VideoCapture_Message.PlayerAspectRatioChanged:
                        if (size > 0)
                        {
                            SIZE aspectSize = (SIZE)Marshal.PtrToStructure(data, typeof(SIZE));
                            Size size2 = new Size(aspectSize.cx, aspectSize.cy);
                            Marshal.DestroyStructure(data, typeof(SIZE));
                            PlayerAspectRatioChangedCallback?.Invoke(size2);
                        }
                        break;
                    // The thumbnail response is copied and released before forwarding.
                    case VideoCapture_Message.PlayerGetThumbnail       :
                        if (size > 0)
                        {
                            VideoCapture_PlayerGetThumbnailResponse playerThumbnailResponse = (VideoCapture_PlayerGetThumbnailResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerGetThumbnailResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerGetThumbnailResponse));
                            PlayerGetThumbnailCallback?.Invoke(playerThumbnailResponse);
                        }
                        break;

                    // These player messages are all forwarded unchanged to Player.MessageCallback,
                    // along with PlayerSpeedChanged and PlayerEndOfFile above.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST:
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE:
                        Player.MessageCallback(this, message, data, size);
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY:
                        if (size > 0)
                        {
                            // The export result is copied into a VideoCapture_PropertyItem and
                            // wrapped in the managed item type before being forwarded.
                            VideoCapture_PropertyItem exportResp = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                            VideoCapture_PropertyItemManaged pgLibraryPathItemManaged = new VideoCapture_PropertyItemManaged();
                            pgLibraryPathItemManaged.propertyItem = exportResp;
                            PlayerExportClipToLibraryCallback?.Invoke(pgLibraryPathItemManaged);
                        }
                        break;

                    // The value of data is passed to the subscriber as a raw IntPtr; it is not
                    // marshaled or released here, so reading it is up to the callback.
                    case VideoCapture_Message.MultiplexerStarted:
                        if (size > 0)
                        {
                            IntPtr SourcePath = data;
                            MultiplexerStartedCallback?.Invoke(SourcePath);
                        }
                        break;

                    case VideoCapture_Message.MultiplexerQueued:
                        if (size > 0)
                        {
                            // The raw pointer and a stop flag initialized to false go to the
                            // callback, which receives the flag by reference.
                            IntPtr oSourcePath = data; 
                            bool stop          = false;
                            MultiplexerQueuedCallback?.Invoke(oSourcePath, ref stop);
                        }
                        break;

                    // The progress struct is copied and released before the update is forwarded.
                    case VideoCapture_Message.MultiplexerProgressUpdate:
                        if (size > 0)
                        {
                            VideoCapture_MuxProgressResponse oProgressUpdate = (VideoCapture_MuxProgressResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_MuxProgressResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_MuxProgressResponse));
                            MultiplexerProgressUpdateCallback?.Invoke(oProgressUpdate);
                        }
                        break;

                    // Each stopped case sits in its own braces because all sections of a C# switch
                    // share one scope, so declaring pcSourcePath in several sections would
                    // otherwise conflict. These cases do not test size, so the callback runs even
                    // when size is 0.
                    case VideoCapture_Message.MultiplexerStoppedSuccess:
                        {
                           IntPtr pcSourcePath = data;
                           MultiplexerStoppedSuccessCallback?.Invoke(pcSourcePath);
                           break;
                        }
                    case VideoCapture_Message.MultiplexerStoppedAbort:
                        {
                           IntPtr pcSourcePath = data;
                           MultiplexerStoppedAbortCallback?.Invoke(pcSourcePath);
                           break;
                        }
                    case VideoCapture_Message.MultiplexerStoppedError:
                        {
                            IntPtr pcSourcePath =data;
                            MultiplexerStoppedErrorCallback?.Invoke(pcSourcePath);
                            break;
                        }
                    case VideoCapture_Message.MultiplexerStoppedErrorDiskSpace:
                        {
                            IntPtr pcSourcePath =data;
                            MultiplexerStoppedErrorDiskSpaceCallback?.Invoke(pcSourcePath);
                            break;
                        }
                    // Abort-all carries no payload.
                    case VideoCapture_Message.MultiplexerStoppedAbortAll:
                        MultiplexerStoppedAbortAllCallback?.Invoke();
                        break;

                    // The directory-path acknowledgement uses OnBoolMessage with its default last
                    // argument.
                    case VideoCapture_Message.LibrarySetDirectoryPath:
                        OnBoolMessage(message, data, size, SetDirectoryPathCallback);
                        break;
                    // The string list struct is copied, released, and then turned into a
                    // collection by ToCollection for the subscriber.
                    case VideoCapture_Message.LibraryGetGroupByMenuPropertyIds:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_StringList groupByMenuList = (VideoCapture_StringList)Marshal.PtrToStructure(data, typeof(VideoCapture_StringList));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_StringList));
                            GroupByPropertyItemIdCallback?.Invoke(groupByMenuList.ToCollection());

                        }
                        break;

                    // Group names arrive in the same VideoCapture_StringList shape as the group-by
                    // menu ids and are converted the same way.
                    case VideoCapture_Message.LibraryGetGroups:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_StringList groups = (VideoCapture_StringList)Marshal.PtrToStructure(data, typeof(VideoCapture_StringList));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_StringList));
                            GetGroupsCallback?.Invoke(groups.ToCollection());
                        }
                        break;

                    // The filtered item response is copied and released, and its ToList result is
                    // what the subscriber receives.
                    case VideoCapture_Message.LibraryGetFilteredItems:
                        if (size > 0)
                        {
                            VideoCapture_PropertyItemListResponse filteredItemListResponse = (VideoCapture_PropertyItemListResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItemListResponse));
                            Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItemListResponse));
                            GetFilteredItemsCallback?.Invoke(filteredItemListResponse.ToList());                            
                        }
                        break;

                    // Direct-value boolean: a non-zero data value means the item was stored.
                    case VideoCapture_Message.LibrarySetPropertyItem:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            bool addedPropertyItem = Convert.ToBoolean((int)data);
                            SetPropertyItemCallback?.Invoke(addedPropertyItem);
                        }
                        break;

                    // Builds a managed property item. Unlike the contiguous arrays above,
                    // shareItems is an array of pointers, each slot IntPtr.Size wide, and each
                    // slot points to its own VideoCapture_ShareItem.
                    case VideoCapture_Message.LibraryGetPropertyItem:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_PropertyItem propertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                            VideoCapture_PropertyItemManaged gpiPropertyItemManaged = new VideoCapture_PropertyItemManaged();
                            gpiPropertyItemManaged.propertyItem = propertyItem;
                            gpiPropertyItemManaged.shareItemList = new List<VideoCapture_ShareItem>();

                            for (int i = 0; i < propertyItem.shareItemsCount; i++)
                            {
                                // Slot i is read at shareItems + IntPtr.Size * i; in a 64-bit
                                // process, slot 2 is read at byte offset 16. The pointer found
                                // there is then dereferenced as a share item.
                                IntPtr shareItemPtr = Marshal.ReadIntPtr(new IntPtr(propertyItem.shareItems.ToInt64() + IntPtr.Size * i));
                                VideoCapture_ShareItem shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(shareItemPtr, typeof(VideoCapture_ShareItem));
                                gpiPropertyItemManaged.shareItemList.Add(shareItem);
                            }
                            // Release is a second pass that runs only after every share item has
                            // been copied, so no copy reads memory that was already freed. The
                            // outer struct is released after its items.
                            if (propertyItem.shareItemsCount > 0)
                            {
                                for (int i = 0; i < propertyItem.shareItemsCount; i++)
                                    Marshal.DestroyStructure(Marshal.ReadIntPtr(new IntPtr(propertyItem.shareItems.ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                                Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItem));
                            }
                            GetPropertyItemCallback?.Invoke(gpiPropertyItemManaged);
                        }
                        break;

                    // Same two-pass read and release of pointer-array share items as
                    // LibraryGetPropertyItem, delivered to the add callback instead.
                    case VideoCapture_Message.LibraryAddPropertyItem:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            VideoCapture_PropertyItem propertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                            VideoCapture_PropertyItemManaged apiPropertyItemManaged = new VideoCapture_PropertyItemManaged();
                            apiPropertyItemManaged.propertyItem = propertyItem;
                            apiPropertyItemManaged.shareItemList = new List<VideoCapture_ShareItem>();

                            // Share item i is found by reading the pointer in slot i of shareItems
                            // and marshaling the struct it points to.
                            for (int i = 0; i < propertyItem.shareItemsCount; i++)
                            {
                                IntPtr shareItemPtr = Marshal.ReadIntPtr(new IntPtr(propertyItem.shareItems.ToInt64() + IntPtr.Size * i));
                                VideoCapture_ShareItem shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(shareItemPtr, typeof(VideoCapture_ShareItem));
                                apiPropertyItemManaged.shareItemList.Add(shareItem);
                            }
                            if (propertyItem.shareItemsCount > 0)
                            {
                                for (int i = 0; i < propertyItem.shareItemsCount; i++)
                                    Marshal.DestroyStructure(Marshal.ReadIntPtr(new IntPtr(propertyItem.shareItems.ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                                Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItem));
                            }
                            AddPropertyItemCallback?.Invoke(apiPropertyItemManaged);
                        }
                        break;

                    // Direct-value boolean: a non-zero data value means the item was removed.
                    case VideoCapture_Message.LibraryRemovePropertyItem:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            bool removedPropertyItem = Convert.ToBoolean((int)data);
                            RemovePropertyItemCallback?.Invoke(removedPropertyItem);
                        }
                        break;

                    // Direct-value boolean: a non-zero data value means the share item was
                    // updated.
                    case VideoCapture_Message.LibraryUpdateShareItem:
                        TraceLine(TraceLevel.Info, "VideoCaptureApiEx.MessageCallback(): " + message);
                        if (size > 0)
                        {
                            bool updatedShareItem = Convert.ToBoolean((int)data);
                            UpdateShareItemCallback?.Invoke(updatedShareItem);
                        }
                        break;

                    // The response carries a property key and a string list, which reach the
                    // subscriber as two separate arguments after ToCollection converts the list.
                    case VideoCapture_Message.LibraryGetAutoCompletionString:
                        VideoCapture_AutoCompletionResponse autoCompletionResponse = (VideoCapture_AutoCompletionResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AutoCompletionResponse));
                        Marshal.DestroyStructure(data, typeof(VideoCapture_AutoCompletionResponse));
                        AutoCompletionStringCallback?.Invoke(autoCompletionResponse.propertyKey, autoCompletionResponse.stringList.ToCollection());
                        break;

                    // The scene id is the integer value of data itself. On a 64-bit process, a
                    // value outside the int range throws in the cast, and the outer handler logs
                    // it.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SELECT_SCENE:
                        if (size > 0)
                        {
                            int sceneId = (int)data;
                            EGCaptureLiteSelectSceneCallback?.Invoke(sceneId);
                        }
                        break;

                    // These EGCaptureLite commands carry no payload and only raise their
                    // callbacks.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_RECORDING:
                        EGCaptureLiteStartRecordingCallback?.Invoke();
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_RECORDING:
                        EGCaptureLiteStopRecordingCallback?.Invoke();
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_SCREENSHOT:
                        EGCaptureLiteSaveScreenshotCallback?.Invoke();
                        break;
                    // The value of data is read as an int and passed on as durationS.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_FLASHBACK_BUFFER:
                        if (size > 0)
                        {
                            int durationS = (int)data;
                            EGCaptureLiteSaveFlashbackBufferCallback?.Invoke(durationS);
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_STREAMING:
                        EGCaptureLiteStartStreamingCallback?.Invoke();
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_STREAMING:
                        EGCaptureLiteStopStreamingCallback?.Invoke();
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_ACTIVATE_COMMENTARY:
                        EGCaptureLiteActivateCommentaryCallback?.Invoke();
                        break;
                    // The explicit null check before the direct call has the same effect as the
                    // ?.Invoke form used elsewhere.
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_DEACTIVATE_COMMENTARY:
                        if (EGCaptureLiteDeactivateCommentaryCallback != null) {
                            EGCaptureLiteDeactivateCommentaryCallback();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // The exception is logged under the label MessageCallback() and not rethrown, so
                // the native caller sees a normal return and the next message is dispatched as
                // usual.
                Common.WriteExceptionToEventLog("MessageCallback()", ex);
            }
        }
    }
}
