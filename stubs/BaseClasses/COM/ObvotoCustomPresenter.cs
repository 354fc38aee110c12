// Stand-in for Obvoto.BaseClasses.COM.ObvotoCustomPresenter (the maker's native Media Foundation video
// presenter, a COM object of the capture engine; not in the repo): there is no Direct3D/Media
// Foundation renderer here, so the presenter cannot be initialized and the overlay windows get no
// live picture.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.BaseClasses.COM
{
	[ComVisible(true)]
	public interface IMFVideoPresenter
	{
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MFVideoNormalizedRect
	{
		public float left;
		public float top;
		public float right;
		public float bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct ShaderVector
	{
		public float x;
		public float y;
		public float z;
		public float w;
	}

	/// <summary>
	/// Chroma-key effect parameters handed to the presenter's shader (a value: callers fill a copy
	/// field by field and hand it on).
	/// </summary>
	public struct ShaderParameters
	{
		public bool UseChromaKey;
		public ShaderVector ChromaKey;
		public float Tolerance;
		public float Feather;
		public float ChromaCorrect;
		public float DeltaCScale;
		public bool NoTransparency;
	}

	/// <summary>
	/// Takes the engine's newest frame surface of an overlay (false: none).
	/// </summary>
	public delegate bool GetSurfaceDelegate(IntPtr overlay, out IntPtr surface);

	/// <summary>
	/// Hands a taken surface back to the engine.
	/// </summary>
	public delegate void ReleaseSurfaceDelegate(IntPtr overlay);

	public class ObvotoCustomPresenter : IDisposable
	{
		public IMFVideoPresenter Interface { get { return null; } }
		public bool UseEffects { get; set; }
		public ShaderParameters CKParameters { get; set; }
		public MFVideoNormalizedRect CroppingRect { get; set; }

		/// <summary>
		/// No renderer: false.
		/// </summary>
		public bool InitializePresenter()
		{
			return false;
		}

		/// <summary>
		/// A new frame is ready: it is taken and, with no renderer to draw it, handed straight back.
		/// </summary>
		public void OnApiNewSurfaceArrived(IntPtr overlay, GetSurfaceDelegate getSurface, ReleaseSurfaceDelegate releaseSurface)
		{
			IntPtr surface;
			if (getSurface(overlay, out surface))
				releaseSurface(overlay);
		}

		public void AttachD3DImage(System.Windows.Interop.D3DImage image)
		{
		}

		public void Dispose()
		{
		}
	}
}
