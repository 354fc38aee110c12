/*
 * Packs one remultiplexing job for native code into a sequential Unicode struct, so field order
 * sets the unmanaged layout.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;

namespace Obvoto.VideoCapture
{
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct VideoCapture_RemultiplexerConfig
{
	public VideoCapture_ContainerFormat format;
	public VideoCapture_VidTransProfile  transcodingProfile;
	public double                        videoBitrateFactor;

	/// <summary>
	/// Each 260-character path buffer matches the Windows MAX_PATH length.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string inputFilename;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
	public string title;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
	public string description;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string coverFile;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string outputFilename;

	/// <summary>
	/// Marshalled as a 4-byte Win32 BOOL, which is also the default for the unattributed bool field
	/// below.
	/// </summary>
	[MarshalAs(UnmanagedType.Bool)]
	public bool overwrite;

	public double horizontalCroppingPercent;
	public double verticalCroppingPercent;

	public bool forceFixedVideoFrameRate;
}

}
