// Stand-in for the native entry points behind VideoCaptureWrapper (capture engine DLL, not available):
// field access and constants of the SWIG objects, kept in SwigStore.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCaptureWrapperPINVOKE
	{
		public static class SWIGPendingException
		{
			/// <summary>
			/// Pending is always false in this stub, so no native error ever reaches callers;
			/// SWIG's class reports an exception set on the native side, which its wrappers then
			/// throw.
			/// </summary>
			public static bool Pending => false;
			public static Exception Retrieve() => null;
		}

		public static string CustomOverlayTemplateManager_Template_Type_Default_Bool_get() => "false";
		public static string CustomOverlayTemplateManager_Template_Type_Default_Color_get() => "#000000";
		public static string CustomOverlayTemplateManager_Template_Type_Default_Float_get() => "0.0";
		public static string CustomOverlayTemplateManager_Template_Type_Default_Integer_get() => "0";
		public static string CustomOverlayTemplateManager_Template_Type_Default_String_get() => "";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Bool_get() => "bool";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Color_get() => "color";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Default_get() => "default";
		public static string CustomOverlayTemplateManager_Template_Type_Name_File_get() => "file";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Float_get() => "float";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Integer_get() => "integer";
		public static string CustomOverlayTemplateManager_Template_Type_Name_String_get() => "string";
		public static string CustomOverlayTemplateManager_Template_Type_Name_Time_get() => "time";
		public static string CustomOverlayTemplateManager_dirDelimiter_get() => System.IO.Path.DirectorySeparatorChar.ToString();
		public static string CustomOverlayTemplateManager_fileExtHtml_get() => ".html";
		public static string CustomOverlayTemplateManager_fileExtJson_get() => ".json";
		public static void delete_CustomOverlayTemplateDescriptorVector(HandleRef self) => SwigStore.Delete(self);
		public static void delete_CustomOverlayTemplateManager(HandleRef self) => SwigStore.Delete(self);
		public static IntPtr new_CustomOverlayTemplateManager__SWIG_0() => SwigStore.New("CustomOverlayTemplateManager");
	}
}
