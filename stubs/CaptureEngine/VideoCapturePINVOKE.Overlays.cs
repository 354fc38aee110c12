// Part of the capture-engine stand-in: the overlay engine behind the SWIG proxies (geometry of
// overlays in the canvas, sources, scenes as JSON files in the overlays folder, the overlays shown).
// Geometry is normalized: an overlay's centre and size are fractions of the canvas, its cropping
// fractions of its source.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCapturePINVOKE
	{
		#region Api

		static bool forceYUY2;
		static readonly Dictionary<int, int> decoderModes = new Dictionary<int, int>();
		static IntPtr overlayTimeline;

		public static void Api_SwigTest(HandleRef self, string message) => NativeVideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, message);
		public static bool Api_IsWindows7PlatformUpdateRequired(HandleRef self) => false;
		public static bool Api_IsAtLeastWindows7WithPlatformUpdate(HandleRef self) => true;
		public static bool Api_DoesGraphicsDriverSupportDX11(HandleRef self) => true;
		public static bool Api_IsGameCaptureDevice(int vid, int pid) => NativeVideoCaptureApi.devices.Any(d => d.Vid == vid && d.Pid == pid);
		public static void Api_SetForceYUY2(bool force) => forceYUY2 = force;
		public static int Api_Device_GetMaxDelayMsec(int deviceIndex, bool forCompressedData) => NativeVideoCaptureApi.Device_GetDelayMs(deviceIndex, forCompressedData) * 4;
		public static void Api_SetDecoderMode(int codec, int mode) => decoderModes[codec] = mode;
		public static void Api_UpdateOverlayTimeline(HandleRef self, HandleRef timeline) => overlayTimeline = SwigStore.Clone(timeline.Handle);

		#endregion

		#region Geometry

		public static IntPtr new_EGCPoint__SWIG_1(double x, double y) => SwigStore.New("EGCPoint", "x", x, "y", y);
		public static IntPtr new_EGCSize__SWIG_1(double width, double height) => SwigStore.New("EGCSize", "width", width, "height", height);
		public static IntPtr new_EGCRect__SWIG_1(double width, double height) => new_EGCRect__SWIG_2(width, height, 0, 0);

		public static IntPtr new_EGCRect__SWIG_2(double width, double height, double x, double y)
		{
			IntPtr rect = SwigStore.New("EGCRect");
			Bag b = SwigStore.Of(rect);
			SwigStore.Set(SwigStore.ChildOf(b, "origin"), "x", x);
			SwigStore.Set(SwigStore.ChildOf(b, "origin"), "y", y);
			SwigStore.Set(SwigStore.ChildOf(b, "size"), "width", width);
			SwigStore.Set(SwigStore.ChildOf(b, "size"), "height", height);
			return rect;
		}

		static RectangleF Rect(Bag rect) => new RectangleF((float)SwigStore.Get<double>(SwigStore.ChildOf(rect, "origin"), "x"), (float)SwigStore.Get<double>(SwigStore.ChildOf(rect, "origin"), "y"), (float)SwigStore.Get<double>(SwigStore.ChildOf(rect, "size"), "width"), (float)SwigStore.Get<double>(SwigStore.ChildOf(rect, "size"), "height"));
		static IntPtr NewRect(RectangleF r) => new_EGCRect__SWIG_2(r.Width, r.Height, r.X, r.Y);
		static string Text(HandleRef h) => SwigStore.ToJson(SwigStore.Of(h));

		public static bool EGCPoint_IsEqual(HandleRef a, HandleRef b) => Text(a) == Text(b);
		public static bool EGCPoint_IsNotEqual(HandleRef a, HandleRef b) => Text(a) != Text(b);
		public static string EGCPoint_toString(HandleRef a) => Text(a);
		public static bool EGCSize_IsEqual(HandleRef a, HandleRef b) => Text(a) == Text(b);
		public static bool EGCSize_IsNotEqual(HandleRef a, HandleRef b) => Text(a) != Text(b);
		public static string EGCSize_toString(HandleRef a) => Text(a);
		public static bool EGCRect_IsEqual(HandleRef a, HandleRef b) => Rect(SwigStore.Of(a)) == Rect(SwigStore.Of(b));
		public static bool EGCRect_IsNotEqual(HandleRef a, HandleRef b) => !EGCRect_IsEqual(a, b);
		public static string EGCRect_toString(HandleRef a) => Text(a);

		// JSON handles (TJSON) hold a copy of the object's fields.
		public static IntPtr CEgcRectHelper_EgcPoint_ToJson(HandleRef point) => SwigStore.Clone(point.Handle);
		public static IntPtr CEgcRectHelper_EgcSize_ToJson(HandleRef size) => SwigStore.Clone(size.Handle);
		public static IntPtr CEgcRectHelper_EgcRect_ToJson(HandleRef rect) => SwigStore.Clone(rect.Handle);
		public static IntPtr CEgcRectHelper_EgcPoint_FromJson(HandleRef json) => SwigStore.Clone(json.Handle);
		public static IntPtr CEgcRectHelper_EgcSize_FromJson(HandleRef json) => SwigStore.Clone(json.Handle);
		public static IntPtr CEgcRectHelper_EgcRect_FromJson(HandleRef json) => SwigStore.Clone(json.Handle);

		/// <summary>Keeps a cropping rectangle inside the source (0..1) with a size of at least 1%.</summary>
		public static void CEgcRectHelper_Validate_Cropping_Rect(HandleRef rect)
		{
			Bag b = SwigStore.Of(rect);
			Bag origin = SwigStore.ChildOf(b, "origin"), size = SwigStore.ChildOf(b, "size");
			double x = Clamp(SwigStore.Get<double>(origin, "x"), 0, 0.99), y = Clamp(SwigStore.Get<double>(origin, "y"), 0, 0.99);
			SwigStore.Set(origin, "x", x);
			SwigStore.Set(origin, "y", y);
			SwigStore.Set(size, "width", Clamp(SwigStore.Get<double>(size, "width"), 0.01, 1 - x));
			SwigStore.Set(size, "height", Clamp(SwigStore.Get<double>(size, "height"), 0.01, 1 - y));
		}

		static double Clamp(double v, double min, double max) => Math.Max(min, Math.Min(max, v));

		#endregion

		#region COverlay

		/// <summary>A new overlay: full canvas, uncropped, opaque, with a new id.</summary>
		static IntPtr NewOverlay(Bag source)
		{
			IntPtr overlay = SwigStore.New("COverlay", "id", SwigVideoCaptureApiPINVOKE.CreateUniqueId(), "mZOrder", SwigVideoCaptureApi.ZORDER_OTHER, "mRenderOverlay", true, "mFriendlyName", SwigVideoCaptureApi.DEFAULT_OVERLAY_NAME, "chroma", SwigVideoCaptureApi.EGCOVL_DEFAULT_CHROMA_KEY_COLOR);
			Bag b = SwigStore.Of(overlay);
			SwigStore.Set(SwigStore.ChildOf(b, "mCenter"), "x", 0.5);
			SwigStore.Set(SwigStore.ChildOf(b, "mCenter"), "y", 0.5);
			SwigStore.Set(SwigStore.ChildOf(b, "mSize"), "width", 1.0);
			SwigStore.Set(SwigStore.ChildOf(b, "mSize"), "height", 1.0);
			SwigStore.Copy(SwigStore.ChildOf(b, "mCropping"), SwigStore.Of(new_EGCRect__SWIG_2(1, 1, 0, 0)));
			if (source != null)
			{
				SwigStore.Copy(SwigStore.ChildOf(b, "source"), source);
				COverlay_UpdateAspectRatioFromSource(new HandleRef(null, overlay));
				SwigStore.Set(b, "mOriginalAspectRatio", SwigStore.Get<double>(b, "mAspectRatio"));
				SwigStore.Set(b, "mZOrder", SwigStore.Get<int>(source, "mVideoType") == (int)VideoOverlayType.VideoOverlayType_GameVideo ? SwigVideoCaptureApi.ZORDER_GAME : SwigVideoCaptureApi.ZORDER_OTHER);
			}
			return overlay;
		}

		static IntPtr CopyOverlay(IntPtr from, bool assignNewId)
		{
			IntPtr copy = SwigStore.Clone(from);
			if (assignNewId)
				SwigStore.Set(SwigStore.Of(copy), "id", SwigVideoCaptureApiPINVOKE.CreateUniqueId());
			return copy;
		}

		public static IntPtr new_COverlay__SWIG_0() => NewOverlay(null);
		public static IntPtr new_COverlay__SWIG_1(HandleRef source) => NewOverlay(SwigStore.Of(source));
		public static IntPtr new_COverlay__SWIG_2(HandleRef source) => NewOverlay(SwigStore.Of(source));
		public static IntPtr new_COverlay__SWIG_3(HandleRef overlay, bool assignNewId) => CopyOverlay(overlay.Handle, assignNewId);
		public static IntPtr new_COverlay__SWIG_4(HandleRef overlay) => CopyOverlay(overlay.Handle, false);
		public static IntPtr new_COverlay__SWIG_5(HandleRef overlay, bool assignNewId) => CopyOverlay(overlay.Handle, assignNewId);
		public static IntPtr COverlay_GetRecursiveCopyPtr(HandleRef self) => CopyOverlay(self.Handle, false);

		static Bag Source(HandleRef self) => SwigStore.ChildOf(SwigStore.Of(self), "source");

		public static uint COverlay_GetId(HandleRef self) => SwigStore.Get<uint>(self, "id");
		public static int COverlay_GetOverlaySourceType(HandleRef self) => SwigStore.Get<int>(Source(self), "mType");
		public static int COverlay_GetOverlaySourceVideoType(HandleRef self) => SwigStore.Get<int>(Source(self), "mVideoType");
		public static IntPtr COverlay_GetOverlaySourceForUI(HandleRef self) => Source(self).Handle;
		public static bool COverlay_IsCanvas(HandleRef self) => COverlay_GetOverlaySourceType(self) == (int)OverlayType.OverlayType_Canvas;
		public static bool COverlay_IsGame(HandleRef self) => COverlay_GetOverlaySourceVideoType(self) == (int)VideoOverlayType.VideoOverlayType_GameVideo;
		public static bool COverlay_IsWebcam(HandleRef self) => COverlay_GetOverlaySourceVideoType(self) == (int)VideoOverlayType.VideoOverlayType_WebcamVideo;

		public static bool COverlay_IsBrowser(HandleRef self)
		{
			int type = COverlay_GetOverlaySourceVideoType(self);
			return type >= (int)VideoOverlayType.VideoOverlayType_Browser && type <= (int)VideoOverlayType.VideoOverlayType_BrowserCustomHtml;
		}

		public static bool COverlay_IsSizeLockedBrowser(HandleRef self) => COverlay_IsBrowser(self) && SwigStore.Get<int>(Source(self), "mSizeLocked") != 0;
		public static bool COverlay_IsCropped(HandleRef self) => Rect(SwigStore.ChildOf(SwigStore.Of(self), "mCropping")) != new RectangleF(0, 0, 1, 1);

		public static bool COverlay_IsUncroppedFullscreen(HandleRef self)
		{
			Bag size = SwigStore.ChildOf(SwigStore.Of(self), "mSize");
			return !COverlay_IsCropped(self) && SwigStore.Get<double>(size, "width") >= 1 && SwigStore.Get<double>(size, "height") >= 1;
		}

		public static bool COverlay_IsEqualOverlay(HandleRef self, HandleRef other) => SwigStore.ToJson(SwigStore.Of(self)) == SwigStore.ToJson(SwigStore.Of(other));
		public static bool COverlay_IsLess(HandleRef self, HandleRef other) => SwigStore.Get<int>(self, "mZOrder") < SwigStore.Get<int>(other, "mZOrder");

		public static void COverlay_UpdateGeometryFromOverlay(HandleRef self, HandleRef other)
		{
			Bag to = SwigStore.Of(self), from = SwigStore.Of(other);
			foreach (string field in new[] { "mCenter", "mSize", "mCropping" })
				SwigStore.Copy(SwigStore.ChildOf(to, field), SwigStore.ChildOf(from, field));
			SwigStore.Set(to, "mAspectRatio", SwigStore.Get<double>(from, "mAspectRatio"));
		}

		public static void COverlay_UpdateOverlaySettings(HandleRef self, HandleRef other)
		{
			Bag to = SwigStore.Of(self), from = SwigStore.Of(other);
			foreach (string field in new[] { "mTransparency", "mUseChromaKey", "chroma", "mChromaTolerance", "mChromaFeather", "mChromaCorrect", "mDeltaCScale", "mRenderOverlay", "mFriendlyName" })
				if (from.ContainsKey(field))
					SwigStore.Set(to, field, from[field]);
		}

		public static string COverlay_toString(HandleRef self) => "COverlay " + COverlay_GetId(self) + " " + Text(self);
		public static string COverlay_ToJsonString(HandleRef self) => Text(self);

		public static bool COverlay_FromJson(HandleRef self, HandleRef json)
		{
			Bag from = SwigStore.Of(json);
			if (from == null || !from.ContainsKey("id"))
				return false;
			SwigStore.Copy(SwigStore.Of(self), from);
			return true;
		}

		/// <summary>The overlay's rectangle in a canvas rectangle, kept inside the canvas unless allowed outside.</summary>
		public static IntPtr COverlay_GetRectInCanvas__SWIG_0(HandleRef self, HandleRef canvas, bool allowOutside)
		{
			Bag b = SwigStore.Of(self);
			RectangleF c = Rect(SwigStore.Of(canvas));
			double w = SwigStore.Get<double>(SwigStore.ChildOf(b, "mSize"), "width") * c.Width, h = SwigStore.Get<double>(SwigStore.ChildOf(b, "mSize"), "height") * c.Height;
			double x = c.X + SwigStore.Get<double>(SwigStore.ChildOf(b, "mCenter"), "x") * c.Width - w / 2, y = c.Y + SwigStore.Get<double>(SwigStore.ChildOf(b, "mCenter"), "y") * c.Height - h / 2;
			if (!allowOutside)
			{
				x = Clamp(x, c.X, c.Right - Math.Min(w, c.Width));
				y = Clamp(y, c.Y, c.Bottom - Math.Min(h, c.Height));
			}
			return NewRect(new RectangleF((float)x, (float)y, (float)w, (float)h));
		}

		public static IntPtr COverlay_GetRectInCanvas__SWIG_1(HandleRef self, HandleRef canvas) => COverlay_GetRectInCanvas__SWIG_0(self, canvas, false);

		/// <summary>The rectangle of the given aspect ratio (width / height) around the overlay's centre that fits its size in the canvas.</summary>
		public static IntPtr COverlay_RectForAspectRatioInRect__SWIG_0(HandleRef self, double aspectRatio, HandleRef canvas, bool allowOutside)
		{
			RectangleF r = Rect(SwigStore.Of(COverlay_GetRectInCanvas__SWIG_0(self, canvas, true)));
			float w = r.Width, h = r.Height;
			if (aspectRatio > 0)
			{
				if (w / h > aspectRatio)
					w = (float)(h * aspectRatio);
				else
					h = (float)(w / aspectRatio);
			}
			RectangleF fit = new RectangleF(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
			RectangleF c = Rect(SwigStore.Of(canvas));
			if (!allowOutside)
				fit.Location = new PointF((float)Clamp(fit.X, c.X, c.Right - fit.Width), (float)Clamp(fit.Y, c.Y, c.Bottom - fit.Height));
			return NewRect(fit);
		}

		public static IntPtr COverlay_RectForAspectRatioInRect__SWIG_1(HandleRef self, double aspectRatio, HandleRef canvas) => COverlay_RectForAspectRatioInRect__SWIG_0(self, aspectRatio, canvas, false);

		public static void COverlay_HeightAndPositionForRectInRect(HandleRef box, HandleRef container, HandleRef outHeight, HandleRef outHPos, HandleRef outVPos)
		{
			RectangleF b = Rect(SwigStore.Of(box)), c = Rect(SwigStore.Of(container));
			SwigStore.Set(outHeight, "value", c.Height == 0 ? 0.0 : b.Height / (double)c.Height);
			SwigStore.Set(outHPos, "value", c.Width == 0 ? 0.0 : (b.X - c.X) / (double)c.Width);
			SwigStore.Set(outVPos, "value", c.Height == 0 ? 0.0 : (b.Y - c.Y) / (double)c.Height);
		}

		public static double COverlay_GetAspectRatioForCroppedPart(HandleRef self)
		{
			RectangleF crop = Rect(SwigStore.ChildOf(SwigStore.Of(self), "mCropping"));
			return crop.Height == 0 ? 0 : SwigStore.Get<double>(self, "mOriginalAspectRatio") * crop.Width / crop.Height;
		}

		public static bool COverlay_UpdateSource(HandleRef self, HandleRef source)
		{
			SwigStore.Copy(Source(self), SwigStore.Of(source));
			return true;
		}

		public static void COverlay_SetSourceSize(HandleRef self, HandleRef size)
		{
			SwigStore.Copy(SwigStore.ChildOf(Source(self), "mOriginalSizePixel"), SwigStore.Of(size));
			COverlay_UpdateAspectRatioFromSource(self);
		}

		public static void COverlay_SwapResourcePath(HandleRef self, string oldPath, string newPath)
		{
			if (SwigStore.Get<string>(Source(self), "path") == oldPath)
				SwigStore.Set(Source(self), "path", newPath);
		}

		public static void COverlay_UpdateAspectRatioFromSource(HandleRef self)
		{
			Bag size = SwigStore.ChildOf(Source(self), "mOriginalSizePixel");
			double w = SwigStore.Get<double>(size, "width"), h = SwigStore.Get<double>(size, "height");
			if (w > 0 && h > 0)
				SwigStore.Set(self, "mAspectRatio", w / h);
		}

		/// <summary>A copy of the overlay's web page data (the caller owns it).</summary>
		public static IntPtr COverlay_GetCustomSource(HandleRef self)
		{
			IntPtr copy = SwigStore.New("COverlayCustomWebpageData");
			SwigStore.Copy(SwigStore.Of(copy), SwigStore.ChildOf(SwigStore.Of(self), "customSource"));
			return copy;
		}

		public static void COverlay_SetCustomSource(HandleRef self, HandleRef customSource) => SwigStore.Assign(self, "customSource", customSource);
		public static int COverlay_GetChromaColorAsInt(HandleRef self) => SwigStore.Get<int>(self, "chroma");
		public static void COverlay_SetChromaKeyColorChannels(HandleRef self, int r, int g, int b) => SwigStore.Set(self, "chroma", (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF));

		// The listener proxy has no native object behind it (it cannot be created); nothing listens.
		public static void IOverlayEventListener_OnOverlayChanged(HandleRef self, uint id, long what) { }
		public static void IOverlayEventListener_OnOverlaySetChanged(HandleRef self, uint id, long what) { }
		public static void IOverlayEventListener_OnSelectedOverlaySetChanged(HandleRef self, uint id, long what) { }

		#endregion

		#region Sources

		public static void delete_COverlaySource(HandleRef self) => SwigStore.Delete(self);
		public static int COverlaySource_mType_get(HandleRef self) => SwigStore.Get<int>(self, "mType");
		public static void COverlaySource_mType_set(HandleRef self, int value) => SwigStore.Set(self, "mType", value);
		public static int COverlaySource_mVideoType_get(HandleRef self) => SwigStore.Get<int>(self, "mVideoType");
		public static void COverlaySource_mVideoType_set(HandleRef self, int value) => SwigStore.Set(self, "mVideoType", value);
		public static string COverlaySource_mWebcamId_get(HandleRef self) => SwigStore.Get<string>(self, "mWebcamId");
		public static void COverlaySource_mWebcamId_set(HandleRef self, string value) => SwigStore.Set(self, "mWebcamId", value);
		public static double COverlaySource_mFPS_get(HandleRef self) => SwigStore.Get<double>(self, "mFPS");
		public static void COverlaySource_mFPS_set(HandleRef self, double value) => SwigStore.Set(self, "mFPS", value);
		public static int COverlaySource_mSizeLocked_get(HandleRef self) => SwigStore.Get<int>(self, "mSizeLocked");
		public static void COverlaySource_mSizeLocked_set(HandleRef self, int value) => SwigStore.Set(self, "mSizeLocked", value);
		public static IntPtr COverlaySource_mOriginalSizePixel_get(HandleRef self) => SwigStore.Child(self, "mOriginalSizePixel");
		public static void COverlaySource_mOriginalSizePixel_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "mOriginalSizePixel", value);

		/// <summary>
		/// A live video source; the video kinds (game video, webcam, browser) are passed as
		/// VIDEO_SOURCE | VideoOverlayType and give a video source of that kind.
		/// </summary>
		public static IntPtr new_COverlaySourceWindows__SWIG_0(int type, HandleRef size, int bitsPerPixel, int sizeLocked)
		{
			bool video = (type & OverlayType_VideoSource) != 0;
			IntPtr source = SwigStore.New("COverlaySourceWindows", "mType", video ? (int)OverlayType.OverlayType_Video : type, "mVideoType", video ? type & 0xFF : 0, "bits", bitsPerPixel, "mSizeLocked", sizeLocked, "mWebcamId", "", "path", "");
			SwigStore.Assign(new HandleRef(null, source), "mOriginalSizePixel", size);
			return source;
		}

		const int OverlayType_VideoSource = 0x100;

		public static IntPtr new_COverlaySourceWindows__SWIG_1(string resourcePath, HandleRef size)
		{
			IntPtr source = SwigStore.New("COverlaySourceWindows", "mType", (int)OverlayType.OverlayType_Image, "mVideoType", 0, "bits", 32, "mSizeLocked", 0, "mWebcamId", "", "path", resourcePath);
			SwigStore.Assign(new HandleRef(null, source), "mOriginalSizePixel", size);
			return source;
		}

		public static string COverlaySourceWindows_GetResourcePath(HandleRef self) => SwigStore.Get<string>(self, "path");
		public static void COverlaySourceWindows_SetResourcePath(HandleRef self, string path) => SwigStore.Set(self, "path", path);

		public static bool COverlaySourceWindows_IsBrowserSource(HandleRef self)
		{
			int type = SwigStore.Get<int>(self, "mVideoType");
			return type >= (int)VideoOverlayType.VideoOverlayType_Browser && type <= (int)VideoOverlayType.VideoOverlayType_BrowserCustomHtml;
		}

		public static IntPtr new_COverlayCustomWebpageData() => SwigStore.New("COverlayCustomWebpageData", "path", "", "textFormat", "", "customData", "", "mAutoScaling", false, "mLoop", false);
		public static void delete_COverlayCustomWebpageData(HandleRef self) => SwigStore.Delete(self);
		public static string COverlayCustomWebpageData_GetPath(HandleRef self) => SwigStore.Get<string>(self, "path");
		public static void COverlayCustomWebpageData_SetPath(HandleRef self, string path) => SwigStore.Set(self, "path", path);
		public static string COverlayCustomWebpageData_GetTextFormat(HandleRef self) => SwigStore.Get<string>(self, "textFormat");
		public static void COverlayCustomWebpageData_SetTextFormat(HandleRef self, string format) => SwigStore.Set(self, "textFormat", format);
		public static void COverlayCustomWebpageData_SetCustomDataFromString(HandleRef self, string json) => SwigStore.Set(self, "customData", json);
		public static bool COverlayCustomWebpageData_mAutoScaling_get(HandleRef self) => SwigStore.Get<bool>(self, "mAutoScaling");
		public static void COverlayCustomWebpageData_mAutoScaling_set(HandleRef self, bool value) => SwigStore.Set(self, "mAutoScaling", value);
		public static bool COverlayCustomWebpageData_mLoop_get(HandleRef self) => SwigStore.Get<bool>(self, "mLoop");
		public static void COverlayCustomWebpageData_mLoop_set(HandleRef self, bool value) => SwigStore.Set(self, "mLoop", value);

		public static IntPtr new_CustomOverlayTemplateDescriptor(HandleRef other) => SwigStore.Clone(other.Handle);
		public static void delete_CustomOverlayTemplateDescriptor(HandleRef self) => SwigStore.Delete(self);
		public static string CustomOverlayTemplateDescriptor_GetTemplateName(HandleRef self) => SwigStore.Get<string>(self, "name");
		public static string CustomOverlayTemplateDescriptor_GetTemplateFileName(HandleRef self) => SwigStore.Get<string>(self, "fileName");
		public static string CustomOverlayTemplateDescriptor_GetJsonStringForCustomData(HandleRef self) => SwigStore.Get<string>(self, "customData");

		#endregion

		#region Overlay sets (scenes)

		static List<object> Overlays(Bag set)
		{
			lock (set)
			{
				if (!(set.TryGetValue("overlays", out object list) && list is List<object> overlays))
					set["overlays"] = overlays = list is System.Collections.IEnumerable e ? e.Cast<object>().ToList() : new List<object>();
				return overlays;
			}
		}

		static Dictionary<string, object> Part(object overlay, string key) => ((Dictionary<string, object>)overlay).TryGetValue(key, out object v) ? v as Dictionary<string, object> : null;

		static T Field<T>(Dictionary<string, object> d, string key) => d != null && d.TryGetValue(key, out object v) && v != null ? (T)Convert.ChangeType(v, typeof(T)) : default(T);

		static Dictionary<string, object> OverlayWithId(Bag set, uint id) => Overlays(set).Cast<Dictionary<string, object>>().FirstOrDefault(o => Field<uint>(o, "id") == id);

		public static IntPtr new_COverlaySet() => SwigStore.New("COverlaySet", "id", SwigVideoCaptureApiPINVOKE.CreateUniqueId(), "mFriendlyName", SwigVideoCaptureApi.DEFAULT_OVERLAYSET_NAME);
		public static void delete_COverlaySet(HandleRef self) => SwigStore.Delete(self);
		public static uint COverlaySet_GetId(HandleRef self) => SwigStore.Get<uint>(self, "id");
		public static uint COverlaySet_GetCount(HandleRef self) => (uint)Overlays(SwigStore.Of(self)).Count;
		public static string COverlaySet_mFriendlyName_get(HandleRef self) => SwigStore.Get<string>(self, "mFriendlyName");
		public static void COverlaySet_mFriendlyName_set(HandleRef self, string value) => SwigStore.Set(self, "mFriendlyName", value);

		/// <summary>A copy of the overlay joins the set (replacing one with the same id), in z-order.</summary>
		public static void COverlaySet_Add(HandleRef self, HandleRef overlay)
		{
			Bag set = SwigStore.Of(self);
			Bag copy = SwigStore.Of(SwigStore.Clone(overlay.Handle));
			List<object> overlays = Overlays(set);
			lock (set)
			{
				overlays.Remove(OverlayWithId(set, SwigStore.Get<uint>(copy, "id")));
				overlays.Add(copy);
				overlays.Sort((a, b) => Field<int>((Dictionary<string, object>)a, "mZOrder").CompareTo(Field<int>((Dictionary<string, object>)b, "mZOrder")));
			}
		}

		static bool CopyOut(Dictionary<string, object> overlay, HandleRef target)
		{
			if (overlay == null)
				return false;
			SwigStore.Copy(SwigStore.Of(target), overlay);
			return true;
		}

		public static bool COverlaySet_GetOverlayAt(HandleRef self, uint index, HandleRef overlay)
		{
			List<object> overlays = Overlays(SwigStore.Of(self));
			return index < overlays.Count && CopyOut((Dictionary<string, object>)overlays[(int)index], overlay);
		}

		public static bool COverlaySet_GetOverlayByID(HandleRef self, uint id, HandleRef overlay) => CopyOut(OverlayWithId(SwigStore.Of(self), id), overlay);

		public static uint COverlaySet_GetOverlayIDForWebcam(HandleRef self, string webcamId)
		{
			var overlay = Overlays(SwigStore.Of(self)).FirstOrDefault(o => Field<string>(Part(o, "source"), "mWebcamId") == webcamId);
			return overlay == null ? SwigVideoCaptureApi.EGC_OVL_ID_INVALID : Field<uint>((Dictionary<string, object>)overlay, "id");
		}

		public static void COverlaySet_ChangeWebcamId(HandleRef self, string oldId, string newId)
		{
			Bag set = SwigStore.Of(self);
			lock (set)
				foreach (object overlay in Overlays(set))
				{
					Dictionary<string, object> source = Part(overlay, "source");
					if (Field<string>(source, "mWebcamId") == oldId)
						source["mWebcamId"] = newId;
				}
		}

		public static void COverlaySet_Remove(HandleRef self, uint id)
		{
			Bag set = SwigStore.Of(self);
			lock (set)
				Overlays(set).Remove(OverlayWithId(set, id));
		}

		/// <summary>The overlay changes place with its neighbour in front (step 1) or behind (step -1), never behind the game or canvas; z-orders follow the places.</summary>
		public static void COverlaySet_MoveOverlay(HandleRef self, uint id, int step)
		{
			Bag set = SwigStore.Of(self);
			List<object> overlays = Overlays(set);
			lock (set)
			{
				int index = overlays.IndexOf(OverlayWithId(set, id));
				int other = index + step;
				if (index < 0 || other < 0 || other >= overlays.Count || Field<int>((Dictionary<string, object>)overlays[other], "mZOrder") < SwigVideoCaptureApi.ZORDER_OTHER)
					return;
				object moved = overlays[index];
				overlays[index] = overlays[other];
				overlays[other] = moved;
				int z = SwigVideoCaptureApi.ZORDER_OTHER;
				foreach (Dictionary<string, object> overlay in overlays)
					if (Field<int>(overlay, "mZOrder") >= SwigVideoCaptureApi.ZORDER_OTHER)
						overlay["mZOrder"] = z++;
			}
		}

		// the canvas the set's scene was loaded for (COverlayManager_LoadScene)
		public static double COverlaySet_canvasWidth_get(HandleRef self) => SwigStore.Get<double>(self, "canvasWidth");
		public static double COverlaySet_canvasHeight_get(HandleRef self) => SwigStore.Get<double>(self, "canvasHeight");
		public static void COverlaySet_canvasWidth_set(HandleRef self, double value) => SwigStore.Set(self, "canvasWidth", value);

		static bool IsBrowserOverlay(object overlay)
		{
			int type = Field<int>(Part(overlay, "source"), "mVideoType");
			return type >= (int)VideoOverlayType.VideoOverlayType_Browser && type <= (int)VideoOverlayType.VideoOverlayType_BrowserCustomHtml;
		}

		#endregion

		#region Timeline

		public static IntPtr new_COverlayTimeline() => SwigStore.New("COverlayTimeline", "events", new List<object>());
		public static void delete_COverlayTimeline(HandleRef self) => SwigStore.Delete(self);

		static List<object> Events(HandleRef self) => SwigStore.Get<List<object>>(self, "events");

		/// <summary>Records the scene shown from the given time on (browser overlays left out).</summary>
		public static void COverlayTimeline_AddEventWithoutBrowsers(HandleRef self, HandleRef set, long timeMs)
		{
			IntPtr copy = SwigStore.Clone(set.Handle);
			Bag copied = SwigStore.Of(copy);
			Overlays(copied).RemoveAll(IsBrowserOverlay);
			lock (Events(self))
				Events(self).Add(new Dictionary<string, object> { { "timeMs", timeMs }, { "set", copied } });
		}

		public static IntPtr[] COverlayTimeline_GetOverlaySets(HandleRef self)
		{
			lock (Events(self))
				return Events(self).Cast<Dictionary<string, object>>().Select(e => ((Bag)e["set"]).Handle).ToArray();
		}

		public static void COverlayTimeline_UpdateTimestamps(HandleRef self, long offsetMs)
		{
			lock (Events(self))
				foreach (Dictionary<string, object> e in Events(self))
					e["timeMs"] = Convert.ToInt64(e["timeMs"]) + offsetMs;
		}

		/// <summary>Drops events before the start (negative times) except the last of them, which is moved to 0.</summary>
		public static void COverlayTimeline_RemoveEventsNotNeeded(HandleRef self)
		{
			List<object> events = Events(self);
			lock (events)
			{
				var before = events.Cast<Dictionary<string, object>>().Where(e => Convert.ToInt64(e["timeMs"]) < 0).ToList();
				foreach (var e in before.Take(Math.Max(0, before.Count - 1)))
					events.Remove(e);
				if (before.Count > 0)
					before.Last()["timeMs"] = 0L;
			}
		}

		public static bool COverlayTimeline_SaveToDisk(HandleRef self, string path)
		{
			lock (Events(self))
				File.WriteAllText(path, SwigStore.ToJson(SwigStore.Of(self)));
			return true;
		}

		#endregion
	}
}
