/*
 * Keeps one private delegate field per callback of this partial class derived from Api, and
 * exposes some of them as public events whose add and remove accessors update the backing field
 * without locks. Each accessor takes a snapshot of the field, builds a new invocation list with
 * Delegate.Combine or Delegate.Remove, and publishes it with Interlocked.CompareExchange. If
 * another thread swapped the field in between, the accessor retries. Because of this, concurrent
 * subscribes and unsubscribes on the same event never overwrite each other's change. Two integer
 * counters and a native device handle holder are also kept as instance state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
	public partial class VideoCaptureApiEx : Api
	{
		/// <summary>
		/// Backing list for CommonExceptionDetected. It is null while nobody is subscribed, because
		/// a delegate field defaults to null and Delegate.Remove returns null when the last handler
		/// leaves.
		/// </summary>
		private ExceptionInfoData_Delegate exceptionInfoDataHandler;

		/// <summary>
		/// Backing list for DeviceAdded. It has the same delegate type as deviceRemovedHandler, so
		/// one method can subscribe to both events.
		/// </summary>
		private DeviceInfoData_Delegate deviceAddedHandler;

		/// <summary>
		/// Backing list for DeviceRemoved, updated only through that event's accessors below.
		/// </summary>
		private DeviceInfoData_Delegate deviceRemovedHandler;

		/// <summary>
		/// Backing list for DeviceInitialized. It shares its delegate type with
		/// deviceReleasedHandler.
		/// </summary>
		private DeviceResponse_Delegate deviceInitializedHandler;

		/// <summary>
		/// Backing list for DeviceReleased.
		/// </summary>
		private DeviceResponse_Delegate deviceReleasedHandler;

		/// <summary>
		/// Backing list for DeviceReadEdid. Like the other BoolDelegate fields up to
		/// deviceWriteFirmwareHandler, it is changed only by compare-and-swap in its event
		/// accessors.
		/// </summary>
		private BoolDelegate deviceReadEdidHandler;

		/// <summary>
		/// Backing list for DeviceWriteEdid.
		/// </summary>
		private BoolDelegate deviceWriteEdidHandler;

		/// <summary>
		/// Backing list for DeviceSetLatchPhase.
		/// </summary>
		private BoolDelegate deviceSetLatchPhaseHandler;

		/// <summary>
		/// Backing list for DeviceSetColorRange.
		/// </summary>
		private BoolDelegate deviceSetColorRangeHandler;

		/// <summary>
		/// Backing list for DeviceNewerFirmwareAvailable.
		/// </summary>
		private BoolDelegate deviceNewerFirmwareAvailableHandler;

		/// <summary>
		/// Backing list for DeviceWriteFirmware, the last field in this part of the class that has
		/// a public event over it.
		/// </summary>
		private BoolDelegate deviceWriteFirmwareHandler;

		/// <summary>
		/// Holds a BoolDelegate list. Like every delegate field here, it starts as null until
		/// something assigns it.
		/// </summary>
		private BoolDelegate deviceSetUsbPipeModeHandler;

		private BoolDelegate deviceEnableInterlacedVideoHandler;

		private GetStatistics_Delegate deviceGetStatisticsHandler;

		private DroppedFramesInfo_Delegate deviceDroppedFramesInfoHandler;

		/// <summary>
		/// Holds a VideoPreviewStartedResponse_Delegate list, which uses a different delegate type
		/// from the BoolDelegate fields around it.
		/// </summary>
		private VideoPreviewStartedResponse_Delegate previewStartedHandler;

		private BoolDelegate previewStoppedHandler;

		private BoolDelegate previewEnableDecodingHandler;

		private BoolDelegate previewVideoWindowSetHandler;

		private BoolDelegate previewVideoWindowUpdatedHandler;

		private BoolDelegate previewVideoWindowRedrawnHandler;

		private BoolDelegate previewDisplayModeChangedHandler;

		private BoolDelegate previewMuteSoundHandler;

		/// <summary>
		/// Uses BitmapDelegate rather than BoolDelegate, as does playerGetSnapshotHandler.
		/// </summary>
		private BitmapDelegate previewGetSnapshotHandler;

		private BoolDelegate previewStartResizingHandler;

		private BoolDelegate previewStopResizingHandler;

		private SizeDelegate previewAspectRatioChangedHandler;

		private BoolDelegate previewSetCroppingHandler;

		private VideoPreviewGetOVThumbnailResponse_Delegate overlayThumbnailHandler;

		private BoolDelegate previewAllOverlayThumbnailsCreatedHandler;

		private BoolDelegate previewEnableFullFrameRateChangedHandler;

		private BoolDelegate timeshiftStartHandler;

		private BoolDelegate timeshiftSetDelayMsecHandler;

		private BoolDelegate timeshiftStopHandler;

		/// <summary>
		/// Unlike most fields here, this name carries no Handler suffix. The same holds for
		/// captureState, captureGetOutputFormat, captureOutputFormatChanged, streamingError and
		/// streamingFirstDataSent.
		/// </summary>
		private PlayerStateResponse_Delegate captureStarted;

		private BoolDelegate captureStoppedHandler;

		private RecordingState_Delegate captureState;

		private BoolDelegate captureSettingsSetHandler;

		private VideoFormatResponse_Delegate captureGetOutputFormat;

		/// <summary>
		/// Typed as System.Windows.Forms.MethodInvoker, a parameterless void delegate, rather than
		/// one of the Api delegate types.
		/// </summary>
		private MethodInvoker captureOutputFormatChanged;

		private HttpStatusDelegate httpStatusHandler;

		private BoolDelegate streamingStoppedHandler;

		private StreamingError_Delegate streamingError;

		private VoidDelegate streamingFirstDataSent;

		/// <summary>
		/// Shares StreamingFrameRate_Delegate with the following field, so one method can be
		/// attached to both.
		/// </summary>
		private StreamingFrameRate_Delegate streamingFrameRateDataSentHandler;

		private StreamingFrameRate_Delegate streamingFrameRateDataEncodedHandler;

		private BoolDelegate streamingPreviewLiveStreamHandler;

		private GetCodecs_Delegate streamingGetAvailableEncodersHandler;

		private VoidDelegate streamingAvailableEncodersChangedHandler;

		private GetCodecs_Delegate streamingGetAvailableDecodersHandler;

		private VoidDelegate streamingAvailableDecodersChangedHandler;

		private VideoInputResponse_Delegate videoInputHandler;

		private VideoSignalState_Delegate videoSignalStateHandler;

		private VideoSetResponse_Delegate videoBrightnessSetHandler;

		private VideoSetResponse_Delegate videoContrastSetHandler;

		private VideoSetResponse_Delegate videoHueSetHandler;

		private VideoSetResponse_Delegate videoSaturationSetHandler;

		private VideoFormatResponse_Delegate videoGetInputFormatHandler;

		private MethodInvoker videoInputFormatChangedHandler;

		private ProtectionStatusChanged_Delegate protectionStatusChangedHandler;

		private ProtectionActivationChanged_Delegate protectionActivatedHandler;

		private ProtectionActivationChanged_Delegate protectionDeactivatedHandler;

		private AudioGainResponse_Delegate audioAnalogGainHandler;

		private AudioGainResponse_Delegate audioDigitalGainHandler;

		private BoolDelegate audioModeHandler;

		private AudioLevel_Delegate audioLevelHandler;

		private DubbingResponse_Delegate dubbingStartedHandler;

		private DubbingResponse_Delegate dubbingStoppedHandler;

		private AudioLevel_Delegate dubbingLevelHandler;

		private VoidDelegate dubbingDeviceAddedHandler;

		private VoidDelegate dubbingDeviceRemovedHandler;

		private DubbingGetDevices_Delegate dubbingDevicesHandler;

		private WebcamGetDevices_Delegate webcamDevicesHandler;

		private OverlayStartedResponse_Delegate webcamStartedHandler;

		private BoolDelegate webcamStoppedHandler;

		/// <summary>
		/// A public field, not an event. Outside code can therefore assign it outright, replacing
		/// every stored handler, and can invoke it directly. The compare-and-swap accessors used
		/// for the events do not apply to it.
		/// </summary>
		public BoolDelegate WebcamTrackEnabled;

		private BoolDelegate webcamVideoWindowUpdatedHandler;

		/// <summary>
		/// The names boolHandler25 through voidHandler7 are kept as they stand. Only their delegate
		/// types are visible here.
		/// </summary>
		private BoolDelegate boolHandler25;

		private VoidDelegate voidHandler6;

		private BoolDelegate boolHandler26;

		private VideoSetResponse_Delegate videoSetHandler5;

		private VideoSetResponse_Delegate videoSetHandler6;

		private VideoSetResponse_Delegate videoSetHandler7;

		private VideoSetResponse_Delegate videoSetHandler8;

		private BoolDelegate boolHandler27;

		private OverlayStartedResponse_Delegate overlayStartedHandler2;

		private BoolDelegate boolHandler28;

		private VoidDelegate voidHandler7;

		private OverlayStartedResponse_Delegate browserOverlayStartedHandler;

		/// <summary>
		/// Four fields numbered 1 to 4 share BrowserOverlayResponse_Delegate with the four named
		/// browserOverlay fields after them.
		/// </summary>
		private BrowserOverlayResponse_Delegate browserOverlayHandler1;

		private BrowserOverlayResponse_Delegate browserOverlayHandler2;

		private BrowserOverlayResponse_Delegate browserOverlayHandler3;

		private BrowserOverlayResponse_Delegate browserOverlayHandler4;

		private BrowserOverlayResponse_Delegate browserOverlayRefreshedHandler;

		private BrowserOverlayResponse_Delegate browserOverlayLivePreviewEnabledHandler;

		private BrowserOverlayResponse_Delegate browserOverlayReloadedHandler;

		private BrowserOverlayResponse_Delegate browserOverlayNewPreviewFrameHandler;

		private PlayerOpenResponse_Delegate playerOpenHandler;

		private BoolDelegate playerClosedHandler;

		private BoolDelegate playerPositionSetHandler;

		private BoolDelegate playerVideoWindowSetHandler;

		private BoolDelegate playerVideoWindowUpdatedHandler;

		private BoolDelegate playerVideoWindowRedrawnHandler;

		private BoolDelegate playerDisplayModeChangedHandler;

		private BitmapDelegate playerGetSnapshotHandler;

		private PlayerMuteSoundResponse_Delegate playerMuteSoundHandler;

		private SizeDelegate playerAspectRatioChangedHandler;

		private PlayerGetThumbnailResponse_Delegate playerGetThumbnailHandler;

		private PropertyItem_Delegate playerClipExportedHandler;

		/// <summary>
		/// Several multiplexer fields use IntPtrDelegate, so one method of that shape can be
		/// attached to any of them.
		/// </summary>
		private IntPtrDelegate multiplexerStartedHandler;

		/// <summary>
		/// Typed as IntPtrBoolRefDelegate, whose name suggests a by-reference bool parameter. Its
		/// declaration is not part of this class.
		/// </summary>
		private IntPtrBoolRefDelegate intPtrBoolRefHandler;

		private MuxProgressResponse_Delegate multiplexerProgressHandler;

		private IntPtrDelegate multiplexerStoppedSuccessHandler;

		private IntPtrDelegate multiplexerStoppedAbortHandler;

		private IntPtrDelegate multiplexerStoppedErrorHandler;

		private IntPtrDelegate multiplexerStoppedErrorDiskSpaceHandler;

		private VoidDelegate multiplexerStoppedAbortAllHandler;

		private BoolDelegate librarySetDirectoryPathHandler;

		private StringCollectionDelegate libraryGroupByMenuPropertyIdsHandler;

		private StringCollectionDelegate libraryGroupsHandler;

		private PropertyItemList_Delegate libraryFilteredItemsHandler;

		private BoolDelegate librarySetPropertyItemHandler;

		private PropertyItem_Delegate libraryGetPropertyItemHandler;

		private PropertyItem_Delegate libraryAddPropertyItemHandler;

		private BoolDelegate libraryRemovePropertyItemHandler;

		private BoolDelegate libraryUpdateShareItemHandler;

		private AutoCompletionResponse_Delegate autoCompletionHandler;

		/// <summary>
		/// Uses IntDelegate, as does apiLiteSaveFlashbackBufferHandler. The other apiLite fields
		/// take VoidDelegate.
		/// </summary>
		private IntDelegate apiLiteSelectSceneHandler;

		private VoidDelegate apiLiteStartRecordingHandler;

		private VoidDelegate apiLiteStopRecordingHandler;

		private VoidDelegate apiLiteSaveScreenshotHandler;

		private IntDelegate apiLiteSaveFlashbackBufferHandler;

		private VoidDelegate apiLiteStartStreamingHandler;

		private VoidDelegate apiLiteStopStreamingHandler;

		private VoidDelegate apiLiteActivateCommentaryHandler;

		private VoidDelegate apiLiteDeactivateCommentaryHandler;

		/// <summary>
		/// Instance of the nested NativeVideoCaptureApi.DeviceHandleHolder type. It is null until
		/// assigned.
		/// </summary>
		private NativeVideoCaptureApi.DeviceHandleHolder deviceHandle;

		/// <summary>
		/// Integer counter that starts at zero as a field default.
		/// </summary>
		private int pendingPreviewSnapshots;

		/// <summary>
		/// Integer counter that starts at zero as a field default, kept separate from
		/// pendingPreviewSnapshots.
		/// </summary>
		private int pendingPlayerSnapshots;

		/// <summary>
		/// Event with explicit accessors over exceptionInfoDataHandler. Every event below repeats
		/// this exact pattern, differing only in delegate type and backing field.
		/// </summary>
		public event ExceptionInfoData_Delegate CommonExceptionDetected
		{
			// Lock-free subscribe. It loops until its own combined list is the one stored in the
			// field.
			add
			{
				// Take an initial snapshot. After a failed swap, CompareExchange's return value
				// becomes the next snapshot, so the field is not re-read at the top of each pass.
				ExceptionInfoData_Delegate exceptionInfoData_Delegate = exceptionInfoDataHandler;
				ExceptionInfoData_Delegate exceptionInfoData_Delegate2;
				// Each pass rebuilds the list from the latest snapshot, so a handler added by
				// another thread in between is kept rather than dropped.
				do
				{
					exceptionInfoData_Delegate2 = exceptionInfoData_Delegate;
					// Combine returns value itself when the snapshot is null, and returns the
					// snapshot unchanged when value is null. Adding a handler already present
					// appends a second copy, which then runs twice.
					ExceptionInfoData_Delegate value2 = (ExceptionInfoData_Delegate)Delegate.Combine(exceptionInfoData_Delegate2, value);
					// Stores value2 only if the field still holds the snapshot, and returns
					// whatever the field held. Example: threads adding A and B both see null; A's
					// swap succeeds, B's returns A, so B loops and stores A+B.
					exceptionInfoData_Delegate = Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref exceptionInfoDataHandler, value2, exceptionInfoData_Delegate2);
				}
				while ((object)exceptionInfoData_Delegate != exceptionInfoData_Delegate2);
			}
			// Lock-free unsubscribe, with the same retry loop as add.
			remove
			{
				ExceptionInfoData_Delegate exceptionInfoData_Delegate = exceptionInfoDataHandler;
				ExceptionInfoData_Delegate exceptionInfoData_Delegate2;
				// The loop test casts to object so that it compares references. The delegate ==
				// operator compares invocation lists by value, so an equal-but-different list
				// could end the loop wrongly.
				do
				{
					exceptionInfoData_Delegate2 = exceptionInfoData_Delegate;
					// Remove drops the last occurrence of value's invocation list. It returns null
					// when nothing remains, and returns the snapshot unchanged when value is
					// absent, so unsubscribing an unknown handler is a silent no-op.
					ExceptionInfoData_Delegate value2 = (ExceptionInfoData_Delegate)Delegate.Remove(exceptionInfoData_Delegate2, value);
					// The swap must target the same field that was read at the start of the
					// accessor. In this pattern each accessor names its field twice, and both
					// names must change together.
					exceptionInfoData_Delegate = Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref exceptionInfoDataHandler, value2, exceptionInfoData_Delegate2);
				}
				while ((object)exceptionInfoData_Delegate != exceptionInfoData_Delegate2);
			}
		}

		/// <summary>
		/// Same compare-and-swap accessors as above, over deviceAddedHandler.
		/// </summary>
		public event DeviceInfoData_Delegate DeviceAdded
		{
			add
			{
				DeviceInfoData_Delegate deviceInfoData_Delegate = deviceAddedHandler;
				DeviceInfoData_Delegate deviceInfoData_Delegate2;
				do
				{
					deviceInfoData_Delegate2 = deviceInfoData_Delegate;
					DeviceInfoData_Delegate value2 = (DeviceInfoData_Delegate)Delegate.Combine(deviceInfoData_Delegate2, value);
					// If a remove on DeviceAdded runs at the same moment, one of the two swaps
					// fails and retries from the other's result.
					deviceInfoData_Delegate = Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref deviceAddedHandler, value2, deviceInfoData_Delegate2);
				}
				while ((object)deviceInfoData_Delegate != deviceInfoData_Delegate2);
			}
			remove
			{
				DeviceInfoData_Delegate deviceInfoData_Delegate = deviceAddedHandler;
				DeviceInfoData_Delegate deviceInfoData_Delegate2;
				do
				{
					deviceInfoData_Delegate2 = deviceInfoData_Delegate;
					DeviceInfoData_Delegate value2 = (DeviceInfoData_Delegate)Delegate.Remove(deviceInfoData_Delegate2, value);
					deviceInfoData_Delegate = Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref deviceAddedHandler, value2, deviceInfoData_Delegate2);
				}
				while ((object)deviceInfoData_Delegate != deviceInfoData_Delegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceRemovedHandler.
		/// </summary>
		public event DeviceInfoData_Delegate DeviceRemoved
		{
			add
			{
				DeviceInfoData_Delegate deviceInfoData_Delegate = deviceRemovedHandler;
				DeviceInfoData_Delegate deviceInfoData_Delegate2;
				do
				{
					deviceInfoData_Delegate2 = deviceInfoData_Delegate;
					DeviceInfoData_Delegate value2 = (DeviceInfoData_Delegate)Delegate.Combine(deviceInfoData_Delegate2, value);
					deviceInfoData_Delegate = Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref deviceRemovedHandler, value2, deviceInfoData_Delegate2);
				}
				while ((object)deviceInfoData_Delegate != deviceInfoData_Delegate2);
			}
			remove
			{
				DeviceInfoData_Delegate deviceInfoData_Delegate = deviceRemovedHandler;
				DeviceInfoData_Delegate deviceInfoData_Delegate2;
				do
				{
					deviceInfoData_Delegate2 = deviceInfoData_Delegate;
					DeviceInfoData_Delegate value2 = (DeviceInfoData_Delegate)Delegate.Remove(deviceInfoData_Delegate2, value);
					deviceInfoData_Delegate = Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref deviceRemovedHandler, value2, deviceInfoData_Delegate2);
				}
				while ((object)deviceInfoData_Delegate != deviceInfoData_Delegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceInitializedHandler.
		/// </summary>
		public event DeviceResponse_Delegate DeviceInitialized
		{
			add
			{
				DeviceResponse_Delegate deviceResponse_Delegate = deviceInitializedHandler;
				DeviceResponse_Delegate deviceResponse_Delegate2;
				do
				{
					deviceResponse_Delegate2 = deviceResponse_Delegate;
					DeviceResponse_Delegate value2 = (DeviceResponse_Delegate)Delegate.Combine(deviceResponse_Delegate2, value);
					deviceResponse_Delegate = Interlocked.CompareExchange<DeviceResponse_Delegate>(ref deviceInitializedHandler, value2, deviceResponse_Delegate2);
				}
				while ((object)deviceResponse_Delegate != deviceResponse_Delegate2);
			}
			remove
			{
				DeviceResponse_Delegate deviceResponse_Delegate = deviceInitializedHandler;
				DeviceResponse_Delegate deviceResponse_Delegate2;
				do
				{
					deviceResponse_Delegate2 = deviceResponse_Delegate;
					// Removing the only subscriber leaves deviceInitializedHandler null.
					DeviceResponse_Delegate value2 = (DeviceResponse_Delegate)Delegate.Remove(deviceResponse_Delegate2, value);
					deviceResponse_Delegate = Interlocked.CompareExchange<DeviceResponse_Delegate>(ref deviceInitializedHandler, value2, deviceResponse_Delegate2);
				}
				while ((object)deviceResponse_Delegate != deviceResponse_Delegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceReleasedHandler.
		/// </summary>
		public event DeviceResponse_Delegate DeviceReleased
		{
			add
			{
				DeviceResponse_Delegate deviceResponse_Delegate = deviceReleasedHandler;
				DeviceResponse_Delegate deviceResponse_Delegate2;
				do
				{
					deviceResponse_Delegate2 = deviceResponse_Delegate;
					DeviceResponse_Delegate value2 = (DeviceResponse_Delegate)Delegate.Combine(deviceResponse_Delegate2, value);
					deviceResponse_Delegate = Interlocked.CompareExchange<DeviceResponse_Delegate>(ref deviceReleasedHandler, value2, deviceResponse_Delegate2);
				}
				while ((object)deviceResponse_Delegate != deviceResponse_Delegate2);
			}
			remove
			{
				DeviceResponse_Delegate deviceResponse_Delegate = deviceReleasedHandler;
				DeviceResponse_Delegate deviceResponse_Delegate2;
				do
				{
					deviceResponse_Delegate2 = deviceResponse_Delegate;
					DeviceResponse_Delegate value2 = (DeviceResponse_Delegate)Delegate.Remove(deviceResponse_Delegate2, value);
					deviceResponse_Delegate = Interlocked.CompareExchange<DeviceResponse_Delegate>(ref deviceReleasedHandler, value2, deviceResponse_Delegate2);
				}
				while ((object)deviceResponse_Delegate != deviceResponse_Delegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceReadEdidHandler, using BoolDelegate. All six BoolDelegate events
		/// below share this signature.
		/// </summary>
		public event BoolDelegate DeviceReadEdid
		{
			add
			{
				BoolDelegate boolDelegate = deviceReadEdidHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceReadEdidHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceReadEdidHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceReadEdidHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceWriteEdidHandler.
		/// </summary>
		public event BoolDelegate DeviceWriteEdid
		{
			add
			{
				BoolDelegate boolDelegate = deviceWriteEdidHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceWriteEdidHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceWriteEdidHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceWriteEdidHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceSetLatchPhaseHandler.
		/// </summary>
		public event BoolDelegate DeviceSetLatchPhase
		{
			add
			{
				BoolDelegate boolDelegate = deviceSetLatchPhaseHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceSetLatchPhaseHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceSetLatchPhaseHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceSetLatchPhaseHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceSetColorRangeHandler.
		/// </summary>
		public event BoolDelegate DeviceSetColorRange
		{
			add
			{
				BoolDelegate boolDelegate = deviceSetColorRangeHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceSetColorRangeHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceSetColorRangeHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceSetColorRangeHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceNewerFirmwareAvailableHandler.
		/// </summary>
		public event BoolDelegate DeviceNewerFirmwareAvailable
		{
			add
			{
				BoolDelegate boolDelegate = deviceNewerFirmwareAvailableHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceNewerFirmwareAvailableHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceNewerFirmwareAvailableHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceNewerFirmwareAvailableHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}

		/// <summary>
		/// Same pattern over deviceWriteFirmwareHandler.
		/// </summary>
		public event BoolDelegate DeviceWriteFirmware
		{
			add
			{
				BoolDelegate boolDelegate = deviceWriteFirmwareHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					// Combining with a null snapshot stores value alone. For a single subscriber
					// the field then holds exactly that delegate instance.
					BoolDelegate value2 = (BoolDelegate)Delegate.Combine(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceWriteFirmwareHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
			remove
			{
				BoolDelegate boolDelegate = deviceWriteFirmwareHandler;
				BoolDelegate boolDelegate2;
				do
				{
					boolDelegate2 = boolDelegate;
					// If another thread removed the same handler first, this pass retries on the
					// new snapshot. Remove then finds nothing to drop and the swap stores that
					// snapshot unchanged.
					BoolDelegate value2 = (BoolDelegate)Delegate.Remove(boolDelegate2, value);
					boolDelegate = Interlocked.CompareExchange<BoolDelegate>(ref deviceWriteFirmwareHandler, value2, boolDelegate2);
				}
				while ((object)boolDelegate != boolDelegate2);
			}
		}
	}
}
