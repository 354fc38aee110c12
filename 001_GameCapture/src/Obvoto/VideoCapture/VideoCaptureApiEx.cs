namespace Obvoto.VideoCapture
{
    using System;

    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Every event in this class uses the same lock-free accessor pattern. Its private backing
        /// delegate field is replaced, never changed in place, through a compare-and-swap loop.
        /// This lets threads add and remove handlers at the same time without a lock and without
        /// overwriting each other's changes.
        /// </summary>
        public event ExceptionInfoData_Delegate CommonExceptionDetected
        {
            add
            {
                ExceptionInfoData_Delegate infoData_Delegate2;
// The field is read only once, before the loop. Each retry then takes its snapshot from the value
// CompareExchange returned rather than reading the field again.
ExceptionInfoData_Delegate hm = this.hm;
// Swapping against the snapshot prevents a lost update. Without it, two threads could both combine
// onto the same old list, and the second write would drop the first thread's handler.
do
{
    infoData_Delegate2 = hm;
    // Combine builds a new delegate from the snapshot. CompareExchange stores it only if the field
    // still holds that exact snapshot, and it returns whatever the field held. If the returned
    // value differs, another thread won the race, and the loop rebuilds from the newer list. A
    // null snapshot yields just value, so the first subscriber needs no special case. A null value
    // leaves the list unchanged. Subscribing the same handler twice adds it twice, so it runs
    // twice per raise.
    hm = System.Threading.Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref this.hm, (ExceptionInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (hm != infoData_Delegate2);
            }
            remove
            {
                ExceptionInfoData_Delegate infoData_Delegate2;
// Delegates are immutable. Code that already copied the field before this remove finishes still
// holds the old list and can call the handler once more after unsubscribe returns.
ExceptionInfoData_Delegate hm = this.hm;
do
{
    infoData_Delegate2 = hm;
    // Remove drops the last matching occurrence of value. If value is not subscribed, Remove
    // returns the snapshot itself, the swap stores the same reference, and the loop ends after one
    // pass. Removing the only handler leaves the field null, which means no subscribers.
    hm = System.Threading.Interlocked.CompareExchange<ExceptionInfoData_Delegate>(ref this.hm, (ExceptionInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (hm != infoData_Delegate2);
            }
        }

        /// <summary>
        /// DeviceAdded and DeviceRemoved share the DeviceInfoData_Delegate type but have separate
        /// backing fields. The event a handler subscribes to is the only thing that ties it to one
        /// of them.
        /// </summary>
        public event DeviceInfoData_Delegate DeviceAdded
        {
            add
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate hn = this.hn;
do
{
    infoData_Delegate2 = hn;
    hn = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.hn, (DeviceInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (hn != infoData_Delegate2);
            }
            remove
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate hn = this.hn;
do
{
    infoData_Delegate2 = hn;
    hn = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.hn, (DeviceInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (hn != infoData_Delegate2);
            }
        }

        public event DeviceInfoData_Delegate DeviceRemoved
        {
            add
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate ho = this.ho;
do
{
    infoData_Delegate2 = ho;
    ho = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.ho, (DeviceInfoData_Delegate) System.Delegate.Combine(infoData_Delegate2, value), infoData_Delegate2);
}
while (ho != infoData_Delegate2);
            }
            remove
            {
                DeviceInfoData_Delegate infoData_Delegate2;
DeviceInfoData_Delegate ho = this.ho;
do
{
    infoData_Delegate2 = ho;
    ho = System.Threading.Interlocked.CompareExchange<DeviceInfoData_Delegate>(ref this.ho, (DeviceInfoData_Delegate) System.Delegate.Remove(infoData_Delegate2, value), infoData_Delegate2);
}
while (ho != infoData_Delegate2);
            }
        }

        /// <summary>
        /// DeviceInitialized and DeviceReleased also share one delegate type, each with its own
        /// field.
        /// </summary>
        public event DeviceResponse_Delegate DeviceInitialized
        {
            add
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate hp = this.hp;
do
{
    response_Delegate2 = hp;
    hp = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.hp, (DeviceResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (hp != response_Delegate2);
            }
            remove
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate hp = this.hp;
do
{
    response_Delegate2 = hp;
    hp = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.hp, (DeviceResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (hp != response_Delegate2);
            }
        }

        public event DeviceResponse_Delegate DeviceReleased
        {
            add
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate hq = this.hq;
do
{
    response_Delegate2 = hq;
    hq = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.hq, (DeviceResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (hq != response_Delegate2);
            }
            remove
            {
                DeviceResponse_Delegate response_Delegate2;
DeviceResponse_Delegate hq = this.hq;
do
{
    response_Delegate2 = hq;
    hq = System.Threading.Interlocked.CompareExchange<DeviceResponse_Delegate>(ref this.hq, (DeviceResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (hq != response_Delegate2);
            }
        }

        /// <summary>
        /// The BoolDelegate events below each need a distinct backing field. When an accessor block
        /// is copied to add an event, every field reference in both add and remove must change. A
        /// leftover name still compiles and silently puts subscriptions on another event's list. If
        /// add and remove point at different fields, handlers can never be unsubscribed.
        /// </summary>
        public event Obvoto.BaseClasses.BoolDelegate DeviceReadEdid
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hr = this.hr;
do
{
    boolDelegate2 = hr;
    hr = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hr, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hr != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hr = this.hr;
do
{
    boolDelegate2 = hr;
    hr = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hr, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hr != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceWriteEdid
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hs = this.hs;
do
{
    boolDelegate2 = hs;
    hs = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hs, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hs != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hs = this.hs;
do
{
    boolDelegate2 = hs;
    hs = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hs, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hs != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceSetLatchPhase
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate ht = this.ht;
do
{
    boolDelegate2 = ht;
    ht = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.ht, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (ht != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate ht = this.ht;
do
{
    boolDelegate2 = ht;
    ht = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.ht, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (ht != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceSetColorRange
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hu = this.hu;
do
{
    boolDelegate2 = hu;
    hu = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hu, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hu != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hu = this.hu;
do
{
    boolDelegate2 = hu;
    hu = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hu, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hu != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceNewerFirmwareAvailable
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hv = this.hv;
do
{
    boolDelegate2 = hv;
    hv = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hv, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hv != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hv = this.hv;
do
{
    boolDelegate2 = hv;
    hv = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hv, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hv != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceWriteFirmware
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hw = this.hw;
do
{
    boolDelegate2 = hw;
    hw = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hw, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hw != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hw = this.hw;
do
{
    boolDelegate2 = hw;
    hw = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hw, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hw != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceSetUsbPipeMode
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hx = this.hx;
do
{
    boolDelegate2 = hx;
    hx = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hx, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hx != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hx = this.hx;
do
{
    boolDelegate2 = hx;
    hx = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hx, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hx != boolDelegate2);
            }
        }

        public event Obvoto.BaseClasses.BoolDelegate DeviceEnableInterlacedVideo
        {
            add
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hy = this.hy;
do
{
    boolDelegate2 = hy;
    hy = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hy, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Combine(boolDelegate2, value), boolDelegate2);
}
while (hy != boolDelegate2);
            }
            remove
            {
                Obvoto.BaseClasses.BoolDelegate boolDelegate2;
Obvoto.BaseClasses.BoolDelegate hy = this.hy;
do
{
    boolDelegate2 = hy;
    hy = System.Threading.Interlocked.CompareExchange<Obvoto.BaseClasses.BoolDelegate>(ref this.hy, (Obvoto.BaseClasses.BoolDelegate) System.Delegate.Remove(boolDelegate2, value), boolDelegate2);
}
while (hy != boolDelegate2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, for the GetStatistics_Delegate type.
        /// </summary>
        public event GetStatistics_Delegate DeviceGetStatistics
        {
            add
            {
                GetStatistics_Delegate statistics_Delegate2;
GetStatistics_Delegate hz = this.hz;
do
{
    statistics_Delegate2 = hz;
    hz = System.Threading.Interlocked.CompareExchange<GetStatistics_Delegate>(ref this.hz, (GetStatistics_Delegate) System.Delegate.Combine(statistics_Delegate2, value), statistics_Delegate2);
}
while (hz != statistics_Delegate2);
            }
            remove
            {
                GetStatistics_Delegate statistics_Delegate2;
GetStatistics_Delegate hz = this.hz;
do
{
    statistics_Delegate2 = hz;
    hz = System.Threading.Interlocked.CompareExchange<GetStatistics_Delegate>(ref this.hz, (GetStatistics_Delegate) System.Delegate.Remove(statistics_Delegate2, value), statistics_Delegate2);
}
while (hz != statistics_Delegate2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, for the DroppedFramesInfo_Delegate type.
        /// </summary>
        public event DroppedFramesInfo_Delegate DeviceDroppedFramesInfo
        {
            add
            {
                DroppedFramesInfo_Delegate info_Delegate2;
DroppedFramesInfo_Delegate ia = this.ia;
do
{
    info_Delegate2 = ia;
    ia = System.Threading.Interlocked.CompareExchange<DroppedFramesInfo_Delegate>(ref this.ia, (DroppedFramesInfo_Delegate) System.Delegate.Combine(info_Delegate2, value), info_Delegate2);
}
while (ia != info_Delegate2);
            }
            remove
            {
                DroppedFramesInfo_Delegate info_Delegate2;
DroppedFramesInfo_Delegate ia = this.ia;
do
{
    info_Delegate2 = ia;
    ia = System.Threading.Interlocked.CompareExchange<DroppedFramesInfo_Delegate>(ref this.ia, (DroppedFramesInfo_Delegate) System.Delegate.Remove(info_Delegate2, value), info_Delegate2);
}
while (ia != info_Delegate2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, for the VideoPreviewStartedResponse_Delegate type.
        /// </summary>
        public event VideoPreviewStartedResponse_Delegate PreviewStarted
        {
            add
            {
                VideoPreviewStartedResponse_Delegate response_Delegate2;
VideoPreviewStartedResponse_Delegate ib = this.ib;
do
{
    response_Delegate2 = ib;
    ib = System.Threading.Interlocked.CompareExchange<VideoPreviewStartedResponse_Delegate>(ref this.ib, (VideoPreviewStartedResponse_Delegate) System.Delegate.Combine(response_Delegate2, value), response_Delegate2);
}
while (ib != response_Delegate2);
            }
            remove
            {
                VideoPreviewStartedResponse_Delegate response_Delegate2;
VideoPreviewStartedResponse_Delegate ib = this.ib;
do
{
    response_Delegate2 = ib;
    ib = System.Threading.Interlocked.CompareExchange<VideoPreviewStartedResponse_Delegate>(ref this.ib, (VideoPreviewStartedResponse_Delegate) System.Delegate.Remove(response_Delegate2, value), response_Delegate2);
}
while (ib != response_Delegate2);
            }
        }
    }
}
