// Part of the capture-engine stand-in: the overlay manager (one per process): the overlays folder
// with one JSON file per scene, the current scene shown in the preview and recordings.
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
		static string overlaysFolder;
		static Bag currentSet;

		static Bag CurrentSet => currentSet ?? (currentSet = SwigStore.Of(new_COverlaySet()));

		public static void COverlayManager_Initialize(string folder)
		{
			overlaysFolder = folder;
			Directory.CreateDirectory(folder);
			Directory.CreateDirectory(COverlayManager_GetImageCacheFolder());
		}

		public static void COverlayManager_ReleaseInstance()
		{
			currentSet = null;
		}

		public static string COverlayManager_GetSettingsFolder() => overlaysFolder;
		public static string COverlayManager_GetImageCacheFolder() => Path.Combine(overlaysFolder ?? "", SwigVideoCaptureApi.EGC_OVL_IMAGE_CACHE_FOLDER);
		public static string COverlayManager_GetSceneFilename(int index) => Path.Combine(overlaysFolder ?? "", Path.GetFileNameWithoutExtension(SwigVideoCaptureApi.EGC_OVL_SCENE_FILE) + index + SwigVideoCaptureApi.EGC_JSON_SUFFIX);
		public static string COverlayManager_GetSceneJSONFileName(int index) => COverlayManager_GetSceneFilename(index);

		/// <summary>Reads the scene file into the set; with apply, the scene becomes the one shown.</summary>
		public static bool COverlayManager_LoadScene(int index, HandleRef canvasSize, HandleRef set, bool apply)
		{
			string file = COverlayManager_GetSceneFilename(index);
			if (!File.Exists(file))
				return false;
			try
			{
				Bag target = SwigStore.Of(set);
				lock (target)
					target.Remove("overlays");
				SwigStore.Copy(target, SwigStore.FromJson(File.ReadAllText(file)));
				SwigStore.Set(target, "canvasWidth", SwigStore.Get<double>(canvasSize, "width"));
				SwigStore.Set(target, "canvasHeight", SwigStore.Get<double>(canvasSize, "height"));
				if (apply)
					COverlayManager_Apply(target);
				return true;
			}
			catch (Exception e)
			{
				NativeVideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "LoadScene " + file + ": " + e.Message);
				return false;
			}
		}

		static void COverlayManager_Apply(Bag set)
		{
			Bag shown = SwigStore.Of(SwigStore.New("COverlaySet"));
			SwigStore.Copy(shown, set);
			currentSet = shown;
		}

		/// <summary>Writes the set (or the scene shown) to the scene file.</summary>
		public static bool COverlayManager_SaveScene(int index, HandleRef set)
		{
			Bag scene = set.Handle == IntPtr.Zero ? CurrentSet : SwigStore.Of(set);
			Directory.CreateDirectory(overlaysFolder);
			File.WriteAllText(COverlayManager_GetSceneFilename(index), SwigStore.ToJson(scene));
			return true;
		}

		/// <summary>Takes the scene file of an exported scene folder (and its images) as scene index.</summary>
		public static bool COverlayManager_ImportScene(int index, string directory)
		{
			string scene = Path.Combine(directory, SwigVideoCaptureApi.EGC_OVL_SCENE_FILE);
			if (!File.Exists(scene))
				scene = Directory.Exists(directory) ? Directory.GetFiles(directory, "*" + SwigVideoCaptureApi.EGC_JSON_SUFFIX).FirstOrDefault() : null;
			if (scene == null)
				return false;
			Directory.CreateDirectory(COverlayManager_GetImageCacheFolder());
			foreach (string image in Directory.GetFiles(directory).Where(f => f != scene))
				File.Copy(image, Path.Combine(COverlayManager_GetImageCacheFolder(), Path.GetFileName(image)), true);
			File.Copy(scene, COverlayManager_GetSceneFilename(index), true);
			return true;
		}

		public static void COverlayManager_GetCurrentOverlaySet(HandleRef set)
		{
			SwigStore.Copy(SwigStore.Of(set), CurrentSet);
		}

		/// <summary>Shows no overlays until a scene is applied again, when the given set is the one shown.</summary>
		public static void COverlayManager_ResetOverlaySet(uint setId)
		{
			if (SwigStore.Get<uint>(CurrentSet, "id") == setId)
				lock (CurrentSet)
					Overlays(CurrentSet).Clear();
		}

		public static bool COverlayManager_OverlayExists(uint id) => OverlayWithId(CurrentSet, id) != null;

		public static void COverlayManager_AddOverlayNoSetMember(HandleRef overlay)
		{
			COverlaySet_Add(new HandleRef(null, CurrentSet.Handle), overlay);
		}

		public static void COverlayManager_RemoveOverlay(uint id)
		{
			lock (CurrentSet)
				Overlays(CurrentSet).Remove(OverlayWithId(CurrentSet, id));
		}

		static Dictionary<string, object> ShownOverlay(uint id) => OverlayWithId(CurrentSet, id);

		public static void COverlayManager_ModifyOverlay(uint id, HandleRef center, HandleRef size, double aspectRatio, double transparency)
		{
			Dictionary<string, object> overlay = ShownOverlay(id);
			if (overlay == null)
				return;
			Bag shown = (Bag)overlay;
			SwigStore.Copy(SwigStore.ChildOf(shown, "mCenter"), SwigStore.Of(center));
			SwigStore.Copy(SwigStore.ChildOf(shown, "mSize"), SwigStore.Of(size));
			SwigStore.Set(shown, "mAspectRatio", aspectRatio);
			SwigStore.Set(shown, "mTransparency", transparency);
		}

		public static void COverlayManager_ModifyOverlay_ChromaKey(uint id, bool useChromaKey, int r, int g, int b, double tolerance, double feather)
		{
			Dictionary<string, object> overlay = ShownOverlay(id);
			if (overlay == null)
				return;
			Bag shown = (Bag)overlay;
			SwigStore.Set(shown, "mUseChromaKey", useChromaKey);
			COverlay_SetChromaKeyColorChannels(new HandleRef(null, shown.Handle), r, g, b);
			SwigStore.Set(shown, "mChromaTolerance", tolerance);
			SwigStore.Set(shown, "mChromaFeather", feather);
		}

		public static void COverlayManager_SetOverlayCustomSource(uint id, HandleRef customSource)
		{
			if (ShownOverlay(id) is Bag shown)
				SwigStore.Copy(SwigStore.ChildOf(shown, "customSource"), SwigStore.Of(customSource));
		}

		public static void COverlayManager_UpdateSourceSize(uint id, HandleRef size)
		{
			if (ShownOverlay(id) is Bag shown)
				COverlay_SetSourceSize(new HandleRef(null, shown.Handle), size);
		}

		public static bool COverlayManager_ContainsWebcamOverlay() => Overlays(CurrentSet).Any(o => Field<int>(Part(o, "source"), "mVideoType") == (int)VideoOverlayType.VideoOverlayType_WebcamVideo);

		/// <summary>A scene's requirements (comma separated) are met unless one names the other platform.</summary>
		public static bool COverlayManager_SupportsAllRequiredFeatures(string requirements)
		{
			return !(requirements ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Any(r => r == SwigVideoCaptureApi.EGCW_JSON_REQUIREMENTS_MACONLY);
		}

		/// <summary>The query string a custom HTML overlay is opened with: its overlay id, scene or timeline, language and extra parameters.</summary>
		public static string COverlayManager_CreateHTMLParameters(uint id, bool forScene, string extra)
		{
			return "?" + SwigVideoCaptureApi.EGC_HTML_OVERLAYS_PARAMETERS_KEY_OVERLAYID + "=" + id
				+ "&" + SwigVideoCaptureApi.EGC_HTML_OVERLAYS_PARAMETERS_KEY_SCENEID + "=" + (forScene ? SwigVideoCaptureApi.EGC_HTML_OVERLAYS_PARAMETERS_VALUE_SCENE : SwigVideoCaptureApi.EGC_HTML_OVERLAYS_PARAMETERS_VALUE_TIMELINE)
				+ "&" + SwigVideoCaptureApi.EGC_HTML_OVERLAYS_PARAMETERS_KEY_LANGUAGE + "=" + System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
				+ (string.IsNullOrEmpty(extra) ? "" : "&" + Uri.EscapeDataString(extra));
		}
	}
}
