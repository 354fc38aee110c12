/*
 * Wraps a native video capture library in a managed class. Most public methods pass their
 * arguments unchanged to the matching VideoCaptureNative function and return its result.
 * Initialize checks that the native version matches, starts the library with every feature flag,
 * and registers MessageCallback as its message handler. Release undoes this by unregistering the
 * handler before releasing the library. Seven public events keep their handler lists in private
 * fields and change them with a lock-free compare-and-swap loop instead of a lock. Many private
 * delegate fields, all null after construction, hold per-operation callbacks; two counters and two
 * Player instances make up the rest of the state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Extensions;
using Obvoto.BaseClasses.Win32;
using Obvoto.BaseClasses.DeviceAccess.HD.XPS;
using Microsoft.Win32;
using System.Windows.Forms;

using System.Text.RegularExpressions;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Uses custom accessors instead of a field-like event, so the handler list lives in
        /// apiLiteStopRecording and every change to it is published atomically without taking a
        /// lock.
        /// </summary>
        public event VoidDelegate APILiteStopRecording
        {
            add
            {
                // Takes a snapshot of the current list. The loop builds a new list from this
                // snapshot and stores it only if no other thread has replaced the field in the
                // meantime.
                VoidDelegate tmp = apiLiteStopRecording;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    // CompareExchange writes the combined list only when the field still holds
                    // tmp, and it always returns what the field held. If another thread subscribed
                    // after the read, the returned value differs from tmp2 and the loop repeats
                    // with that newer list, so neither handler is lost. Combining a null list with
                    // value yields value itself, so the first subscriber needs no special case.
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStopRecording, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                // Removal uses the same snapshot and retry rule as add, so a concurrent add or
                // remove on another thread is never overwritten.
                VoidDelegate tmp = apiLiteStopRecording;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    // Delegate.Remove drops the last occurrence of value from the list. If value
                    // was never subscribed, the list comes back unchanged and the exchange simply
                    // stores the same list again. Removing the only handler yields null, which
                    // leaves the event with no subscribers.
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStopRecording, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Uses the same lock-free add and remove pattern as APILiteStopRecording, backed by
        /// apiLiteSaveScreenshot.
        /// </summary>
        public event VoidDelegate APILiteSaveScreenshot
        {
            add
            {
                VoidDelegate tmp = apiLiteSaveScreenshot;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteSaveScreenshot, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                VoidDelegate tmp = apiLiteSaveScreenshot;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteSaveScreenshot, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Takes IntDelegate handlers rather than VoidDelegate. The accessors otherwise run the
        /// same compare-and-swap loop, here over apiLiteSaveFlashbackBuffer.
        /// </summary>
        public event IntDelegate APILiteSaveFlashbackBuffer
        {
            add
            {
                IntDelegate tmp = apiLiteSaveFlashbackBuffer;
                IntDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    // The cast is required because Delegate.Combine returns the base Delegate
                    // type, while the field and CompareExchange need IntDelegate.
                    tmp = Interlocked.CompareExchange<IntDelegate>(ref apiLiteSaveFlashbackBuffer, (IntDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                IntDelegate tmp = apiLiteSaveFlashbackBuffer;
                IntDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<IntDelegate>(ref apiLiteSaveFlashbackBuffer, (IntDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Backed by apiLiteStartStreaming with the same retrying add and remove.
        /// </summary>
        public event VoidDelegate APILiteStartStreaming
        {
            add
            {
                VoidDelegate tmp = apiLiteStartStreaming;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStartStreaming, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                VoidDelegate tmp = apiLiteStartStreaming;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStartStreaming, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Keeps its handlers in a field separate from APILiteStartStreaming, so subscribing to one
        /// event has no effect on the other.
        /// </summary>
        public event VoidDelegate APILiteStopStreaming
        {
            add
            {
                VoidDelegate tmp = apiLiteStopStreaming;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStopStreaming, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                VoidDelegate tmp = apiLiteStopStreaming;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteStopStreaming, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Follows the same compare-and-swap pattern over apiLiteActivateCommentary.
        /// </summary>
        public event VoidDelegate APILiteActivateCommentary
        {
            add
            {
                VoidDelegate tmp = apiLiteActivateCommentary;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteActivateCommentary, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                VoidDelegate tmp = apiLiteActivateCommentary;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteActivateCommentary, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }
        }


        /// <summary>
        /// Counterpart of APILiteActivateCommentary, with its own backing field
        /// apiLiteDeactivateCommentary and the same retrying accessors.
        /// </summary>
        public event VoidDelegate APILiteDeactivateCommentary
        {
            add
            {
                VoidDelegate tmp = apiLiteDeactivateCommentary;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteDeactivateCommentary, (VoidDelegate)Delegate.Combine(tmp2, value), tmp);
                }
                while (tmp != tmp2);
            }

            remove
            {
                VoidDelegate tmp = apiLiteDeactivateCommentary;
                VoidDelegate tmp2;
                do
                {
                    tmp2 = tmp;
                    tmp = Interlocked.CompareExchange<VoidDelegate>(ref apiLiteDeactivateCommentary, (VoidDelegate)Delegate.Remove(tmp2, value), tmp);
                }

                while (tmp != tmp2);
            }
        }

        /// <summary>
        /// Callback slots for individual operations follow. Each starts as null and the constructor
        /// assigns none of them. Invoking one while it is still null would throw
        /// NullReferenceException, so any call through these fields needs a null check.
        /// </summary>
        private ExceptionInfoData_Delegate exceptionInfoCallback = null;

        private DeviceInfoData_Delegate deviceInfoCallback = null;
        private DeviceInfoData_Delegate deviceInfoChangedCallback = null;

        private DeviceResponse_Delegate deviceInitCallback = null;
        private DeviceResponse_Delegate deviceReleaseCallback = null;

        private BoolDelegate readEdidCallback = null;
        private BoolDelegate writeEdidCallback = null;
        private BoolDelegate latchPhaseCallback = null;
        private BoolDelegate colorRangeCallback = null;
        private BoolDelegate newerFirmwareCallback = null;
        private BoolDelegate writeFirmwareCallback = null;
        private BoolDelegate systemRebootCallback = null;
        private BoolDelegate usbPipeModeCallback = null;

        /// <summary>
        /// Statistics and dropped-frame results use their own delegate types instead of
        /// BoolDelegate, because their handlers receive data rather than just a success flag.
        /// </summary>
        private GetStatistics_Delegate statisticsCallback = null;
        private DroppedFramesInfo_Delegate droppedFramesCallback = null;

        private VideoPreviewStartedResponse_Delegate previewStartedCallback = null;

        private BoolDelegate previewStoppedCallback = null;
        private BoolDelegate previewDecodingCallback = null;
        private BoolDelegate previewSetWindowCallback = null;

        private BoolDelegate previewUpdateWindowCallback = null;
        private BoolDelegate previewRedrawCallback = null;
        private BoolDelegate previewDisplayModeCallback = null;
        private BoolDelegate previewMuteCallback = null;
        private BitmapDelegate previewSnapshotCallback = null;

        private BoolDelegate audioRendererPropertiesCallback = null;
        private BoolDelegate videoRendererPropertiesCallback = null;
        private SizeDelegate previewSizeCallback = null;
        private BoolDelegate previewStateCallback = null;
        private VideoPreviewGetOVThumbnailResponse_Delegate overlayThumbnailCallback = null;

        private BoolDelegate recordingStartCallback = null;
        private BoolDelegate recordingStopCallback = null;
        private BoolDelegate recordingPauseCallback = null;
        private BoolDelegate recordingResumeCallback = null;
        private BoolDelegate recordingMarkerCallback = null;
        private PlayerStateResponse_Delegate playerStateCallback = null;
        private BoolDelegate flashbackCallback = null;

        private RecordingState_Delegate recordingStateCallback = null;
        private BoolDelegate recordingEnabledCallback = null;
        private VideoFormatResponse_Delegate recordingFormatCallback = null;

        /// <summary>
        /// Unlike its neighbours this slot is a MethodInvoker, a parameterless void delegate, so it
        /// carries no result data.
        /// </summary>
        private MethodInvoker recordingFinishedInvoker = null;

        private HttpStatusDelegate streamingHttpStatusCallback = null;
        private BoolDelegate streamingStartCallback = null;
        private StreamingError_Delegate streamingErrorCallback = null;
        private VoidDelegate streamingStopCallback = null;

        private StreamingFrameRate_Delegate streamingFrameRateCallback = null;
        private StreamingFrameRate_Delegate streamingTargetFrameRateCallback = null;
        private BoolDelegate streamingEnabledCallback = null;

        private GetCodecs_Delegate videoCodecsCallback = null;
        private VoidDelegate videoCodecsDoneCallback = null;
        private GetCodecs_Delegate audioCodecsCallback = null;
        private VoidDelegate audioCodecsDoneCallback = null;

        private VideoInputResponse_Delegate videoInputCallback = null;
        private VideoSignalState_Delegate videoSignalStateCallback = null;

        private VideoSetResponse_Delegate videoInputSetCallback = null;
        private VideoSetResponse_Delegate videoFormatSetCallback = null;

        private VideoSetResponse_Delegate videoEncoderSetCallback = null;
        private VideoSetResponse_Delegate videoProfileSetCallback = null;

        private VideoFormatResponse_Delegate videoFormatCallback = null;

        private MethodInvoker videoFormatChangedInvoker = null;

        private ProtectionStatusChanged_Delegate protectionStatusCallback = null;

        private ProtectionActivationChanged_Delegate protectionActivatedCallback = null;
        private ProtectionActivationChanged_Delegate protectionDeactivatedCallback = null;

        private AudioGainResponse_Delegate audioGainCallback = null;

        private AudioGainResponse_Delegate audioGainSetCallback = null;
        private BoolDelegate audioMuteCallback = null;

        private AudioLevel_Delegate audioLevelCallback = null;

        private DubbingResponse_Delegate dubbingStartCallback = null;
        private DubbingResponse_Delegate dubbingStopCallback = null;
        private AudioLevel_Delegate dubbingLevelCallback = null;
        private VoidDelegate dubbingDevicesChangedCallback = null;
        private VoidDelegate dubbingResetCallback = null;

        private DubbingGetDevices_Delegate dubbingDevicesCallback = null;
        private WebcamGetDevices_Delegate webcamDevicesCallback = null;
        private OverlayStartedResponse_Delegate webcamStartedCallback = null;

        private BoolDelegate webcamStopCallback = null;
        /// <summary>
        /// Unlike the surrounding callback fields this one is public, so code outside the class can
        /// assign, replace or invoke it directly.
        /// </summary>
        public BoolDelegate WebcamTrackEnabled = null;

        private BoolDelegate webcamEnabledCallback = null;
        private BoolDelegate webcamVisibleCallback = null;

        private VoidDelegate webcamChangedCallback = null;
        private BoolDelegate webcamMirrorCallback = null;

        private VideoSetResponse_Delegate webcamPositionCallback = null;
        private VideoSetResponse_Delegate webcamSizeCallback = null;

        private VideoSetResponse_Delegate webcamCropCallback = null;
        private VideoSetResponse_Delegate webcamBorderCallback = null;

        private BoolDelegate webcamChromaKeyCallback = null;

        private OverlayStartedResponse_Delegate overlayStartedCallback = null;

        private BoolDelegate overlayStopCallback = null;
        private VoidDelegate overlayChangedCallback = null;

        private OverlayStartedResponse_Delegate imageOverlayStartedCallback = null;

        private BrowserOverlayResponse_Delegate browserOverlayAddCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayRemoveCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayUpdateCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayShowCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayHideCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayReloadCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayMoveCallback = null;
        private BrowserOverlayResponse_Delegate browserOverlayResizeCallback = null;

        private PlayerOpenResponse_Delegate playerOpenCallback = null;

        private BoolDelegate playerCloseCallback = null;
        private BoolDelegate playerPlayCallback = null;
        private BoolDelegate playerPauseCallback = null;
        private BoolDelegate playerStopCallback = null;
        private BoolDelegate playerSeekCallback = null;
        private BoolDelegate playerStepCallback = null;
        private BitmapDelegate playerSnapshotCallback = null;

        private PlayerMuteSoundResponse_Delegate playerMuteCallback = null;

        private SizeDelegate playerSizeCallback = null;
        private PlayerGetThumbnailResponse_Delegate playerThumbnailCallback = null;

        private PropertyItem_Delegate propertyItemCallback = null;

        private IntPtrDelegate mixerWindowCallback = null;

        /// <summary>
        /// This slot's delegate type takes a bool by reference, so a handler can write a value back
        /// to whoever invokes it.
        /// </summary>
        private IntPtrBoolRefDelegate exportContinueCallback = null;

        private MuxProgressResponse_Delegate muxProgressCallback = null;

        private IntPtrDelegate exportStartedCallback = null;
        private IntPtrDelegate exportFinishedCallback = null;
        private IntPtrDelegate exportFailedCallback = null;
        private IntPtrDelegate exportCancelledCallback = null;

        private VoidDelegate exportDoneCallback = null;

        private BoolDelegate settingsCallback = null;

        private StringCollectionDelegate stringListCallback = null;
        private StringCollectionDelegate stringListChangedCallback = null;
        private PropertyItemList_Delegate propertyListCallback = null;

        private BoolDelegate propertySetCallback = null;
        private PropertyItem_Delegate propertyGetCallback = null;
        private PropertyItem_Delegate propertyChangedCallback = null;

        private BoolDelegate autoCompletionEnabledCallback = null;
        private BoolDelegate autoCompletionStartCallback = null;

        private AutoCompletionResponse_Delegate autoCompletionCallback = null;

        private IntDelegate progressCallback = null;

        private VoidDelegate closeAndOpenFileCallback = null;
        // APILite Events
        private VoidDelegate apiLiteStopRecording = null;
        /// <summary>
        /// These fields back the public events above. The shown code reads and writes them only
        /// inside those accessors, through Interlocked.CompareExchange.
        /// </summary>
        private VoidDelegate apiLiteSaveScreenshot = null;
        /// <summary>
        /// Typed IntDelegate to match the APILiteSaveFlashbackBuffer event.
        /// </summary>
        private IntDelegate apiLiteSaveFlashbackBuffer = null;
        private VoidDelegate apiLiteStartStreaming = null;
        private VoidDelegate apiLiteStopStreaming = null;
        private VoidDelegate apiLiteActivateCommentary = null;
        private VoidDelegate apiLiteDeactivateCommentary = null;

        /// <summary>
        /// Holds the delegate registered with the native library. Keeping it in a field keeps it
        /// reachable for the garbage collector while native code may still call it. A delegate
        /// referenced only by a local variable could be collected once Initialize returns.
        /// </summary>
        private global::VideoCaptureNative.MessageCallbackDelegate messageCallback = null;

        /// <summary>
        /// Incremented by Preview_GetSnapshot before each native snapshot request, so it counts
        /// every request issued, including ones whose result has not arrived yet.
        /// </summary>
        private int snapshotRequestCount = 0;
        private int pendingRequestCount = 0;

        /// <summary>
        /// Each VideoCaptureApiEx creates its own two Player instances eagerly with the object,
        /// before Initialize runs.
        /// </summary>
        public Player FilePlayer = new Player();
        public Player TimeshiftPlayer = new Player();

        /// <summary>
        /// The constructor does nothing itself; all starting state comes from the field
        /// initializers above.
        /// </summary>
        public VideoCaptureApiEx()
        {
        }

        #region "General"

        /// <summary>
        /// These checks call the native side directly and touch no field of this instance.
        /// </summary>
        public bool CheckMsXmlInstalled()
        {
            return global::VideoCaptureNative.CheckMsXmlInstalled();
        }

        public bool CheckAudioDeviceAvailable()
        {
            return global::VideoCaptureNative.CheckAudioDeviceAvailable();
        }

        public bool CheckIsBlockedByConstantGuard()
        {
            return global::VideoCaptureNative.CheckIsBlockedByConstantGuard();
        }

        /// <summary>
        /// Returns true only if all three steps succeed in order: version match, native
        /// initialization, then callback registration. Each failure returns false at once without
        /// undoing the earlier steps.
        /// </summary>
        public bool Initialize(int version, string traceLogFilename)
        {
            // For example, if the native library reports 7 and the caller passes 6, the method
            // returns false before the native Initialize is ever called.
            int x = global::VideoCaptureNative.GetVersion();
            int y = version;
            if (x != y)
            {
                // Wrong version
                return false;
            }

            // Passes the all-features flag, so every feature the wrapper defines is requested. A
            // false result returns before any message callback is registered.
            bool result = global::VideoCaptureNative.Initialize(traceLogFilename, SwigVideoCaptureApi.VIDEO_CAPTURE_API_FEATURE_ALL);
            if (!result)
            {
                return false;
            }

            // The delegate is stored in the field first and only then handed to the native side,
            // which keeps it alive for as long as it stays registered.
            messageCallback = new global::VideoCaptureNative.MessageCallbackDelegate(MessageCallback);
            // The second argument is IntPtr.Zero, so no per-call context pointer is supplied with
            // the callback registration.
            result = global::VideoCaptureNative.SetMessageCallback(messageCallback, IntPtr.Zero);

            // A failure here still leaves the native library initialized from the previous step.
            if (!result)
            {
                // Failed to set message callback
                return false;
            }

            // Success
            return true;
        }

        /// <summary>
        /// Mirrors Initialize in reverse: first the callback is unregistered, then the library is
        /// released, then the managed delegate reference is dropped.
        /// </summary>
        public void Release()
        {
            // Passing null replaces the registered handler before teardown. The result is stored
            // but not checked, so Release continues even if unregistering fails.
            bool result = global::VideoCaptureNative.SetMessageCallback(null, IntPtr.Zero);

            global::VideoCaptureNative.Release();

            // Clearing the field only after the native release means the delegate stays reachable
            // for as long as the library could still hold it.
            messageCallback = null;
        }

        /// <summary>
        /// Forwards both masks unchanged; no validation or combination happens in the wrapper.
        /// </summary>
        public void ExcludeCodecs(ES_VIDEO_DECODER_MODE nExcludedDecoders, VIDEO_CAPTURE_VID_ENC_MODE nExcludedEncoders)
        {
            global::VideoCaptureNative.ExcludeCodecs(nExcludedDecoders, nExcludedEncoders);
        }

        #endregion

        #region "Capture Device"

        /// <summary>
        /// The deviceIdx values taken by the Device_ methods below are passed straight to the
        /// native side. This wrapper never range-checks them against this count.
        /// </summary>
        public int Device_GetCount()
        {
            return global::VideoCaptureNative.Device_GetCount();
        }

        /// <summary>
        /// The caller supplies the StringBuilder and its capacity in size. The native call fills
        /// the buffer, and the boolean reports whether it succeeded.
        /// </summary>
        public bool Device_GetName(int deviceIdx, StringBuilder deviceName, int size)
        {
            return global::VideoCaptureNative.Device_GetName(deviceIdx, deviceName, size);
        }

        /// <summary>
        /// Vendor and product ids come back through out parameters, while the textual id goes into
        /// the caller's buffer, limited by size.
        /// </summary>
        public bool Device_GetId(int deviceIdx, out ushort vendorId, out ushort productId, StringBuilder id, int size)
        {
            return global::VideoCaptureNative.Device_GetId(deviceIdx, out vendorId, out productId, id, size);
        }

        /// <summary>
        /// Two independent buffers, each with its own capacity argument, receive the installed and
        /// the latest driver version in a single call.
        /// </summary>
        public bool Device_GetDriverVersion(int deviceIdx, StringBuilder currentDriver, int currentDriverSize, StringBuilder latestDriver, int latestDriverSize)
        {
            return global::VideoCaptureNative.Device_GetDriverVersion(deviceIdx, currentDriver, currentDriverSize, latestDriver, latestDriverSize);
        }

        public bool Device_GetFirmwareVersion(int deviceIdx, StringBuilder firmwareVersion, int size)
        {
            return global::VideoCaptureNative.Device_GetFirmwareVersion(deviceIdx, firmwareVersion, size);
        }

        /// <summary>
        /// Returns the native int directly. fAlwaysOverwrite is forwarded as is and may change the
        /// result.
        /// </summary>
        public int Device_GetFirmwareUpdateDuration(int deviceIdx, bool fAlwaysOverwrite)
        {
            return global::VideoCaptureNative.Device_GetFirmwareUpdateDuration(deviceIdx, fAlwaysOverwrite);
        }

        public bool Device_GetAvailableVideoInputs(int deviceIdx, out int availableVideoInputs)
        {
            return global::VideoCaptureNative.Device_GetAvailableVideoInputs(deviceIdx, out availableVideoInputs);
        }

        public bool Device_GetAvailableAudioInputs(int deviceIdx, out int availableVideoInputs)
        {
            return global::VideoCaptureNative.Device_GetAvailableAudioInputs(deviceIdx, out availableVideoInputs);
        }

        public bool Device_GetAvailableVideoEncoderTypes(int deviceIdx, out int availableVidEncTypes)
        {
            return global::VideoCaptureNative.Device_GetAvailableVideoEncoderTypes(deviceIdx, out availableVidEncTypes);
        }

        public bool Device_GetAvailableVideoEncoderProfiles(int deviceIdx, out int availableVidEncProfiles)
        {
            return global::VideoCaptureNative.Device_GetAvailableVideoEncoderProfiles(deviceIdx, out availableVidEncProfiles);
        }

        public bool Device_GetAvailableDeviceSettings(int deviceIdx, out int availableSettings)
        {
            return global::VideoCaptureNative.Device_GetAvailableDeviceSettings(deviceIdx, out availableSettings);
        }

        public VideoCapture_DeviceType Device_GetType(int deviceIdx)
        {
            return global::VideoCaptureNative.Device_GetType(deviceIdx);
        }

        /// <summary>
        /// forCompressedData is passed through, so the same device can report different delays
        /// depending on that flag.
        /// </summary>
        public int Device_GetDelayMs(int deviceIdx, bool forCompressedData)
        {
            return global::VideoCaptureNative.Device_GetDelayMs(deviceIdx, forCompressedData);
        }

        public double Device_GetMaxBitRateFactor(int deviceIdx)
        {
            return global::VideoCaptureNative.Device_GetMaxBitRateFactor(deviceIdx);
        }

        public bool Device_HasHardwareEncoder(int deviceIdx)
        {
            return global::VideoCaptureNative.Device_HasHardwareEncoder(deviceIdx);
        }

        public bool Device_HasRawAudioVideoOutput(int deviceIdx)
        {
            return global::VideoCaptureNative.Device_HasRawAudioVideoOutput(deviceIdx);
        }

        /// <summary>
        /// The settings struct is passed by reference, so any change the native call makes to it is
        /// visible to the caller afterwards.
        /// </summary>
        public void Device_Init(ref VideoCapture_DeviceInitSettings settings)
        {
            global::VideoCaptureNative.Device_Init(ref settings);
        }

        public void Device_Release()
        {
            global::VideoCaptureNative.Device_Release();
        }

        /// <summary>
        /// Takes no device index and returns nothing, so this method reports no outcome itself;
        /// only the file path is forwarded.
        /// </summary>
        public void Device_ReadEDID(string filePath)
        {
            global::VideoCaptureNative.Device_ReadEDID(filePath);

        }
        public void Device_WriteEDID(string filePath)
        {
            global::VideoCaptureNative.Device_WriteEDID(filePath);
        }

        /// <summary>
        /// Fills the same pair of values that Device_SetLatchPhaseSettings accepts. Its out results
        /// can be passed straight back to reset a device to its defaults.
        /// </summary>
        public void Device_GetDefaultLatchPhaseSettings(int deviceIdx, out int latchDelay, out int pllChargePump)
        {
            global::VideoCaptureNative.Device_GetDefaultLatchPhaseSettings(deviceIdx, out latchDelay, out pllChargePump);
        }

        public void Device_SetLatchPhaseSettings(int nLatchDelay, int nPllChargePump)
        {
            global::VideoCaptureNative.Device_SetLatchPhaseSettings(nLatchDelay, nPllChargePump);
        }

        /// <summary>
        /// The four ranges are forwarded in this exact order: HDMI input, HDMI encoder, YUV input,
        /// YUV encoder. Swapping arguments would apply a range to the wrong path.
        /// </summary>
        public void Device_SetColorRangeSettings(
            VideoCapture_ColorRange nHdmiInputColorRange,
            VideoCapture_ColorRange nHdmiEncoderColorRange,
            VideoCapture_ColorRange nYuvInputColorRange,
            VideoCapture_ColorRange nYuvEncoderColorRange)
        {
            global::VideoCaptureNative.Device_SetColorRangeSettings(nHdmiInputColorRange, nHdmiEncoderColorRange, nYuvInputColorRange, nYuvEncoderColorRange);
        }

        public void Device_NewerFirmwareAvailable()
        {
            global::VideoCaptureNative.Device_NewerFirmwareAvailable();
        }

        /// <summary>
        /// alwaysOverwrite is forwarded unchanged; the method returns nothing, so the write's
        /// result is not reported here.
        /// </summary>
        public void Device_WriteFirmware(bool alwaysOverwrite)
        {
            global::VideoCaptureNative.Device_WriteFirmware(alwaysOverwrite);
        }

        public bool Device_GetRebootRequired(int deviceIdx)
        {
            return global::VideoCaptureNative.Device_GetRebootRequired(deviceIdx);
        }

        public void Device_SystemReboot()
        {
            global::VideoCaptureNative.Device_SystemReboot();
        }

        public void Device_SetUsbPipeMode(VideoCapture_UsbPipeMode usbPipeMode)
        {
            global::VideoCaptureNative.Device_SetUsbPipeMode(usbPipeMode);
        }

        public void Device_SetAudioFrameBuffersize(int bufferSize)
        {
            global::VideoCaptureNative.Device_SetAudioFrameBuffersize(bufferSize);
        }

        public void Device_EnableInterlacedVideo(bool enable)
        {
            global::VideoCaptureNative.Device_EnableInterlacedVideo(enable);
        }

        /// <summary>
        /// Returns nothing, so the statistics themselves do not come back through this call.
        /// </summary>
        public void Device_GetStatistics()
        {
            global::VideoCaptureNative.Device_GetStatistics();
        }

        public bool Device_CanConnectToDifferentPort()
        {
            return global::VideoCaptureNative.Device_CanConnectToDifferentPort();
        }

        #endregion

        #region "Preview"

        /// <summary>
        /// The window handle and the mute flag are both forwarded unchanged. The wrapper does not
        /// check the handle.
        /// </summary>
        public void Preview_Start(IntPtr window, bool muteSound)
        {
            global::VideoCaptureNative.Preview_Start(window, muteSound);
        }

        public void Preview_Stop()
        {
            global::VideoCaptureNative.Preview_Stop();
        }

        public void Preview_EnableDecoding(bool enable)
        {
            global::VideoCaptureNative.Preview_EnableDecoding(enable);
        }

        public void Preview_SetVideoWindow(IntPtr window)
        {
            global::VideoCaptureNative.Preview_SetVideoWindow(window);
        }

        /// <summary>
        /// synchronous is forwarded to the native side; the wrapper itself neither waits nor
        /// blocks.
        /// </summary>
        public void Preview_UpdateVideoWindow(IntPtr window, bool synchronous)
        {
            global::VideoCaptureNative.Preview_UpdateVideoWindow(window, synchronous);
        }

        /// <summary>
        /// RECT is passed by reference, so the native call works on the caller's struct rather than
        /// a value the wrapper builds.
        /// </summary>
        public void Preview_UpdateVideoWindowRect(ref RECT rect)
        {
            global::VideoCaptureNative.Preview_UpdateVideoWindowRect(ref rect);
        }

        public void Preview_RedrawVideoWindow()
        {
            global::VideoCaptureNative.Preview_RedrawVideoWindow();
        }

        public void Preview_DisplayModeChanged()
        {
            global::VideoCaptureNative.Preview_DisplayModeChanged();
        }

        public void Preview_MuteSound(bool mute)
        {
            global::VideoCaptureNative.Preview_MuteSound(mute);
        }

        /// <summary>
        /// Increments the counter and then issues the request. Because the increment comes first, a
        /// request is counted even if the native call throws.
        /// </summary>
        public void Preview_GetSnapshot(bool withOverlays, bool withBrowserOverlays)
        {
            this.snapshotRequestCount++;

            global::VideoCaptureNative.Preview_GetSnapshot(withOverlays, withBrowserOverlays);
        }

        public void Preview_ShowAudioRendererProperties()
        {
            global::VideoCaptureNative.Preview_ShowAudioRendererProperties();
        }

        public void Preview_ShowVideoRendererProperties()
        {
            global::VideoCaptureNative.Preview_ShowVideoRendererProperties();
        }
        /// <summary>
        /// Together with Preview_StopResizing, forwards the start and the end of a resize as two
        /// separate native calls; the wrapper does not enforce that they come in pairs.
        /// </summary>
        public void Preview_StartResizing()
        {
            global::VideoCaptureNative.Preview_StartResizing();
        }

        public void Preview_StopResizing()
        {
            global::VideoCaptureNative.Preview_StopResizing();
        }
        #endregion
    }
}
