/*
 * Lets callers attach and detach handlers for sixteen public events on VideoCaptureApiEx, covering
 * exceptions, device arrival and removal, device setup steps, statistics, dropped frames and
 * preview start. Each event keeps its invocation list in its own delegate field, and its add and
 * remove accessors update that field without taking a lock. Each accessor uses the same
 * compare-and-swap loop: read the field, build a new combined or reduced delegate from that
 * snapshot, and publish it with Interlocked.CompareExchange only if the field still holds the
 * snapshot. If it does not, the accessor retries, so subscribers on different threads do not
 * overwrite each other's changes. Whoever reads a field sees either the old invocation list or the
 * new one, never one half-built.
 */
namespace Obvoto.VideoCapture
{
    using System;

    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Handlers for CommonExceptionDetected live in exceptionInfoDataHandler. Both accessors
        /// replace that field with a new delegate instead of changing the existing one, because
        /// delegate instances are immutable.
        /// </summary>
        public event ExceptionInfoData_Delegate CommonExceptionDetected
        {
            add
            {
                // Holds the snapshot that each pass compares against. It is reassigned inside the
                // loop so that a retry always works from the latest value seen.
                ExceptionInfoData_Delegate infoData_Delegate2;
// The field is read directly only once. On later passes, the value returned by CompareExchange
// serves as the fresh read.
ExceptionInfoData_Delegate exceptionInfoDataHandler = this.exceptionInfoDataHandler;
do
{
    // Fixes the snapshot before building the new list, so the comparison and the combined delegate
    // refer to the same invocation list.
    infoData_Delegate2 = exceptionInfoDataHandler;
    // Combine adds value to the end of the snapshot's list, so handlers run in subscription order,
    // and returns a new delegate; a null snapshot yields value itself. CompareExchange stores the
    // result only if the field still equals the snapshot and always returns what the field held.
    // Example: the snapshot is A, but another thread has meanwhile stored A+B. The call returns
    // A+B, which does not match A, so the loop runs again and stores A+B+value instead of losing
    // B.
    exceptionInfoDataHandler = System.Threading.Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref this.exceptionInfoDataHandler, (ExceptionInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (exceptionInfoDataHandler != infoData_Delegate2);
            }
            // Removal follows the same loop, with Delegate.Remove in place of Combine.
            remove
            {
                ExceptionInfoData_Delegate infoData_Delegate2;
// Same single initial read as in add; every later pass uses the value returned by the exchange.
ExceptionInfoData_Delegate exceptionInfoDataHandler = this.exceptionInfoDataHandler;
do
{
    infoData_Delegate2 = exceptionInfoDataHandler;
    // Remove drops only the last occurrence of value, so a handler subscribed twice is still
    // subscribed once after one removal. If value is absent, Remove returns the snapshot
    // unchanged; the exchange writes back the same list and the loop ends after one pass. Removing
    // the only handler leaves the field null.
    exceptionInfoDataHandler = System.Threading.Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref this.exceptionInfoDataHandler, (ExceptionInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (exceptionInfoDataHandler != infoData_Delegate2);
            }
        }

        /// <summary>
        /// DeviceAdded and DeviceRemoved both use DeviceInfoData_Delegate but keep separate fields.
        /// A handler attached to one is never placed in the other's list.
        /// </summary>
        public event DeviceInfoData_Delegate DeviceAdded
        {
            add
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate deviceAddedHandler = this.deviceAddedHandler;
do
{
    infoData_Delegate2 = deviceAddedHandler;
    // Under contention this loop may run several times. Each failed pass builds a combined
    // delegate and then discards it.
    deviceAddedHandler = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.deviceAddedHandler, (DeviceInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (deviceAddedHandler != infoData_Delegate2);
            }
            remove
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate deviceAddedHandler = this.deviceAddedHandler;
do
{
    infoData_Delegate2 = deviceAddedHandler;
    // Unsubscribing from DeviceAdded changes only deviceAddedHandler; a matching handler on
    // DeviceRemoved stays attached.
    deviceAddedHandler = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.deviceAddedHandler, (DeviceInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (deviceAddedHandler != infoData_Delegate2);
            }
        }

        /// <summary>
        /// A method subscribed to both DeviceAdded and DeviceRemoved ends up in two independent
        /// invocation lists. Each list has to be cleared separately.
        /// </summary>
        public event DeviceInfoData_Delegate DeviceRemoved
        {
            add
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate deviceRemovedHandler = this.deviceRemovedHandler;
do
{
    infoData_Delegate2 = deviceRemovedHandler;
    // Subscribing null leaves the list as it was: Combine returns the snapshot, and the exchange
    // writes back the same value.
    deviceRemovedHandler = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.deviceRemovedHandler, (DeviceInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (deviceRemovedHandler != infoData_Delegate2);
            }
            remove
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate deviceRemovedHandler = this.deviceRemovedHandler;
do
{
    infoData_Delegate2 = deviceRemovedHandler;
    // Remove with a null value also returns the snapshot, so unsubscribing null changes nothing.
    deviceRemovedHandler = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.deviceRemovedHandler, (DeviceInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (deviceRemovedHandler != infoData_Delegate2);
            }
        }

        /// <summary>
        /// DeviceInitialized and DeviceReleased share the DeviceResponse_Delegate type, each with
        /// its own field, deviceInitializedHandler and deviceReleasedHandler.
        /// </summary>
        public event DeviceResponse_Delegate DeviceInitialized
        {
            add
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate deviceInitializedHandler = this.deviceInitializedHandler;
do
{
    response_Delegate2 = deviceInitializedHandler;
    // The cast is needed because Combine is declared to return the base Delegate type. When both
    // inputs have this delegate type, the result has it too, or is null.
    deviceInitializedHandler = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.deviceInitializedHandler, (DeviceResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (deviceInitializedHandler != response_Delegate2);
            }
            remove
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate deviceInitializedHandler = this.deviceInitializedHandler;
do
{
    response_Delegate2 = deviceInitializedHandler;
    // A retry here means another thread changed deviceInitializedHandler between the read and the
    // exchange. The removal is then applied to that newer list.
    deviceInitializedHandler = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.deviceInitializedHandler, (DeviceResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (deviceInitializedHandler != response_Delegate2);
            }
        }

        /// <summary>
        /// DeviceReleased keeps its handlers apart from DeviceInitialized, so attaching to one
        /// never affects the other.
        /// </summary>
        public event DeviceResponse_Delegate DeviceReleased
        {
            add
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate deviceReleasedHandler = this.deviceReleasedHandler;
do
{
    response_Delegate2 = deviceReleasedHandler;
    // Subscribing the same handler twice adds it twice, and it will then run twice each time the
    // event is raised.
    deviceReleasedHandler = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.deviceReleasedHandler, (DeviceResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (deviceReleasedHandler != response_Delegate2);
            }
            remove
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate deviceReleasedHandler = this.deviceReleasedHandler;
do
{
    response_Delegate2 = deviceReleasedHandler;
    // The loop ends once the value returned by the exchange matches the snapshot, which means this
    // pass's reduced list was stored.
    deviceReleasedHandler = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.deviceReleasedHandler, (DeviceResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (deviceReleasedHandler != response_Delegate2);
            }
        }

        /// <summary>
        /// DeviceReadEdid is the first of eight events typed Obvoto.BaseClasses.BoolDelegate,
        /// running through DeviceEnableInterlacedVideo. Each of them has its own field.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceReadEdid
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceReadEdidHandler = this.deviceReadEdidHandler;
do
{
    boolDelegate2 = deviceReadEdidHandler;
    // The field keeps its last published list until the exchange succeeds, so readers never see an
    // empty list in the middle of an update.
    deviceReadEdidHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceReadEdidHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceReadEdidHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceReadEdidHandler = this.deviceReadEdidHandler;
do
{
    boolDelegate2 = deviceReadEdidHandler;
    // Removing a handler that was never added to deviceReadEdidHandler leaves the field as it was,
    // with no exception.
    deviceReadEdidHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceReadEdidHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceReadEdidHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceWriteEdid shares its delegate type with DeviceReadEdid, but subscribers stay
        /// separate because each event has its own field.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceWriteEdid
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceWriteEdidHandler = this.deviceWriteEdidHandler;
do
{
    boolDelegate2 = deviceWriteEdidHandler;
    // Concurrent subscriptions from two threads both take effect. The thread whose exchange fails
    // rebuilds its list from the winner's result.
    deviceWriteEdidHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceWriteEdidHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceWriteEdidHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceWriteEdidHandler = this.deviceWriteEdidHandler;
do
{
    boolDelegate2 = deviceWriteEdidHandler;
    deviceWriteEdidHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceWriteEdidHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceWriteEdidHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// Handlers for DeviceSetLatchPhase are stored in deviceSetLatchPhaseHandler only, and are
        /// updated with the same lock-free loop.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceSetLatchPhase
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetLatchPhaseHandler = this.deviceSetLatchPhaseHandler;
do
{
    boolDelegate2 = deviceSetLatchPhaseHandler;
    // No lock is held at any point, so a thread that stalls during subscription cannot block other
    // subscribers. They simply succeed, and the stalled thread retries later.
    deviceSetLatchPhaseHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetLatchPhaseHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceSetLatchPhaseHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetLatchPhaseHandler = this.deviceSetLatchPhaseHandler;
do
{
    boolDelegate2 = deviceSetLatchPhaseHandler;
    deviceSetLatchPhaseHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetLatchPhaseHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceSetLatchPhaseHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceSetColorRange follows the same pattern, using deviceSetColorRangeHandler as its
        /// store.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceSetColorRange
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetColorRangeHandler = this.deviceSetColorRangeHandler;
do
{
    boolDelegate2 = deviceSetColorRangeHandler;
    // The list is ordered by successful exchange. When two threads race, whichever swaps first is
    // invoked earlier.
    deviceSetColorRangeHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetColorRangeHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceSetColorRangeHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetColorRangeHandler = this.deviceSetColorRangeHandler;
do
{
    boolDelegate2 = deviceSetColorRangeHandler;
    deviceSetColorRangeHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetColorRangeHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceSetColorRangeHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceNewerFirmwareAvailable keeps its subscribers in
        /// deviceNewerFirmwareAvailableHandler.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceNewerFirmwareAvailable
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceNewerFirmwareAvailableHandler = this.deviceNewerFirmwareAvailableHandler;
do
{
    boolDelegate2 = deviceNewerFirmwareAvailableHandler;
    deviceNewerFirmwareAvailableHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceNewerFirmwareAvailableHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceNewerFirmwareAvailableHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceNewerFirmwareAvailableHandler = this.deviceNewerFirmwareAvailableHandler;
do
{
    boolDelegate2 = deviceNewerFirmwareAvailableHandler;
    // After the last handler is removed the field becomes null, and the next add starts a new list
    // from value alone.
    deviceNewerFirmwareAvailableHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceNewerFirmwareAvailableHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceNewerFirmwareAvailableHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceWriteFirmware uses the shared BoolDelegate type with its own field,
        /// deviceWriteFirmwareHandler.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceWriteFirmware
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceWriteFirmwareHandler = this.deviceWriteFirmwareHandler;
do
{
    boolDelegate2 = deviceWriteFirmwareHandler;
    // A retry builds its list from the value CompareExchange returned, not from the original
    // snapshot, so a competing subscription is included.
    deviceWriteFirmwareHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceWriteFirmwareHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceWriteFirmwareHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceWriteFirmwareHandler = this.deviceWriteFirmwareHandler;
do
{
    boolDelegate2 = deviceWriteFirmwareHandler;
    deviceWriteFirmwareHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceWriteFirmwareHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceWriteFirmwareHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// Subscribers to DeviceSetUsbPipeMode are held in deviceSetUsbPipeModeHandler.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceSetUsbPipeMode
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetUsbPipeModeHandler = this.deviceSetUsbPipeModeHandler;
do
{
    boolDelegate2 = deviceSetUsbPipeModeHandler;
    deviceSetUsbPipeModeHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetUsbPipeModeHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceSetUsbPipeModeHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceSetUsbPipeModeHandler = this.deviceSetUsbPipeModeHandler;
do
{
    boolDelegate2 = deviceSetUsbPipeModeHandler;
    deviceSetUsbPipeModeHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceSetUsbPipeModeHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceSetUsbPipeModeHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceEnableInterlacedVideo is the last of the BoolDelegate events; its list lives in
        /// deviceEnableInterlacedVideoHandler.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceEnableInterlacedVideo
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceEnableInterlacedVideoHandler = this.deviceEnableInterlacedVideoHandler;
do
{
    boolDelegate2 = deviceEnableInterlacedVideoHandler;
    deviceEnableInterlacedVideoHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceEnableInterlacedVideoHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (deviceEnableInterlacedVideoHandler != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate deviceEnableInterlacedVideoHandler = this.deviceEnableInterlacedVideoHandler;
do
{
    boolDelegate2 = deviceEnableInterlacedVideoHandler;
    // If a concurrent add moves the handler away from the end of the list, Remove still finds its
    // last occurrence in the refreshed snapshot on the retry.
    deviceEnableInterlacedVideoHandler = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.deviceEnableInterlacedVideoHandler, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (deviceEnableInterlacedVideoHandler != boolDelegate2);
            }
        }

        /// <summary>
        /// DeviceGetStatistics is the only event here typed GetStatistics_Delegate. It is stored in
        /// deviceGetStatisticsHandler.
        /// </summary>
        public event GetStatistics_Delegate DeviceGetStatistics
        {
            add
            {
                GetStatistics_Delegate statistics_Delegate2;
GetStatistics_Delegate deviceGetStatisticsHandler = this.deviceGetStatisticsHandler;
do
{
    statistics_Delegate2 = deviceGetStatisticsHandler;
    // Combine produces a new delegate on every pass, so an earlier list already held by a reader
    // is left untouched.
    deviceGetStatisticsHandler = System.Threading.Interlocked.CompareExchange<GetStatistics_Delegate>(ref this.deviceGetStatisticsHandler, (GetStatistics_Delegate) System.Delegate.Combine(statistics_Delegate2, value), statistics_Delegate2);
}
while (deviceGetStatisticsHandler != statistics_Delegate2);
            }
            remove
            {
                GetStatistics_Delegate statistics_Delegate2;
GetStatistics_Delegate deviceGetStatisticsHandler = this.deviceGetStatisticsHandler;
do
{
    statistics_Delegate2 = deviceGetStatisticsHandler;
    deviceGetStatisticsHandler = System.Threading.Interlocked.CompareExchange<GetStatistics_Delegate>(ref this.deviceGetStatisticsHandler, (GetStatistics_Delegate) System.Delegate.Remove(statistics_Delegate2, value), statistics_Delegate2);
}
while (deviceGetStatisticsHandler != statistics_Delegate2);
            }
        }

        /// <summary>
        /// DeviceDroppedFramesInfo is the only event here typed DroppedFramesInfo_Delegate, stored
        /// in deviceDroppedFramesInfoHandler.
        /// </summary>
        public event DroppedFramesInfo_Delegate DeviceDroppedFramesInfo
        {
            add
            {
                DroppedFramesInfo_Delegate info_Delegate2;
DroppedFramesInfo_Delegate deviceDroppedFramesInfoHandler = this.deviceDroppedFramesInfoHandler;
do
{
    info_Delegate2 = deviceDroppedFramesInfoHandler;
    deviceDroppedFramesInfoHandler = System.Threading.Interlocked.CompareExchange<DroppedFramesInfo_Delegate>(ref this.deviceDroppedFramesInfoHandler, (DroppedFramesInfo_Delegate) System.Delegate.Combine(info_Delegate2, value), info_Delegate2);
}
while (deviceDroppedFramesInfoHandler != info_Delegate2);
            }
            remove
            {
                DroppedFramesInfo_Delegate info_Delegate2;
DroppedFramesInfo_Delegate deviceDroppedFramesInfoHandler = this.deviceDroppedFramesInfoHandler;
do
{
    info_Delegate2 = deviceDroppedFramesInfoHandler;
    // Removing the same handler twice when it was added once is harmless. The second Remove finds
    // nothing and writes the list back unchanged.
    deviceDroppedFramesInfoHandler = System.Threading.Interlocked.CompareExchange<DroppedFramesInfo_Delegate>(ref this.deviceDroppedFramesInfoHandler, (DroppedFramesInfo_Delegate) System.Delegate.Remove(info_Delegate2, value), info_Delegate2);
}
while (deviceDroppedFramesInfoHandler != info_Delegate2);
            }
        }

        /// <summary>
        /// PreviewStarted uses VideoPreviewStartedResponse_Delegate and keeps its handlers in
        /// previewStartedHandler, updated by the same compare-and-swap loop as the other events.
        /// </summary>
        public event VideoPreviewStartedResponse_Delegate PreviewStarted
        {
            add
            {
                VideoPreviewStartedResponse_Delegate response_Delegate2;
VideoPreviewStartedResponse_Delegate previewStartedHandler = this.previewStartedHandler;
do
{
    response_Delegate2 = previewStartedHandler;
    previewStartedHandler = System.Threading.Interlocked.CompareExchange<VideoPreviewStartedResponse_Delegate>(ref this.previewStartedHandler, (VideoPreviewStartedResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (previewStartedHandler != response_Delegate2);
            }
            remove
            {
                VideoPreviewStartedResponse_Delegate response_Delegate2;
VideoPreviewStartedResponse_Delegate previewStartedHandler = this.previewStartedHandler;
do
{
    response_Delegate2 = previewStartedHandler;
    // Once this loop exits, previewStartedHandler no longer holds this pass's occurrence of value.
    // A later concurrent add may still put it back.
    previewStartedHandler = System.Threading.Interlocked.CompareExchange<VideoPreviewStartedResponse_Delegate>(ref this.previewStartedHandler, (VideoPreviewStartedResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (previewStartedHandler != response_Delegate2);
            }
        }
    }
}
