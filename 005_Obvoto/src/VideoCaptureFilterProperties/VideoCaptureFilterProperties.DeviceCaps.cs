using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Obvoto.VideoCapture;

namespace VideoCaptureFilterProperties
{
    /// <summary>
    /// Contains device and vendor identifiers of a PCIe device.
    /// </summary>
    public struct Pci
    {
      public UInt16 vendorId;
      public UInt16 deviceId;
      public UInt16 subVendorId;
      public UInt16 subDeviceId;
    };

    /// <summary>
    /// Contains device and vendor identifiers of a USB device.
    /// </summary>
    public struct Usb
    {
      public UInt16 vendorId;
      public UInt16 productId;
    };

    /// <summary>
    /// Contains all static device caps.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_FILTER_DEVICE_CAPS
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
      public string deviceId;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
      public string deviceName;
      public VIDEO_CAPTURE_FILTER_DEVICE_TYPE deviceType;
      public VIDEO_CAPTURE_FILTER_HARDWARE_ID hwId;
      /// <summary>
      /// I1 marshals these flags as one byte each, unlike the four-byte BOOL used elsewhere.
      /// </summary>
      [MarshalAs(UnmanagedType.I1)]
      public bool hardwareDeliversRawVideoData;
      [MarshalAs(UnmanagedType.I1)]
      public bool hardwareDeliversCompressedVideoData;
      /// <summary>
      /// Input sets stored as ints.
      /// </summary>
      public int availableVideoInputs;
      public int availableAudioInputs;
      /// <summary>
      /// Inline padding of exactly 54 bytes keeping the total size equal to the native struct.
      /// Assign an array of length 54 before marshalling to native; any other length fails to
      /// marshal.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 54, ArraySubType = UnmanagedType.U1)]
      public byte[] reserved;
    };
}
