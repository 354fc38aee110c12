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
	/// Chroma-key effect parameters handed to the presenter's shader.
	/// </summary>
	public class ShaderParameters
	{
		public bool UseChromaKey;
		public ShaderVector ChromaKey;
		public float Tolerance;
		public float Feather;
		public float ChromaCorrect;
		public float DeltaCScale;
		public bool NoTransparency;
	}

	public partial class ObvotoCustomPresenter : IDisposable
	{
		public IMFVideoPresenter Interface { get { return null; } }
		public bool UseEffects { get; set; }
		public ShaderParameters CKParameters { get; set; } = new ShaderParameters();
		public MFVideoNormalizedRect CroppingRect { get; set; }

		/// <summary>
		/// No renderer: false.
		/// </summary>
		public bool InitializePresenter()
		{
			return false;
		}

		public void AttachD3DImage(System.Windows.Interop.D3DImage image)
		{
		}

		public void Dispose()
		{
		}
	}
}
