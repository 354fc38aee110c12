using System;
using System.Diagnostics;

namespace Obvoto.VideoCapture
{
    /// <summary>
    /// Class to be used if additional managed code (to be called from unmanaged code) has to be handled.
    /// </summary>
    public partial class VideoCaptureApiEx : Api
    {
        #region Member declarations

        /// <summary>
        /// The instance the program works with (the last one created); the usage statistics read
        /// the devices through it.
        /// </summary>
        internal static VideoCaptureApiEx Current;

        public VideoCaptureApiEx()
        {
            Current = this;
        }

        /// <summary>
        /// The program's trace output; Log hands it on to the capture trace.
        /// </summary>
        public Obvoto.BaseClasses.Log Trace
        {
            get { return Obvoto.BaseClasses.Log.Instance; }
        }

        /// <summary>
        /// Kept here by the program: the frame rate (fps) of the best streaming resolution found for
        /// the encoded frame rate (0: none found), whether the capture sidebar is idle, and the
        /// name the streaming part reads as the constructor.
        /// </summary>
        public float LastBestTrackingFrameRate { get; set; }
        public bool SidebarIdle { get; set; }

        public string Constructor { get; set; }

        /// <summary>
        /// For an encoded frame rate in millionths of fps: a lookup of the highest standard
        /// streaming frame rate the encoder keeps up with (null from the lookup: none).
        /// </summary>
        public Func<StreamingResolution> GetBestStreamingResolution(uint encodedFrameRate)
        {
            return () =>
            {
                foreach (uint fps in new uint[] { 60000, 59940, 50000, 30000, 29970, 25000 })
                    if (fps <= encodedFrameRate / 1000)
                        return new StreamingResolution { Fps = fps };
                return null;
            };
        }

        /// <summary>
        /// A stream started at a frame rate the encoder keeps up with: noted in the log.
        /// </summary>
        public void ProcessStreamingSucceeded()
        {
            TraceLine(TraceLevel.Info, "Streaming started at " + LastBestTrackingFrameRate + " fps");
        }

        /// <summary>
        /// Use this class to play encoded video files.
        /// </summary>
        public Player FilePlayer = new Player();

        /// <summary>
        /// Use this class to display preview of the timeshift buffer.
        /// </summary>
        public Player TimeshiftPlayer = new Player();

        #endregion
        #region Event declarations & implementation

