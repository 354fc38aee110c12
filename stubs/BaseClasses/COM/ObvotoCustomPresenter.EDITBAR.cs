// Stand-in for Obvoto.BaseClasses.COM.ObvotoCustomPresenter (the capture engine's video presenter,
// COM; not in the repo), the part the control bar calls: a new frame of an overlay source is
// announced. With no renderer here the frame is taken and handed back at once, so the source's
// queue keeps moving.
using System;

namespace Obvoto.BaseClasses.COM
{
	public delegate bool GetOverlaySurfaceDelegate(IntPtr overlay, out IntPtr surface);
	public delegate void ReleaseOverlaySurfaceDelegate(IntPtr overlay);

	public partial class ObvotoCustomPresenter
	{
		public void OnApiNewSurfaceArrived(IntPtr overlay, GetOverlaySurfaceDelegate getSurface, ReleaseOverlaySurfaceDelegate releaseSurface)
		{
			IntPtr surface;
			if (getSurface(overlay, out surface))
				releaseSurface(overlay);
		}
	}
}
