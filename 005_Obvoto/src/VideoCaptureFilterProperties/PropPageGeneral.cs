/*
 * Declares a hardware identifier that pairs a bus type with a union, where the USB and PCI
 * identifiers share one block of storage.
 */
#define LOGGER
using Obvoto;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VideoCaptureFilterProperties
{
	public struct VIDEO_CAPTURE_FILTER_HARDWARE_ID
	{
		public VIDEO_CAPTURE_FILTER_BUS_TYPES busType;
		public VIDEO_CAPTURE_FILTER_HARDWARE_ID_UNION HardwareId;
	};

	[StructLayout(LayoutKind.Explicit)]
	public struct VIDEO_CAPTURE_FILTER_HARDWARE_ID_UNION
	{
		/// <summary>
		/// Both union fields sit at offset zero, so writing either one overwrites the other.
		/// </summary>
		[FieldOffset(0)]
		public Usb usbId;
		[FieldOffset(0)]
		public Pci pciId;
	};
}