        /// <summary>
        /// The add and remove accessors use a compare-and-swap loop instead of a lock, so
        /// subscribers may attach or detach from any thread while native callbacks raise the event.
        /// Delegates are immutable, so each pass builds a new invocation list from the snapshot it
        /// read. The swap only takes effect if the field still holds that snapshot. Otherwise the
        /// loop retries with the value another thread stored.
        /// </summary>
        public event BaseClasses.BoolDelegate LibraryUpdateShareItem
        {
            add
            {
                // Take one snapshot of the handler field. Every comparison in the loop is made
                // against a local copy, never against a second read of the field.
                BaseClasses.BoolDelegate oldValue, tempValue = libraryUpdateShareItemHandler;
                do
                {
                    oldValue = tempValue;
                    // Delegate.Combine returns the other operand when one side is null. The first
                    // subscriber therefore becomes the whole list, and adding a null handler
                    // leaves the list unchanged.
                    BaseClasses.BoolDelegate newValue = (BaseClasses.BoolDelegate)Delegate.Combine(oldValue, value);
                    // CompareExchange returns the value the field held before the call. If that
                    // equals oldValue, newValue was stored and the loop ends. If it differs, it
                    // becomes the next snapshot.
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.BoolDelegate>(ref libraryUpdateShareItemHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.BoolDelegate oldValue, tempValue = libraryUpdateShareItemHandler;
                do
                {
                    oldValue = tempValue;
                    // Delegate.Remove drops the last matching occurrence only, so a handler added
                    // twice must be removed twice. Removing a handler that is not subscribed
                    // leaves the list unchanged. Removing the last one makes the field null.
                    BaseClasses.BoolDelegate newValue = (BaseClasses.BoolDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.BoolDelegate>(ref libraryUpdateShareItemHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        /// <summary>
        /// The same lock-free pattern as above. Any handler added here must keep the snapshot,
        /// build, swap and retry order so that concurrent changes are not lost.
        /// </summary>
        public event AutoCompletionResponse_Delegate LibraryGetAutoCompletionStrings
        {
            add
            {
                // Snapshot of the handler field. The loop below retries until no other thread has
                // replaced it between the read and the swap.
                AutoCompletionResponse_Delegate oldValue, tempValue = autoCompletionHandler;
                do
                {
                    oldValue = tempValue;
                    AutoCompletionResponse_Delegate newValue = (AutoCompletionResponse_Delegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<AutoCompletionResponse_Delegate>(ref autoCompletionHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                AutoCompletionResponse_Delegate oldValue, tempValue = autoCompletionHandler;
                do
                {
                    oldValue = tempValue;
                    AutoCompletionResponse_Delegate newValue = (AutoCompletionResponse_Delegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<AutoCompletionResponse_Delegate>(ref autoCompletionHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        /// <summary>
        /// The scene argument is passed through as an int. This accessor neither checks nor bounds
        /// it.
        /// </summary>
        public event BaseClasses.IntDelegate APILiteSelectScene
        {
            add
            {
                BaseClasses.IntDelegate oldValue, tempValue = apiLiteSelectSceneHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.IntDelegate newValue = (BaseClasses.IntDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.IntDelegate>(ref apiLiteSelectSceneHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.IntDelegate oldValue, tempValue = apiLiteSelectSceneHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.IntDelegate newValue = (BaseClasses.IntDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.IntDelegate>(ref apiLiteSelectSceneHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        /// <summary>
        /// A parameterless remote-control notification. It is raised through the handler field, so
        /// the same lock-free rules apply.
        /// </summary>
        public event BaseClasses.VoidDelegate APILiteStartRecording
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStartRecordingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStartRecordingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStartRecordingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStartRecordingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteStopRecording
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStopRecordingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStopRecordingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStopRecordingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStopRecordingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteSaveScreenshot
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteSaveScreenshotHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteSaveScreenshotHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteSaveScreenshotHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteSaveScreenshotHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        /// <summary>
        /// Like APILiteSelectScene, this event carries one int argument to subscribers.
        /// </summary>
        public event BaseClasses.IntDelegate APILiteSaveFlashbackBuffer
        {
            add
            {
                BaseClasses.IntDelegate oldValue, tempValue = apiLiteSaveFlashbackBufferHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.IntDelegate newValue = (BaseClasses.IntDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.IntDelegate>(ref apiLiteSaveFlashbackBufferHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.IntDelegate oldValue, tempValue = apiLiteSaveFlashbackBufferHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.IntDelegate newValue = (BaseClasses.IntDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.IntDelegate>(ref apiLiteSaveFlashbackBufferHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteStartStreaming
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStartStreamingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStartStreamingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStartStreamingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStartStreamingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteStopStreaming
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStopStreamingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStopStreamingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteStopStreamingHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteStopStreamingHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteActivateCommentary
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteActivateCommentaryHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteActivateCommentaryHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteActivateCommentaryHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteActivateCommentaryHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        public event BaseClasses.VoidDelegate APILiteDeactivateCommentary
        {
            add
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteDeactivateCommentaryHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Combine(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteDeactivateCommentaryHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
            remove
            {
                BaseClasses.VoidDelegate oldValue, tempValue = apiLiteDeactivateCommentaryHandler;
                do
                {
                    oldValue = tempValue;
                    BaseClasses.VoidDelegate newValue = (BaseClasses.VoidDelegate)Delegate.Remove(oldValue, value);
                    tempValue = System.Threading.Interlocked.CompareExchange<BaseClasses.VoidDelegate>(ref apiLiteDeactivateCommentaryHandler, newValue, oldValue);
                } while (tempValue != oldValue);
            }
        }

        #endregion
        #region Callback accessors

        /// <summary>
        /// Each check below forwards straight to the native library and returns its result
        /// unchanged.
        /// </summary>
        public bool CheckMsXmlInstalled()
        {
    		return NativeVideoCaptureApi.CheckMsXmlInstalled();
    	}

        public bool CheckAudioDeviceAvailable()
	    {
            return NativeVideoCaptureApi.CheckAudioDeviceAvailable();
        }

        public bool CheckIsBlockedByConstantGuard()
	    {
		    return NativeVideoCaptureApi.CheckIsBlockedByConstantGuard();
        }
        #endregion
        #region Initialization

        /// <summary>
        /// Initializes the capture manager, needs an API version and a filepath for the trace log file.
        /// If this function returns false the API is not usable.
        /// </summary>
        public bool Initialize(int version, string traceLogFilename)
	    {
		    // A mismatch between the requested version and the version the native library reports
		    // stops initialization before any native state is created. In that case the library is
		    // left uninitialized, and Release is not needed.
		    if (NativeVideoCaptureApi.GetVersion() != version)
		    {
                return false;
            }

		    // The native library is initialized with every feature flag set, and the trace log
		    // path is passed through unchanged. On failure the method returns before the message
		    // callback is registered.
		    if(!NativeVideoCaptureApi.Initialize(traceLogFilename, SwigVideoCaptureApi.VIDEO_CAPTURE_API_FEATURE_ALL))
		    {
                return false;
            }

            // The delegate is stored in a field before it is handed to native code. The field
            // keeps the delegate reachable, so the garbage collector cannot reclaim it while the
            // native library still holds a pointer to it. Clearing or replacing this field while
            // the callback is registered would leave native code calling into a collected
            // delegate.
            deviceHandle = MessageCallback;
            // The second argument is the user context given back to the callback, and zero is
            // passed here. If registration fails, the method returns false even though the native
            // Initialize call above already succeeded.
            if (!NativeVideoCaptureApi.SetMessageCallback(deviceHandle, (System.IntPtr)0))
            {
                return false;
            }

		    // True only when the version matched, native initialization succeeded and the callback
		    // was registered, in that order.
		    return true;
	    }


        /// <summary>
        /// Shuts down the API.
        /// </summary>
	    public void Release()
        {
            // Unregister the callback first, so that no message can reach managed code while the
            // native library is shutting down.
            NativeVideoCaptureApi.SetMessageCallback(null, (System.IntPtr)0);
            // The native release runs after the callback is cleared and before the managed
            // delegate reference is dropped.
            NativeVideoCaptureApi.Release();
            // The delegate may be dropped only now that native code no longer holds a pointer to
            // it. Doing this earlier would let the garbage collector reclaim a callback that
            // native code could still call.
            deviceHandle = null;
	    }

        /// <summary>
        /// Excludes codecs from the usage.
        /// </summary>
        /// <param name="nExcludedDecoders">Flags of the decoders to be excluded.</param>
        /// <param name="nExcludedEncoders">Flags of the encoders to be excluded.</param>
        public void ExcludeCodecs(ES_VIDEO_DECODER_MODE nExcludedDecoders, VIDEO_CAPTURE_VID_ENC_MODE nExcludedEncoders)
	    {
            // Both arguments are flag sets, so several decoders or encoders can be excluded in one
            // call by combining values.
            NativeVideoCaptureApi.ExcludeCodecs(nExcludedDecoders, nExcludedEncoders);
	    }

        #endregion
        #region Device

        /// <summary>
        /// Returns the number of attached video capture devices.
        /// </summary>
        public int Device_GetCount()
        {
            // Device indices passed to the methods below are expected to lie between zero and this
            // count minus one. These wrappers do not check the range themselves.
            return NativeVideoCaptureApi.Device_GetCount();
        }

        /// <summary>
        /// Returns the name of the device with the given index.
        /// </summary>
        public bool Device_GetName(int deviceIdx, System.Text.StringBuilder deviceName, int size)
        {
            // The caller owns the StringBuilder and passes its capacity in size, and the native
            // side writes into it. Size should not exceed the builder's capacity.
            return NativeVideoCaptureApi.Device_GetName(deviceIdx, deviceName, size);
        }

        /// <summary>
        /// Returns the vendor and product id of the device with the given index.
        /// Only available if hardware device supports it.
        /// </summary>
        public bool Device_GetId(int deviceIdx, out System.UInt16 vendorId, out System.UInt16 productId, System.Text.StringBuilder id, int size)
        {
            // Both ids are out parameters. They are assigned on every return, but they carry
            // meaningful values only when the call returns true.
            return NativeVideoCaptureApi.Device_GetId(deviceIdx, out vendorId, out productId, id, size);
        }

        /// <summary>
        /// Writes current and newest available driver version of the specified into a string.
        /// </summary>
        public bool Device_GetDriverVersion(int deviceIdx, System.Text.StringBuilder currentDriver, int currentDriverSize, System.Text.StringBuilder latestDriver, int latestDriverSize)
        {
            // Each StringBuilder comes with its own size. The two buffers are filled
            // independently.
            return NativeVideoCaptureApi.Device_GetDriverVersion(deviceIdx, currentDriver, currentDriverSize, latestDriver, latestDriverSize);
        }

        /// <summary>
        /// Writes the firmware version into a string.
        /// </summary>
        public bool Device_GetFirmwareVersion(int deviceIdx, System.Text.StringBuilder firmwareVersion, int size)
        {
            return NativeVideoCaptureApi.Device_GetFirmwareVersion(deviceIdx, firmwareVersion, size);
        }

        /// <summary>
        /// Gets the minimal duration of a firmware update.
        /// </summary>
        public int Device_GetFirmwareUpdateDuration(int deviceIdx, bool fAlwaysOverwrite)
        {
            // The duration depends on fAlwaysOverwrite, so query it with the same flag that will
            // later be passed to Device_WriteFirmware.
            return NativeVideoCaptureApi.Device_GetFirmwareUpdateDuration(deviceIdx, fAlwaysOverwrite);
        }

        /// <summary>
        /// The duration of a forced firmware write, the one Device_WriteFirmware() makes.
        /// </summary>
        public int Device_GetFirmwareWriteTime(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_GetFirmwareUpdateDuration(deviceIdx, true);
        }

        /// <summary>
        /// True while the device is still held open (e.g. by a release in progress).
        /// </summary>
        public bool Device_IsLocked(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_IsLocked(deviceIdx);
        }

        /// <summary>
        /// Retrieves supported video inputs.
        /// </summary>
        public bool Device_GetAvailableVideoInputs(int deviceIdx, out int availableVideoInputs)
        {
            // The returned int is a value set by the native side. These wrappers do not interpret
            // it.
            return NativeVideoCaptureApi.Device_GetAvailableVideoInputs(deviceIdx, out availableVideoInputs);
        }

        /// <summary>
        /// Retrieves supported audio inputs.
        /// </summary>
        public bool Device_GetAvailableAudioInputs(int deviceIdx, out int availableVideoInputs)
        {
            return NativeVideoCaptureApi.Device_GetAvailableAudioInputs(deviceIdx, out availableVideoInputs);
        }

        /// <summary>
        /// Retrieves supported video encoders.
        /// </summary>
        public bool Device_GetAvailableVideoEncoderTypes(int deviceIdx, out int availableVidEncTypes)
        {
            return NativeVideoCaptureApi.Device_GetAvailableVideoEncoderTypes(deviceIdx, out availableVidEncTypes);
        }
        /// <summary>
        /// Retrives supported video encoder profiles.
        /// </summary>
        public bool Device_GetAvailableVideoEncoderProfiles(int deviceIdx, out int availableVidEncProfiles)
        {
            return NativeVideoCaptureApi.Device_GetAvailableVideoEncoderProfiles(deviceIdx, out availableVidEncProfiles);
        }

        /// <summary>
        /// Retrieves settings supported by device.
        /// </summary>
        public bool Device_GetAvailableDeviceSettings(int deviceIdx, out int availableSettings)
        {
            return NativeVideoCaptureApi.Device_GetAvailableDeviceSettings(deviceIdx, out availableSettings);
        }

        /// <summary>
        /// Gets device type.
        /// </summary>
        public VideoCapture_DeviceType Device_GetType(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_GetType(deviceIdx);
        }

        /// <summary>
        /// Gets the delay of the device.
        /// </summary>
        public int Device_GetDelayMs(int deviceIdx, bool forCompressedData)
        {
            return NativeVideoCaptureApi.Device_GetDelayMs(deviceIdx, forCompressedData);
        }

        /// <summary>
        /// Gets the maximum BitrateFactor of the device.
        /// </summary>
        public double Device_GetMaxBitRateFactor(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_GetMaxBitRateFactor(deviceIdx);
        }

        /// <summary>
        /// Value whether the device has a hardware encoder.
        /// </summary>
        public bool Device_HasHardwareEncoder(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_HasHardwareEncoder(deviceIdx);
        }

        /// <summary>
        /// Value whether the device has raw audio / video input / output.
        /// </summary>
        public bool Device_HasRawAudioVideoOutput(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_HasRawAudioVideoOutput(deviceIdx);
        }

        /// <summary>
        /// Initializes the device with the provided settings.
        /// </summary>
        public void Device_Init(ref VideoCapture_DeviceInitSettings settings)
        {
            // The settings struct is passed by reference, so the native side may write values back
            // into the caller's copy.
            NativeVideoCaptureApi.Device_Init(ref settings);
        }

        /// <summary>
        /// Closes and releases the device handles.
        /// </summary>
        public void Device_Release()
        {
            NativeVideoCaptureApi.Device_Release();
        }

        /// <summary>
        /// Reads an EDID from the device and writes it to a filepath on disk.
        /// </summary>
        public void Device_ReadEDID(String filePath)
        {
            NativeVideoCaptureApi.Device_ReadEDID(filePath);
        }

        /// <summary>
        /// Writes an EDID from a specified filepath on disk to the device.
        /// </summary>
        public void Device_WriteEDID(String filePath)
        {
            NativeVideoCaptureApi.Device_WriteEDID(filePath);
        }

        /// <summary>
        /// Gets the current PLL latch phase setting from the device to usermettings.
        /// </summary>
        public void Device_GetDefaultLatchPhaseSettings(int deviceIdx, out int latchDelay, out int pllChargePump)
        {
            // Both values are out parameters and are always assigned by the native call. They can
            // be handed back unchanged to Device_SetLatchPhaseSettings.
            NativeVideoCaptureApi.Device_GetDefaultLatchPhaseSettings(deviceIdx, out latchDelay, out pllChargePump);
        }

        /// <summary>
        /// Sets latch phase and pll charge pump to the user settings.
        /// </summary>
        public void Device_SetLatchPhaseSettings(int nLatchDelay, int nPllChargePump)
        {
            // Unlike the getter, this setter takes no device index, so it applies to whichever
            // device the native side currently has initialized.
            NativeVideoCaptureApi.Device_SetLatchPhaseSettings(nLatchDelay, nPllChargePump);
        }

        /// <summary>
        /// Sets color range for input and encoder.
        /// </summary>
        public void Device_SetColorRangeSettings(VideoCapture_ColorRange nHdmiInputColorRange, VideoCapture_ColorRange nHdmiEncoderColorRange, VideoCapture_ColorRange nYuvInputColorRange, VideoCapture_ColorRange nYuvEncoderColorRange)
        {
            NativeVideoCaptureApi.Device_SetColorRangeSettings(nHdmiInputColorRange, nHdmiEncoderColorRange, nYuvInputColorRange, nYuvEncoderColorRange);
        }

        /// <summary>
        /// Inform the device that a newer firmware version is available for update.
        /// Depending on settings, this will trigger beginning of the firmware update.
        /// </summary>
        public void Device_NewerFirmwareAvailable()
        {
            NativeVideoCaptureApi.Device_NewerFirmwareAvailable();
        }

        /// <summary>
        /// Writes the firmware to the device.
        /// </summary>
        public void Device_WriteFirmware(bool alwaysOverwrite)
        {
            // Use the same alwaysOverwrite value that was passed to
            // Device_GetFirmwareUpdateDuration, so that the reported duration matches this write.
            NativeVideoCaptureApi.Device_WriteFirmware(alwaysOverwrite);
        }

        // the write whose duration Device_GetFirmwareWriteTime reports (alwaysOverwrite = true)
        public void Device_WriteFirmware()
        {
            Device_WriteFirmware(true);
        }

        /// <summary>
        /// Is a device reboot needed to load a new firmware?
        /// </summary>
        public bool Device_GetRebootRequired(int deviceIdx)
        {
            return NativeVideoCaptureApi.Device_GetRebootRequired(deviceIdx);
        }

        /// <summary>
        /// Reboots the PC, should be done after calling Device_Release().
        /// </summary>
	    public void Device_SystemReboot()
        {
            // Call this only after Device_Release, so that the device handles are closed before
            // the machine restarts.
            NativeVideoCaptureApi.Device_SystemReboot();
	    }

        /// <summary>
        /// Sets the usb pipe mode according to the usb speed.
        /// VIDEO_CAPTURE_USB_PIPE_MODE_COMPATIBLE for huge stream (e.g. 4K60 RAW, in this case bigger/two usb chunks are sent to device).
        /// VIDEO_CAPTURE_USB_PIPE_MODE_NORMAL for normal stream.
        /// </summary>
        public void Device_SetUsbPipeMode(VideoCapture_UsbPipeMode usbPipeMode)
	    {
		    NativeVideoCaptureApi.Device_SetUsbPipeMode(usbPipeMode);
	    }

        /// <summary>
        /// Sets the audio frame buffer size (e.g. 4800 when using 48kHz audio).
        /// (This is not the buffer of the whole audio processing, but the buffer the audio data is sent when one video frame is processed.)
        /// </summary>
	    public void Device_SetAudioFrameBuffersize(int bufferSize)
        {
            // The buffer size is in samples per video frame. For example, 48000 Hz audio gives
            // 4800 samples per frame when the video runs at 10 frames per second.
            NativeVideoCaptureApi.Device_SetAudioFrameBuffersize(bufferSize);
	    }

        /// <summary>
        /// Enables/Disables support for interlaced formats for specific device.
        /// </summary>
        public void Device_EnableInterlacedVideo(bool enable)
        {
            NativeVideoCaptureApi.Device_EnableInterlacedVideo(enable);
        }

        /// <summary>
        /// calls an additinal statistic function. Therefore the device must be initialized.
        /// </summary>
        public void Device_GetStatistics()
        {
            NativeVideoCaptureApi.Device_GetStatistics();
        }

        /// <summary>
        /// can connect to a device on a different port than requested (if device is available on other port).
        /// </summary>
        public bool Device_CanConnectToDifferentPort()
        {
            return NativeVideoCaptureApi.Device_CanConnectToDifferentPort();
        }
        
        #endregion
        #region Preview

        /// <summary>
        /// Starts the preview, a Window-Handle is needed. Another optional parameter lets the audio mute.
        /// The preview must be started or stopped mulitple times to apply config changes.
        /// </summary>
        public void Preview_Start(IntPtr window, bool muteSound)
        {
            // The window handle must stay valid for as long as the preview runs. Configuration
            // changes take effect only after a Preview_Stop and Preview_Start pair.
            NativeVideoCaptureApi.Preview_Start(window, muteSound);
	    }

        /// <summary>
        /// Stops the preview.
        /// </summary>
        public void Preview_Stop()
        {
            NativeVideoCaptureApi.Preview_Stop();
	    }

        /// <summary>
        /// Enables/disables full preview resolution.
        /// Preview_Stop() and Preview_Start() need to be called after enabling to make resolution actually apply.
        /// Supported only on devices starting from 01e5:10.
        /// </summary>
        public void Preview_EnableDecoding(bool enable)
        {
            // This change does not apply to a running preview until Preview_Stop and Preview_Start
            // have been called.
            NativeVideoCaptureApi.Preview_EnableDecoding(enable);
        }

        /// <summary>
        /// Changes the window where the video preview will be rendered.
        /// </summary>
	    public void Preview_SetVideoWindow(IntPtr window)
		{
            NativeVideoCaptureApi.Preview_SetVideoWindow(window);
	    }

        public void Preview_UpdateVideoWindow(IntPtr window, bool synchronous)
        {
            NativeVideoCaptureApi.Preview_UpdateVideoWindow(window, synchronous);
        }

        public void Preview_UpdateVideoWindowRect(ref Obvoto.BaseClasses.Win32.RECT rect)
        {
            NativeVideoCaptureApi.Preview_UpdateVideoWindowRect(ref rect);
        }

        /// <summary>
        /// Redraws the preview window.
        /// </summary>
	    public void Preview_RedrawVideoWindow()
        {
            NativeVideoCaptureApi.Preview_RedrawVideoWindow();
	    }

        /// <summary>
        /// cause switching to AL or non AL mode in PreviewPlayer.
        /// </summary>
	    public void Preview_DisplayModeChanged()
        {
            NativeVideoCaptureApi.Preview_DisplayModeChanged();
	    }

        /// <summary>
        /// Toggles sound mute.
        /// </summary>
        public void Preview_MuteSound(bool mute)
        {
            NativeVideoCaptureApi.Preview_MuteSound(mute);
	    }

        /// <summary>
        /// Saves the current preview as a JPEG to disk.
        /// </summary>
        public void Preview_GetSnapshot(bool withOverlays, bool withBrowserOverlays)
        {
            pendingPreviewSnapshots++;
            // The counter is incremented before the native call, so it increases even when the
            // snapshot is not written.
            NativeVideoCaptureApi.Preview_GetSnapshot(withOverlays, withBrowserOverlays);
        }

        /// <summary>
        /// Shows the windows audio renderer properties dialog.
        /// </summary>
	    public void Preview_ShowAudioRendererProperties()
        {
            NativeVideoCaptureApi.Preview_ShowAudioRendererProperties();
	    }

        /// <summary>
        /// Shows the windows video renderer properties dialog.
        /// </summary>
	    public void Preview_ShowVideoRendererProperties()
        {
            NativeVideoCaptureApi.Preview_ShowVideoRendererProperties();
        }

        /// <summary>
        /// Deactivates EVR rendering during resizing.
        /// </summary>
	    public void Preview_StartResizing()
        {
            // This must be paired with Preview_StopResizing. Otherwise EVR rendering stays
            // disabled after the resize ends.
            NativeVideoCaptureApi.Preview_StartResizing();
	    }

        /// <summary>
        /// Activates EVR rendering after resizing.
        /// </summary>
	    public void Preview_StopResizing()
        {
            NativeVideoCaptureApi.Preview_StopResizing();
        }

        /// <summary>
        /// Set new video cropping in percent (range: 0.f -> 101.f, 101 equals no cropping).
        /// </summary>
	    public void Preview_SetCropping(double dbHorizontalCroppingPercent, double dbVerticalCroppingPercent)
        {
            // Values are percentages from 0 to 101, where 101 means no cropping at all. For
            // example, 50 and 101 crop horizontally only.
            NativeVideoCaptureApi.Preview_SetCropping(dbHorizontalCroppingPercent, dbVerticalCroppingPercent);
	    }

        /// <summary>
        /// An overlay PNG will be resized to the resolution of the browser-source.
        /// The name of the output thumbnail will have the name of the overlay-PNG and
        /// stored in the Obvoto/4Video/Thumbnails.*RESOLUTION_SUFFIX*.png folder next to the overlay-PNG.
        /// </summary>
        public void Preview_CreateOverlayThumbnail(int sceneIdx)
        {
            NativeVideoCaptureApi.Preview_CreateOverlayThumbnail(sceneIdx);
	    }

        /// <summary>
        /// Creates a thumbnail for all scenes.
        /// Same behaviour as Preview_CreateOverlayThumbnail except this method will create thumbnails
        /// for all existing scenes.
        /// </summary>
        public void Preview_CreateAllOverlayThumbnails(int numScenes)
        {
            // NumScenes is passed through as given. It should equal the number of scenes that
            // actually exist.
            NativeVideoCaptureApi.Preview_CreateAllOverlayThumbnails(numScenes);
	    }

        /// <summary>
        /// Temporarily ignores browser overlays.
        /// </summary>
        public void Preview_ShowOverlays(bool show)
        {
            NativeVideoCaptureApi.Preview_ShowOverlays(show);
	    }

        /// <summary>
        /// Allow preview to run at full frame rate.
        /// </summary>
        public void Preview_EnableFullFrameRate(bool enableFullFrameRate)
        {
            NativeVideoCaptureApi.Preview_EnableFullFrameRate(enableFullFrameRate);
        }

        /// <summary>
        /// Selects the audio tracks (EGCW_AUDIO_TRACK_* mask) heard in the preview.
        /// </summary>
        public void Preview_SelectAudioTracks(uint trackMask)
        {
            NativeVideoCaptureApi.Preview_SelectAudioTracks(trackMask);
        }
        #endregion
        #region Timeshift

        /// <summary>
        /// Activates the additional timeshift-buffer and gives necessary settings for this buffer.
        /// </summary>
	    public void Timeshift_Start(ref VideoCapture_TimeshiftSettings pSettings)
        {
            // The settings are passed by reference. The same struct type is also accepted by
            // Capture_StartCapturing_SetTimeshiftSettings.
            NativeVideoCaptureApi.Timeshift_Start(ref pSettings);
	    }

	    public void Timeshift_SetDelayMsec(long OffsetMsec)
        {
            // The offset is given in milliseconds. For example, 5000 sets a delay of five seconds.
            NativeVideoCaptureApi.Timeshift_SetDelayMsec(OffsetMsec);
	    }

        /// <summary>
        /// Deactivates/deletes the timeshift buffer.
        /// </summary>
        public void Timeshift_Stop()
        {
            NativeVideoCaptureApi.Timeshift_Stop();
        }
        #endregion
        #region Capture

        /// <summary>
        /// Sets new encoder settings.
        /// </summary>
        public void Capture_SetEncoderSettings(ref VideoCapture_EncoderSettings settings)
        {
            NativeVideoCaptureApi.Capture_SetEncoderSettings(ref settings);
	    }

        /// <summary>
        /// Starts capturing.
        /// </summary>
        public void Capture_StartCapturing(String filename, bool overwriteFile)
        {
            // OverwriteFile controls whether an existing file at filename may be replaced.
            NativeVideoCaptureApi.Capture_StartCapturing(filename, overwriteFile);
	    }

        /// <summary>
        /// Starts cpaturing and sets a new timeshift-buffer-config.
        /// </summary>
        public void Capture_StartCapturing_SetTimeshiftSettings(String filename, bool overwriteFile, ref VideoCapture_TimeshiftSettings timeshiftSettings)
        {
            // This starts recording and replaces the timeshift configuration in a single native
            // call, instead of making two separate calls.
            NativeVideoCaptureApi.Capture_StartCapturing_SetTimeshiftSettings(filename, overwriteFile, ref timeshiftSettings);
	    }

        /// <summary>
        /// Stops capturing and closes the file.
        /// </summary>
        public void Capture_StopCapturing()
        {
            NativeVideoCaptureApi.Capture_StopCapturing();
        }

        /// <summary>
        /// Gets actual output format.
        /// </summary>
        public void Capture_GetOutputFormat()
        {
            NativeVideoCaptureApi.Capture_GetOutputFormat();
        }

        /// <summary>
        /// Gets a screenshot of the window with the given window-handle.
        /// </summary>
        public void Capture_GetScreenshot(IntPtr hWindowHandle, int width, int height, byte[] pbBuffer, ref IntPtr buffersize, bool useRootWindow = false)
        {
            // Width and height are widened to IntPtr because the native side takes pointer-sized
            // dimensions. Buffersize is passed by reference, so the native side can report back
            // the number of bytes it used in pbBuffer.
            NativeVideoCaptureApi.Capture_GetScreenshot(hWindowHandle, (IntPtr)width, (IntPtr)height, pbBuffer, ref buffersize, useRootWindow);
        }
        #endregion
        #region Streaming

            /// <summary>
            /// Starts streaming.
            /// </summary>  
            public void Streaming_Start(ref VideoCapture_StreamingSettings settings)
            {
                // The settings struct is passed by reference to the native side.
                NativeVideoCaptureApi.Streaming_Start(ref settings);
            }

            /// <summary>
            /// Stops streaming.
            /// </summary>

            public void Streaming_Stop()
            {
                NativeVideoCaptureApi.Streaming_Stop();
            }

            /// <summary>
            /// Gets the streaming profile.
            /// </summary>
            public VideoCapture_VidEncProfile Streaming_GetProfile(bool useSoftwareTranscoding, int customOverallBitrateKbps, out bool allowFullFrameRate)
            {
                // AllowFullFrameRate is always assigned by the native call. Its value can be
                // passed on to Preview_EnableFullFrameRate.
                return NativeVideoCaptureApi.Streaming_GetProfile(useSoftwareTranscoding, customOverallBitrateKbps, out allowFullFrameRate);
            }

            /// <summary>
            /// Defines whether to preview the live stream.
            /// In general the preview stream is twice as large as the ingest stream, therefore this should not be enabled when the preview is not required.
            /// </summary>
            public void Streaming_PreviewLiveStream(bool previewLiveStream)
            {
                // The preview stream is roughly twice as large as the ingest stream. Enable it
                // only while the preview is actually shown.
                NativeVideoCaptureApi.Streaming_PreviewLiveStream(previewLiveStream);
            }

        #endregion
    }
}
