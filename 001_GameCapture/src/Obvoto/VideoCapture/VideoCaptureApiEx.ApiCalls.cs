/*
 * Exposes the capture engine's native entry points as instance methods, grouped by prefix into
 * preview, timeshift, capture, streaming, video and audio input, dubbing, webcam, browser overlay,
 * player, remultiplexing, library, embedded browser, tracing and dump analysis. Most methods
 * forward their arguments unchanged to the matching NativeMethods call. A few build unmanaged
 * memory from managed data before the call and free it afterwards: the clip list, the property
 * item's share items and the stack frame buffer. Methods that return strings hand the native side
 * a StringBuilder and its capacity as the buffer limit. The two private handlers at the end turn a
 * raw message payload (pointer plus size) into a typed callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Management;
using Obvoto.BaseClasses;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;

namespace Obvoto.VideoCapture
{
	public partial class VideoCaptureApiEx : Api
	{
		/// <summary>
		/// Both percentages go to the native side as given, with no range check here.
		/// </summary>
		public void Preview_SetCropping(double dbHorizontalCroppingPercent, double dbVerticalCroppingPercent)
		{
			NativeMethods.Preview_SetCropping(dbHorizontalCroppingPercent, dbVerticalCroppingPercent);
		}

		public void Preview_CreateOverlayThumbnail(int sceneIdx)
		{
			NativeMethods.Preview_CreateOverlayThumbnail(sceneIdx);
		}

		public void Preview_CreateAllOverlayThumbnails(int numScenes)
		{
			NativeMethods.Preview_CreateAllOverlayThumbnails(numScenes);
		}

		public void Preview_ShowOverlays(bool show)
		{
			NativeMethods.Preview_ShowOverlays(show);
		}

		public void Preview_EnableFullFrameRate(bool enableFullFrameRate)
		{
			NativeMethods.Preview_EnableFullFrameRate(enableFullFrameRate);
		}

		/// <summary>
		/// The settings struct is passed by ref, as the native declaration takes it; the caller
		/// keeps ownership of it.
		/// </summary>
		public void Timeshift_Start(ref VideoCapture_TimeshiftSettings pSettings)
		{
			NativeMethods.Timeshift_Start(ref pSettings);
		}

		public void Timeshift_SetDelayMsec(long OffsetMsec)
		{
			NativeMethods.Timeshift_SetDelayMsec(OffsetMsec);
		}

		public void Timeshift_Stop()
		{
			NativeMethods.Timeshift_Stop();
		}

		public void Capture_SetEncoderSettings(ref VideoCapture_EncoderSettings settings)
		{
			NativeMethods.Capture_SetEncoderSettings(ref settings);
		}

		/// <summary>
		/// Returns nothing, so no success or failure from the native call reaches the caller
		/// through this method.
		/// </summary>
		public void Capture_StartCapturing(string filename, bool overwriteFile)
		{
			NativeMethods.Capture_StartCapturing(filename, overwriteFile);
		}

		/// <summary>
		/// Starts a capture and supplies timeshift settings in the same call, instead of calling
		/// Timeshift_Start separately.
		/// </summary>
		public void Capture_StartCapturing_SetTimeshiftSettings(string filename, bool overwriteFile, ref VideoCapture_TimeshiftSettings timeshiftSettings)
		{
			NativeMethods.Capture_StartCapturing_SetTimeshiftSettings(filename, overwriteFile, ref timeshiftSettings);
		}

		public void Capture_StopCapturing()
		{
			NativeMethods.Capture_StopCapturing();
		}

		public void Capture_GetOutputFormat()
		{
			NativeMethods.Capture_GetOutputFormat();
		}

		/// <summary>
		/// Width and height are widened to IntPtr to fit pointer-sized native parameters; for
		/// example 1920 becomes an IntPtr holding 1920. The caller allocates pbBuffer, and
		/// buffersize is passed by ref. useRootWindow defaults to false.
		/// </summary>
		public void Capture_GetScreenshot(IntPtr hWindowHandle, int width, int height, byte[] pbBuffer, ref IntPtr buffersize, bool useRootWindow = false)
		{
			NativeMethods.Capture_GetScreenshot(hWindowHandle, (IntPtr)width, (IntPtr)height, pbBuffer, ref buffersize, useRootWindow);
		}

		public void Streaming_Start(ref VideoCapture_StreamingSettings settings)
		{
			NativeMethods.Streaming_Start(ref settings);
		}

		public void Streaming_Stop()
		{
			NativeMethods.Streaming_Stop();
		}

		/// <summary>
		/// Returns the profile struct directly, and reports through allowFullFrameRate whether full
		/// frame rate is allowed.
		/// </summary>
		public VideoCapture_VidEncProfile Streaming_GetProfile(bool useSoftwareTranscoding, int customOverallBitrateKbps, out bool allowFullFrameRate)
		{
			return NativeMethods.Streaming_GetProfile(useSoftwareTranscoding, customOverallBitrateKbps, out allowFullFrameRate);
		}

		public void Streaming_PreviewLiveStream(bool previewLiveStream)
		{
			NativeMethods.Streaming_PreviewLiveStream(previewLiveStream);
		}

		public void Streaming_GetAvailableEncoders(ES_VIDEO_CODEC_TYPE type)
		{
			NativeMethods.Streaming_GetAvailableEncoders(type);
		}

		public bool Streaming_IsHardwareEncoderAvailable()
		{
			return NativeMethods.Streaming_IsHardwareEncoderAvailable();
		}

		/// <summary>
		/// The native call writes into a 256-character buffer, with the capacity as its limit. On a
		/// false return this gives an empty string, whereas
		/// Dubbing_GetAudioAdapterNameForAudioEndpoint returns null in the same case.
		/// </summary>
		public string Streaming_Getx264EncoderPreset(int quality)
		{
			StringBuilder presetFS = new StringBuilder(256);
			if (NativeMethods.Streaming_Getx264EncoderPreset(quality, presetFS, presetFS.Capacity))
			{
				return presetFS.ToString();
			}
			return "";
		}

		public void Streaming_GetAvailableDecoders(ES_VIDEO_CODEC_TYPE type)
		{
			NativeMethods.Streaming_GetAvailableDecoders(type);
		}

		public void Video_SetInput(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput, string deviceId)
		{
			NativeMethods.Video_SetInput(videoInput, audioInput, deviceId);
		}

		public void Video_GetSignalState()
		{
			NativeMethods.Video_GetSignalState();
		}

		public void Video_GetInputFormat()
		{
			NativeMethods.Video_GetInputFormat();
		}

		public void Video_SetBrightness(int brightness)
		{
			NativeMethods.Video_SetBrightness(brightness);
		}

		public void Video_SetContrast(int contrast)
		{
			NativeMethods.Video_SetContrast(contrast);
		}

		public void Video_SetHue(int hue)
		{
			NativeMethods.Video_SetHue(hue);
		}

		public void Video_SetSaturation(int saturation)
		{
			NativeMethods.Video_SetSaturation(saturation);
		}

		public void Audio_SetMode(bool stereo)
		{
			NativeMethods.Audio_SetMode(stereo);
		}

		public void Audio_SetAnalogGain(double gain)
		{
			NativeMethods.Audio_SetAnalogGain(gain);
		}

		public void Audio_SetDigitalGain(double gain)
		{
			NativeMethods.Audio_SetDigitalGain(gain);
		}

		/// <summary>
		/// The public name differs from the native one: this forwards to
		/// NativeMethods.Audio_SetOutput.
		/// </summary>
		public void Audio_SetAudioOutput(string audioDeviceIdOutput)
		{
			NativeMethods.Audio_SetOutput(audioDeviceIdOutput);
		}

		public void Dubbing_GetDevices()
		{
			NativeMethods.Dubbing_GetDevices();
		}

		/// <summary>
		/// Configuring a dubbing track is done by calling NativeMethods.Dubbing_Start; fForce is
		/// passed through unchanged.
		/// </summary>
		public void Dubbing_Config(ref VIDEO_CAPTURE_AUDIOTRACK_SETTINGS settings, bool fForce)
		{
			NativeMethods.Dubbing_Start(ref settings, fForce);
		}

		/// <summary>
		/// The track enum is cast to its underlying int, because the native call takes a plain
		/// index.
		/// </summary>
		public void Dubbing_Stop(VIDEO_CAPTURE_MIXER_TRACK trackIdx)
		{
			NativeMethods.Dubbing_Stop((int)trackIdx);
		}

		/// <summary>
		/// The buffer holds 100 characters, and the native call gets the capacity as its limit. A
		/// false return gives null, not an empty string.
		/// </summary>
		public string Dubbing_GetAudioAdapterNameForAudioEndpoint(string audioEndpointId)
		{
			StringBuilder audioAdapterName = new StringBuilder(100);
			if (NativeMethods.Dubbing_GetAudioAdapterNameForAudioEndpoint(audioEndpointId, audioAdapterName, audioAdapterName.Capacity))
			{
				return audioAdapterName.ToString();
			}
			return null;
		}

		public void Webcam_GetDevices(bool enableSoftwareDevices)
		{
			NativeMethods.Webcam_GetDevices(enableSoftwareDevices);
		}

		public void Webcam_Start(ref VIDEO_CAPTURE_WEBCAM_SETTINGS settings)
		{
			NativeMethods.Webcam_Start(ref settings);
		}

		public void Webcam_Stop()
		{
			NativeMethods.Webcam_Stop();
		}

		public void Webcam_TrackEnable(bool enable)
		{
			NativeMethods.Webcam_TrackEnable(enable);
		}

		public void Webcam_UpdateVideoWindow(IntPtr hWindow)
		{
			NativeMethods.Webcam_UpdateVideoWindow(hWindow);
		}

		public void Webcam_RedrawVideoWindow()
		{
			NativeMethods.Webcam_RedrawVideoWindow();
		}

		public void Webcam_SetBrightness(int brightness)
		{
			NativeMethods.Webcam_SetBrightness(brightness);
		}

		public void Webcam_SetContrast(int contrast)
		{
			NativeMethods.Webcam_SetContrast(contrast);
		}

		public void Webcam_SetHue(int hue)
		{
			NativeMethods.Webcam_SetHue(hue);
		}

		public void Webcam_SetSaturation(int saturation)
		{
			NativeMethods.Webcam_SetSaturation(saturation);
		}

		public void Webcam_OpenSettingsDialog()
		{
			NativeMethods.Webcam_OpenSettingsDialog();
		}

		public void Webcam_EnableLivePreview(bool enable)
		{
			NativeMethods.Webcam_EnableLivePreview(enable);
		}

		/// <summary>
		/// Forwards to NativeMethods.Webcam_SetMaxVideoHeight.
		/// </summary>
		public void Webcam_SetMaxHeight(uint maxHeight)
		{
			NativeMethods.Webcam_SetMaxVideoHeight(maxHeight);
		}

		/// <summary>
		/// The frame comes back as a raw surface pointer through the out parameter, and the bool
		/// return reports whether one was delivered. This wrapper never releases the surface
		/// itself.
		/// </summary>
		public bool Webcam_GetPreviewFrame(out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
		{
			return NativeMethods.Webcam_GetPreviewFrame(out surface, ref croppingRect, useEffects, ref effects);
		}

		public bool Webcam_ReleasePreviewFrame()
		{
			return NativeMethods.Webcam_ReleasePreviewFrame();
		}

		/// <summary>
		/// Forwards to the native LED animation entry point,
		/// LEDAnimations_PlayApplicationAnimations.
		/// </summary>
		public void PlayApplicationAnimations(bool playAnimations)
		{
			NativeMethods.LEDAnimations_PlayApplicationAnimations(playAnimations);
		}

		public void BrowserOverlay_Start(ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
		{
			NativeMethods.BrowserOverlay_Start(ref settings);
		}

		/// <summary>
		/// The overlay pointer identifies one overlay instance. Every BrowserOverlay_ method here
		/// except Start and SetSizeBoundaries takes this pointer.
		/// </summary>
		public void BrowserOverlay_Stop(IntPtr overlay)
		{
			NativeMethods.BrowserOverlay_Stop(overlay);
		}

		public void BrowserOverlay_UpdateVideoWindow(IntPtr overlay, IntPtr window)
		{
			NativeMethods.BrowserOverlay_UpdateVideoWindow(overlay, window);
		}

		public void BrowserOverlay_RedrawVideoWindow(IntPtr overlay)
		{
			NativeMethods.BrowserOverlay_RedrawVideoWindow(overlay);
		}

		public void BrowserOverlay_ChangeSettings(IntPtr overlay, ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
		{
			NativeMethods.BrowserOverlay_ChangeSettings(overlay, ref settings);
		}

		public void BrowserOverlay_Refresh(IntPtr overlay)
		{
			NativeMethods.BrowserOverlay_Refresh(overlay);
		}

		/// <summary>
		/// This overload forwards the flag to BrowserOverlay_EnableLivePreview, not to the native
		/// refresh call.
		/// </summary>
		public void BrowserOverlay_Refresh(IntPtr overlay, bool enable)
		{
			NativeMethods.BrowserOverlay_EnableLivePreview(overlay, enable);
		}

		public void BrowserOverlay_Reload(IntPtr overlay)
		{
			NativeMethods.BrowserOverlay_Reload(overlay);
		}

		/// <summary>
		/// The arguments are ordered maximum first, then minimum. No overlay handle is passed, so
		/// the boundaries are not tied to one overlay.
		/// </summary>
		public void BrowserOverlay_SetSizeBoundaries(uint maxSizeX, uint maxSizeY, uint minSizeX, uint minSizeY)
		{
			NativeMethods.BrowserOverlay_SetSizeBoundaries(maxSizeX, maxSizeY, minSizeX, minSizeY);
		}

		public bool BrowserOverlay_GetPreviewFrame(IntPtr overlay, out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
		{
			return NativeMethods.BrowserOverlay_GetPreviewFrame(overlay, out surface, ref croppingRect, useEffects, ref effects);
		}

		public bool BrowserOverlay_ReleasePreviewFrame(IntPtr overlay)
		{
			return NativeMethods.BrowserOverlay_ReleasePreviewFrame(overlay);
		}

		/// <summary>
		/// The cropping percentages are given together with the file, the audio output device and
		/// the target window when the file is opened.
		/// </summary>
		public void Player_OpenFile(string filename, string audioDeviceIdOutput, IntPtr window, double horizontalCroppingPercent, double verticalCroppingPercent)
		{
			NativeMethods.Player_OpenFile(filename, audioDeviceIdOutput, window, horizontalCroppingPercent, verticalCroppingPercent);
		}

		public void Player_CloseFile()
		{
			NativeMethods.Player_CloseFile();
		}

		public void Player_SetSpeed(int playerId, int speed)
		{
			NativeMethods.Player_SetSpeed(playerId, speed);
		}

		public void Player_SetPosition(ulong positionMs)
		{
			NativeMethods.Player_SetPosition(positionMs);
		}

		public void Player_ExportClipToLibrary(int clipId, string sourcePath, string destPath)
		{
			NativeMethods.Player_ExportClipToLibrary(clipId, sourcePath, destPath);
		}

		public void Player_UpdateVideoWindow(IntPtr window)
		{
			NativeMethods.Player_UpdateVideoWindow(window);
		}

		public void Player_RedrawVideoWindow()
		{
			NativeMethods.Player_RedrawVideoWindow();
		}

		public void Player_DisplayModeChanged()
		{
			NativeMethods.Player_DisplayModeChanged();
		}

		public void Player_MuteSound(bool mute)
		{
			NativeMethods.Player_MuteSound(mute);
		}

		public void Player_GetSnapshot(bool withOverlays)
		{
			// The pending-snapshot counter is raised before the native request is made, so it
			// already counts this request while the native side works on it.
			pendingPlayerSnapshots++;
			NativeMethods.Player_GetSnapshot(withOverlays);
		}

		public void Player_ShowAudioRendererProperties()
		{
			NativeMethods.Player_ShowAudioRendererProperties();
		}

		public void Player_ShowVideoRendererProperties()
		{
			NativeMethods.Player_ShowVideoRendererProperties();
		}

		public void Player_GetThumbnail(ulong positionMs, int thumbnailHeight, bool highPriority)
		{
			NativeMethods.Player_GetThumbnail(positionMs, thumbnailHeight, highPriority);
		}

		public void Player_StoreImageToFile(ref VIDEO_CAPTURE_PLAYER_STORE_IMAGE settings)
		{
			NativeMethods.Player_StoreImageToFile(ref settings);
		}

		public void Player_GetPlaybackState(int playerId, bool updateImediately)
		{
			NativeMethods.Player_GetPlaybackState(playerId, updateImediately);
		}

		/// <summary>
		/// Copies the managed clips into one unmanaged array and hands the native side a count plus
		/// a pointer to it. A null list returns without any native call. If clips.Count is 3 and
		/// structSize were 40, the block is 120 bytes, with clips written at offsets 0, 40 and 80.
		/// The block is freed as soon as the native call returns, so it is valid only for the
		/// duration of that call.
		/// </summary>
		public void Player_SetClipList(ref List<VideoCapture_Clip> clips)
		{
			if (clips == null)
				return;

			int structSize = Marshal.SizeOf(typeof(VideoCapture_Clip));
			VideoCapture_ClipList list = new VideoCapture_ClipList();
			list.count = clips.Count;
			list.clipList = Marshal.AllocHGlobal(clips.Count * structSize);
			// A separate cursor is advanced through the block, so list.clipList keeps the start
			// address needed for the final FreeHGlobal.
			IntPtr pointer = new IntPtr(list.clipList.ToInt64());
			foreach (VideoCapture_Clip item in clips)
			{
				// fDeleteOld is false because the block was just allocated and holds no earlier
				// structure whose contents could be freed.
				Marshal.StructureToPtr(item, pointer, false);
				pointer = new IntPtr(pointer.ToInt64() + structSize);
			}
			NativeMethods.Player_SetClipList(ref list);

			Marshal.FreeHGlobal(list.clipList);
		}

		public void Player_SaveClipList()
		{
			NativeMethods.Player_SaveClipList();
		}

		public void Player_ResetClipList()
		{
			NativeMethods.Player_ResetClipList();
		}

		public void Mux_RemultiplexFile(ref VIDEO_CAPTURE_REMULTIPLEXER_CONFIG config)
		{
			NativeMethods.Mux_RemultiplexFile(ref config);
		}

		public void Mux_Abort(IntPtr handle)
		{
			NativeMethods.Mux_Abort(handle);
		}

		public void Mux_AbortAll()
		{
			NativeMethods.Mux_AbortAll();
		}

		public void SetMaxNumberOfExports(int maxNumberOfExports)
		{
			NativeMethods.SetMaxNumberOfExports(maxNumberOfExports);
		}

		public bool Library_Initialize(string libraryPath)
		{
			return NativeMethods.Library_Initialize(libraryPath);
		}

		public bool Library_Release()
		{
			return NativeMethods.Library_Release();
		}

		public void Library_SetDirectoryPath(string libraryPath)
		{
			NativeMethods.Library_SetDirectoryPath(libraryPath);
		}

		public void Library_GetGroupByMenuPropertyIDs()
		{
			NativeMethods.Library_GetGroupByMenuPropertyIDs();
		}

		public void Library_GetSelectedFilteredItems(string groupProperty, string selectedCategory, string searchTerm)
		{
			NativeMethods.Library_GetSelectedFilteredItems(groupProperty, selectedCategory, searchTerm);
		}

		public void Library_GetGroups(string groupProperty)
		{
			NativeMethods.Library_GetGroups(groupProperty);
		}

		/// <summary>
		/// Builds a two-level unmanaged layout: one table of IntPtr.Size-wide slots, with each slot
		/// pointing to its own separately allocated share item. With two items in a 64-bit process,
		/// the table is 16 bytes, and the slots at offsets 0 and 8 hold the two item addresses.
		/// When the managed list is null or empty, shareItems and shareItemsCount stay as they were
		/// in the copied property item.
		/// </summary>
		public void Library_SetPropertyItem(ref VideoCapture_PropertyItemManaged propertyItemManaged)
		{
			VideoCapture_PropertyItem propertyItem = propertyItemManaged.propertyItem;
			if (propertyItemManaged.shareItemList != null && propertyItemManaged.shareItemList.Count > 0)
			{
				propertyItem.shareItemsCount = propertyItemManaged.shareItemList.Count;
				propertyItem.shareItems = Marshal.AllocHGlobal(IntPtr.Size * propertyItem.shareItemsCount);
				int shareItemSize = Marshal.SizeOf(typeof(VideoCapture_ShareItem));
				for (int h = 0; h < propertyItemManaged.shareItemList.Count; h++)
				{
					IntPtr iptrb = new IntPtr(propertyItem.shareItems.ToInt64() + h * IntPtr.Size);
					IntPtr iptrc = Marshal.AllocHGlobal(shareItemSize);
					Marshal.StructureToPtr(propertyItemManaged.shareItemList[h], iptrc, false);
					// The slot is written at pointer width, 8 bytes in a 64-bit process and 4 in a
					// 32-bit one, matching the slot size used for the table offsets.
					if (IntPtr.Size == 8)
						Marshal.WriteInt64(iptrb, iptrc.ToInt64());
					else
						Marshal.WriteInt32(iptrb, iptrc.ToInt32());
				}
			}
			NativeMethods.Library_SetPropertyItem(ref propertyItem);

			//cleanup 

			if (propertyItem.shareItems != IntPtr.Zero && propertyItem.shareItemsCount > 0)
			{
				// Each slot is read back at the same width it was written, and the item it points
				// to is freed; the table itself is freed after the loop.
				for (var idx = 0; idx < propertyItem.shareItemsCount; idx++)
				{
					IntPtr structIdx = new IntPtr(propertyItem.shareItems.ToInt64() + idx * IntPtr.Size);
					IntPtr itmPointer = IntPtr.Zero;
					if (IntPtr.Size == 8)
						itmPointer = new IntPtr(Marshal.ReadInt64(structIdx));
					else
						itmPointer = new IntPtr(Marshal.ReadInt32(structIdx));

					Marshal.FreeHGlobal(itmPointer);
				}

				Marshal.FreeHGlobal(propertyItem.shareItems);
			}
		}

		public void Library_GetPropertyItem(long handle)
		{
			NativeMethods.Library_GetPropertyItem(handle);
		}

		/// <summary>
		/// The value comes back through a 1024-character buffer, and a false return gives an empty
		/// string.
		/// </summary>
		public string Library_GetPropertyItemValue(ref VideoCapture_PropertyItem propertyItem, string menuPropertyID)
		{
			StringBuilder stringBuilder = new StringBuilder(1024);
			if (NativeMethods.Library_GetPropertyItemValue(ref propertyItem, menuPropertyID, stringBuilder, stringBuilder.Capacity))
			{
				return stringBuilder.ToString();
			}
			return "";
		}

		public void Library_AddPropertyItem(ref VideoCapture_PropertyItem propertyItem)
		{
			NativeMethods.Library_AddPropertyItem(ref propertyItem);
		}

		public void Library_RemovePropertyItem(long handle)
		{
			NativeMethods.Library_RemovePropertyItem(handle);
		}

		public void Library_UpdateShareItemForPropertyItem(long handle, ref VideoCapture_ShareItem shareItem)
		{
			NativeMethods.Library_UpdateShareItemForPropertyItem(handle, ref shareItem);
		}

		public void Library_GetAutoCompletionStrings(string propertyKey, string typedString)
		{
			NativeMethods.Library_GetAutoCompletionStrings(propertyKey, typedString);
		}

		public int Library_GetTotalItemCount()
		{
			return NativeMethods.Library_GetTotalItemCount();
		}

		/// <summary>
		/// The int returned here is the browser id that every other Browser_ method takes as its
		/// first argument.
		/// </summary>
		public int Browser_Start(ref VIDEO_CAPTURE_CEF_BROWSER_SETTINGS settings)
		{
			return NativeMethods.Browser_Start(ref settings);
		}

		public void Browser_Stop(int browserId)
		{
			NativeMethods.Browser_Stop(browserId);
		}

		/// <summary>
		/// Whatever the native call leaves in the 1024-character buffer is returned. No success
		/// check is made here, so nothing written means an empty string.
		/// </summary>
		public string Browser_GetUrl(int browserId)
		{
			StringBuilder builder = new StringBuilder(1024);
			NativeMethods.Browser_GetUrl(browserId, builder, builder.Capacity);
			return builder.ToString();
		}

		public void Browser_SetRenderSize(int browserId, int width, int height)
		{
			NativeMethods.Browser_SetRenderSize(browserId, width, height);
		}

		public void Browser_ExecuteJavaScript(int browserId, string javaScriptCode)
		{
			NativeMethods.Browser_ExecuteJavaScript(browserId, javaScriptCode);
		}

		public string Browser_TinyMce_GetHtmlText(int browserId, bool decode, bool forceUpdate, int maxLength)
		{
			// The buffer capacity comes from maxLength, so a negative maxLength throws
			// ArgumentOutOfRangeException from the StringBuilder constructor before any native
			// call.
			StringBuilder builder = new StringBuilder(maxLength);
			NativeMethods.Browser_TinyMce_GetHtmlText(browserId, builder, builder.Capacity, decode, forceUpdate);
			return builder.ToString();
		}

		/// <summary>
		/// The width is read from the native side by browser id alone; maxLength is not passed on.
		/// </summary>
		public int Browser_TinyMce_GetHtmlTextWidth(int browserId, int maxLength)
		{
			return NativeMethods.Browser_TinyMce_GetHtmlTextWidth(browserId);
		}

		public int Browser_TinyMce_GetHtmlTextHeight(int browserId, int maxLength)
		{
			return NativeMethods.Browser_TinyMce_GetHtmlTextHeight(browserId);
		}

		public string Browser_CustomOverlays_GetSettings(int browserId, bool decode, int maxLength)
		{
			StringBuilder builder = new StringBuilder(maxLength);
			NativeMethods.Browser_CustomOverlays_GetSettings(browserId, builder, builder.Capacity, decode);
			return builder.ToString();
		}

		/// <summary>
		/// The bool from the native side is returned as is, and each mouse and key event method
		/// below does the same.
		/// </summary>
		public bool Browser_EventMouseDown(int browserId, int mouseButton, int x, int y, bool doubleClick)
		{
			return NativeMethods.Browser_EventMouseDown(browserId, mouseButton, x, y, doubleClick);
		}

		public bool Browser_EventMouseUp(int browserId, int mouseButton, int x, int y)
		{
			return NativeMethods.Browser_EventMouseUp(browserId, mouseButton, x, y);
		}

		public int Browser_EventMouseMove(int browserId, int x, int y)
		{
			return NativeMethods.Browser_EventMouseMove(browserId, x, y);
		}

		public bool Browser_EventMouseScrollUp(int browserId, int x, int y)
		{
			return NativeMethods.Browser_EventMouseScrollUp(browserId, x, y);
		}

		public bool Browser_EventMouseScrollDown(int browserId, int x, int y)
		{
			return NativeMethods.Browser_EventMouseScrollDown(browserId, x, y);
		}

		public bool Browser_EventMouseScrollLeft(int browserId, int x, int y)
		{
			return NativeMethods.Browser_EventMouseScrollLeft(browserId, x, y);
		}

		public bool Browser_EventMouseScrollRight(int browserId, int x, int y)
		{
			return NativeMethods.Browser_EventMouseScrollRight(browserId, x, y);
		}

		public bool Browser_EventKeyDown(int browserId, bool isSystemKey, int keyCode)
		{
			return NativeMethods.Browser_EventKeyDown(browserId, isSystemKey, keyCode);
		}

		public bool Browser_EventKeyUp(int browserId, int keyCode)
		{
			return NativeMethods.Browser_EventKeyUp(browserId, keyCode);
		}

		/// <summary>
		/// Passes a raw window message and its wParam and lParam unchanged, for key input that the
		/// typed key methods do not cover.
		/// </summary>
		public bool Browser_EventKey(int browserId, int message, IntPtr wParam, IntPtr lParam)
		{
			return NativeMethods.Browser_EventKey(browserId, message, wParam, lParam);
		}

		public string Browser_TinyMce_GetConvertedString(string input, int inLength)
		{
			// The output buffer gets the same capacity as the input length, and the native call
			// receives that length but not the capacity.
			StringBuilder builder = new StringBuilder(inLength);
			NativeMethods.Browser_TinyMce_GetConvertedString(input, inLength, builder);
			return builder.ToString();
		}

		public void APILite_SetState(ref EGCAPILiteServerData data)
		{
			NativeMethods.APILite_SetState(ref data);
		}

		public void TraceInit()
		{
			NativeMethods.Trace_Init();
		}

		public void TraceTerminate()
		{
			NativeMethods.Trace_Terminate();
		}

		public void TraceSetVerboseLevel(TraceLevel level)
		{
			// The cast keeps the underlying number: System.Diagnostics.TraceLevel.Warning, which
			// is 2, becomes VideoCaptureTraceLevel value 2. Both enums must line up value for
			// value.
			NativeMethods.Trace_SetVerboseLevel((VideoCaptureTraceLevel)level);
		}

		public void TraceIn(string className, string methodName)
		{
			NativeMethods.TraceIn(className, methodName);
		}

		public void TraceOut(string className, string methodName)
		{
			NativeMethods.TraceOut(className, methodName);
		}

		public void TraceLine(TraceLevel level, string text)
		{
			// Unlike TraceSetVerboseLevel, this passes the TraceLevel to the native call without a
			// cast.
			NativeMethods.TraceLine(level, text);
		}

		public void TraceRaw(TraceLevel level, string text)
		{
			NativeMethods.TraceRaw(level, text);
		}

		/// <summary>
		/// Preallocates room for 1024 frames, lets the native call fill them and report how many
		/// are available, then copies that many structures into a managed list. When the native
		/// call returns false, the list comes back empty. The buffer is freed on both paths, after
		/// every frame has been copied out.
		/// </summary>
		public List<VIDEO_CAPTURE_STACK_FRAME> Dump_GetCallStackFromMemoryDump(string dumpFilePath)
		{
			List<VIDEO_CAPTURE_STACK_FRAME> callStack = new List<VIDEO_CAPTURE_STACK_FRAME>();

			int numStackframesMax = 1024;
			int structSize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_STACK_FRAME));
			IntPtr stackFramesIptr = Marshal.AllocHGlobal(numStackframesMax * structSize);
			int numStackframesAvailable = 0;
			if (NativeMethods.Dump_GetCallStackFromMemoryDump(dumpFilePath, stackFramesIptr, numStackframesMax, out numStackframesAvailable))
			{
				IntPtr pointer = new IntPtr(stackFramesIptr.ToInt64());
				for (var idx = 0; idx < numStackframesAvailable; idx++)
				{
					VIDEO_CAPTURE_STACK_FRAME stackframeStruct = (VIDEO_CAPTURE_STACK_FRAME)Marshal.PtrToStructure(pointer, typeof(VIDEO_CAPTURE_STACK_FRAME));
					callStack.Add(stackframeStruct);
					// The cursor moves by the marshalled struct size, so for example the third
					// frame is read at offset 2 * structSize.
					pointer = new IntPtr(pointer.ToInt64() + structSize);
				}
			}
			Marshal.FreeHGlobal(stackFramesIptr);

			return callStack;
		}

		/// <summary>
		/// The bool is carried in the pointer value itself, not in memory it points to: data 0
		/// gives false and any other value gives true. The handler is called only when size is
		/// positive. In a 64-bit process, the conversion to int throws OverflowException if the
		/// value does not fit in an int.
		/// </summary>
		private void OnBoolMessage(VideoCapture_Message message, IntPtr data, int size, BoolDelegate messageHandler, bool traceLine)
		{
			if (traceLine)
			{
				// Trace lines for incoming messages carry a "* " prefix followed by the enum name
				// of the message.
				TraceLine(TraceLevel.Info, "* " + message.ToString());
			}
			if (size > 0)
			{
				bool flag = Convert.ToBoolean((int)data);
				if (messageHandler != null)
				{
					messageHandler(flag);
				}
			}
		}

		private void OnBrowserResponseMessage(VideoCapture_Message message, IntPtr data, int size, BrowserOverlayResponse_Delegate messageHandler, bool traceLine)
		{
			if (traceLine)
			{
				TraceLine(TraceLevel.Info, "* " + message.ToString());
			}
			if (size > 0)
			{
				// Here data points to a response structure. It is copied into a managed value
				// first, and DestroyStructure then frees the unmanaged memory that the structure's
				// fields refer to. Because the copy comes first, the handler receives the overlay
				// and success values from a copy that no longer depends on that memory.
				VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE response = (VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE));
				Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE));
				if (messageHandler != null)
				{
					messageHandler(response.overlay, response.success);
				}
			}
		}
	}
}
