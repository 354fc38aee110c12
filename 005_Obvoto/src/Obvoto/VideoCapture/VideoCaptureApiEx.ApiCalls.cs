/*
 * Thin managed wrappers, grouped by area, that forward capture, streaming, dubbing, webcam,
 * browser-overlay, player, remux, library, browser, trace and dump calls to NativeVideoCaptureApi.
 * Most wrappers are void and just pass arguments through, so results that come back through events
 * do not arrive here. A few methods do real marshalling: string getters lend the native side a
 * fixed-capacity StringBuilder, and clip lists, share items and stack frames are laid out in
 * HGlobal memory that is freed once the native call returns. The two private callback helpers at
 * the end unpack native message payloads and pass them to a handler delegate. The
 * pendingPlayerSnapshots field is the only state this code touches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Obvoto.BaseClasses;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {

        #region streaming/Encoder

        /// <summary>
        /// Returns nothing, so any encoder list the native side builds for this codec type is not
        /// handed back through this method.
        /// </summary>
        public void Streaming_GetAvailableEncoders( ES_VIDEO_CODEC_TYPE type)
        {
            NativeVideoCaptureApi.Streaming_GetAvailableEncoders( type); 
        }

        public bool Streaming_IsHardwareEncoderAvailable()
        {
            return NativeVideoCaptureApi.Streaming_IsHardwareEncoderAvailable();
        }
        /// <summary>
        /// The quality value is passed through unchecked; its valid range is decided by the native
        /// call.
        /// </summary>
        public string Streaming_Getx264EncoderPreset(int quality)
        {
            // The native call may write at most Capacity characters, which is 256 here, into this
            // buffer; a longer preset name cannot come back whole.
            StringBuilder tmpName = new StringBuilder(256);
            if (NativeVideoCaptureApi.Streaming_Getx264EncoderPreset(quality, tmpName, tmpName.Capacity))
                return tmpName.ToString();

            // A false native result gives the empty string, not null, so callers cannot tell a
            // failed lookup from an empty preset.
            return "";
        }
        #endregion

        #region Decoder
        public void Streaming_GetAvailableDecoders(ES_VIDEO_CODEC_TYPE type)
        {
            NativeVideoCaptureApi.Streaming_GetAvailableDecoders(type);
        }
        #endregion
#region video/audio

        /// <summary>
        /// The video input, audio input and device id are forwarded unchanged; no check is made
        /// that they belong together.
        /// </summary>
        public void Video_SetInput(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput, string deviceId)
        {
            NativeVideoCaptureApi.Video_SetInput(videoInput, audioInput, deviceId);
        }
        
        /// <summary>
        /// Void, so the signal state is not returned to the caller here.
        /// </summary>
        public void Video_GetSignalState()
        {
            NativeVideoCaptureApi.Video_GetSignalState();
        }

        /// <summary>
        /// Void, like Video_GetSignalState; the input format is not returned through this method.
        /// </summary>
        public void Video_GetInputFormat()
        {
            NativeVideoCaptureApi.Video_GetInputFormat();
        }

        /// <summary>
        /// Brightness, contrast, hue and saturation below are passed as raw ints with no range
        /// check in managed code.
        /// </summary>
        public void Video_SetBrightness(int brightness)
        {
            NativeVideoCaptureApi.Video_SetBrightness(brightness);
        }

        public void Video_SetContrast(int contrast)
        {
            NativeVideoCaptureApi.Video_SetContrast(contrast);
        }

        public void Video_SetHue(int hue)
        {
            NativeVideoCaptureApi.Video_SetHue(hue);
        }

        public void Video_SetSaturation(int saturation)
        {
            NativeVideoCaptureApi.Video_SetSaturation(saturation);
        }

        public void Audio_SetMode(bool stereo)
        {
            NativeVideoCaptureApi.Audio_SetMode(stereo);
        }

        public void Audio_SetAnalogGain(double gain)
        {
            NativeVideoCaptureApi.Audio_SetAnalogGain(gain);
        }

        public void Audio_SetDigitalGain(double gain)
        {
            NativeVideoCaptureApi.Audio_SetDigitalGain(gain);
        }

        /// <summary>
        /// The public name says SetAudioOutput but the native entry point called is
        /// Audio_SetOutput.
        /// </summary>
        public void Audio_SetAudioOutput(string audioDeviceIdOutput)
        {
            NativeVideoCaptureApi.Audio_SetOutput(audioDeviceIdOutput);
        }
        #endregion video


        #region Dubbing

        public void Dubbing_GetDevices()
        {
            NativeVideoCaptureApi.Dubbing_GetDevices();
        }

        /// <summary>
        /// Despite the Config name this forwards to the native Dubbing_Start. The settings struct
        /// is passed by ref and fForce is passed through unchanged.
        /// </summary>
        public void Dubbing_Config(ref VIDEO_CAPTURE_AUDIOTRACK_SETTINGS settings, bool fForce)
        {
            NativeVideoCaptureApi.Dubbing_Start(ref settings, fForce);
        }

        /// <summary>
        /// The mixer track enum is cast to its underlying int, so the native index is the enum
        /// member's numeric value.
        /// </summary>
        public void Dubbing_Stop(VIDEO_CAPTURE_MIXER_TRACK trackIdx)
        {
            NativeVideoCaptureApi.Dubbing_Stop((int)trackIdx);
        }

        /// <summary>
        /// Uses a 100-character buffer, smaller than the other string getters here.
        /// </summary>
        public string Dubbing_GetAudioAdapterNameForAudioEndpoint(string audioEndpointId)
        {
            StringBuilder tmpName = new StringBuilder(100);

            if (NativeVideoCaptureApi.Dubbing_GetAudioAdapterNameForAudioEndpoint(audioEndpointId, tmpName, tmpName.Capacity))
                return tmpName.ToString();

            // Returns null on failure, unlike Streaming_Getx264EncoderPreset and
            // Library_GetPropertyItemValue, which return the empty string; callers must test for
            // null.
            return null;
        }
        #endregion

        #region Webcam

        /// <summary>
        /// enableSoftwareDevices is forwarded as is; it decides nothing on the managed side.
        /// </summary>
        public void Webcam_GetDevices(bool enableSoftwareDevices)
        {
            NativeVideoCaptureApi.Webcam_GetDevices(enableSoftwareDevices);
        }

        public void Webcam_Start(ref VIDEO_CAPTURE_WEBCAM_SETTINGS settings)
        {
            NativeVideoCaptureApi.Webcam_Start(ref settings);
        }

        public void Webcam_Stop()
        {
            NativeVideoCaptureApi.Webcam_Stop();
        }

        public void Webcam_TrackEnable(bool enable)
        {
            NativeVideoCaptureApi.Webcam_TrackEnable(enable);
        }

        /// <summary>
        /// Passes a raw window handle; the caller must keep that window alive for as long as the
        /// native side may draw into it.
        /// </summary>
        public void Webcam_UpdateVideoWindow(IntPtr hWindow)
        {
            NativeVideoCaptureApi.Webcam_UpdateVideoWindow(hWindow);
        }
        
        public void Webcam_RedrawVideoWindow()
        { 
            NativeVideoCaptureApi.Webcam_RedrawVideoWindow(); 
        }

        public void Webcam_SetBrightness(int brightness)
        {
            NativeVideoCaptureApi.Webcam_SetBrightness(brightness);
        }

        public void Webcam_SetContrast(int contrast)
        {
            NativeVideoCaptureApi.Webcam_SetContrast(contrast);
        }

        public void Webcam_SetHue(int hue)
        {
            NativeVideoCaptureApi.Webcam_SetHue(hue);
        }

        public void Webcam_SetSaturation(int saturation)
        {
            NativeVideoCaptureApi.Webcam_SetSaturation(saturation);
        }

        public void Webcam_OpenSettingsDialog()
        {
            NativeVideoCaptureApi.Webcam_OpenSettingsDialog();
        }
        
        public void Webcam_EnableLivePreview(bool enable)
        {
            NativeVideoCaptureApi.Webcam_EnableLivePreview(enable);
        }

        public void Webcam_SetMaxHeight(UInt32 maxHeight)
        {
            NativeVideoCaptureApi.Webcam_SetMaxVideoHeight(maxHeight);
        }

        /// <summary>
        /// Asks for the webcam's format; it arrives through WebcamFormatChanged.
        /// </summary>
        public void Webcam_GetFormat(string webcamId)
        {
            NativeVideoCaptureApi.Webcam_GetFormat(webcamId);
        }

        /// <summary>
        /// surface is written by native code and never freed here; handing the frame back goes
        /// through Webcam_ReleasePreviewFrame. The cropping rect and effects go by ref, and
        /// useEffects is passed alongside them.
        /// </summary>
        public bool Webcam_GetPreviewFrame(out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
        {
            return NativeVideoCaptureApi.Webcam_GetPreviewFrame(out surface, ref croppingRect, useEffects, ref effects);
        }

        public bool Webcam_ReleasePreviewFrame()
        {
            return NativeVideoCaptureApi.Webcam_ReleasePreviewFrame();
        }

        #endregion

        #region LED
       

        /// <summary>
        /// The only LED wrapper; it forwards to LEDAnimations_PlayApplicationAnimations.
        /// </summary>
        public void PlayApplicationAnimations(bool playAnimations)
        {
            NativeVideoCaptureApi.LEDAnimations_PlayApplicationAnimations(playAnimations);
        }

        #endregion

        

        #region BrowserOverlay

        /// <summary>
        /// Returns no overlay handle. OnBrowserResponseMessage is where an overlay pointer and
        /// success flag reach a handler, and the other BrowserOverlay methods take that IntPtr.
        /// </summary>
        public void BrowserOverlay_Start(ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
        {
            NativeVideoCaptureApi.BrowserOverlay_Start(ref settings);
        }

        public void BrowserOverlay_Stop(IntPtr overlay)
        {
            NativeVideoCaptureApi.BrowserOverlay_Stop(overlay);
        }

        public void BrowserOverlay_UpdateVideoWindow(IntPtr overlay, IntPtr window)
        {
            NativeVideoCaptureApi.BrowserOverlay_UpdateVideoWindow(overlay, window);
        }

        public void BrowserOverlay_RedrawVideoWindow(IntPtr overlay)
        {
            NativeVideoCaptureApi.BrowserOverlay_RedrawVideoWindow(overlay);
        }

        public void BrowserOverlay_ChangeSettings(IntPtr overlay, ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
        {
            NativeVideoCaptureApi.BrowserOverlay_ChangeSettings(overlay, ref settings);
        }

        public void BrowserOverlay_Refresh(IntPtr overlay)
        {
            NativeVideoCaptureApi.BrowserOverlay_Refresh(overlay);
        }

        /// <summary>
        /// This overload shares the Refresh name but calls BrowserOverlay_EnableLivePreview with
        /// the enable flag, not BrowserOverlay_Refresh.
        /// </summary>
        public void BrowserOverlay_Refresh(IntPtr overlay, bool enable)
        {
            NativeVideoCaptureApi.BrowserOverlay_EnableLivePreview(overlay, enable);
        }

        public void BrowserOverlay_Reload(IntPtr overlay)
        {
            NativeVideoCaptureApi.BrowserOverlay_Reload(overlay);
        }

        /// <summary>
        /// Takes no overlay handle. Arguments go in max-then-min order, and no check is made that
        /// max is at least min.
        /// </summary>
        public void BrowserOverlay_SetSizeBoundaries(uint maxSizeX, uint maxSizeY, uint minSizeX, uint minSizeY)
        {
            NativeVideoCaptureApi.BrowserOverlay_SetSizeBoundaries(maxSizeX, maxSizeY, minSizeX, minSizeY);
        }

        /// <summary>
        /// Same contract as Webcam_GetPreviewFrame, but scoped to one overlay; the matching release
        /// is BrowserOverlay_ReleasePreviewFrame with the same handle.
        /// </summary>
        public bool BrowserOverlay_GetPreviewFrame(IntPtr overlay, out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
        {
            return NativeVideoCaptureApi.BrowserOverlay_GetPreviewFrame(overlay, out surface, ref croppingRect, useEffects, ref effects);
        }

        public bool BrowserOverlay_ReleasePreviewFrame(IntPtr overlay)
        {
            return NativeVideoCaptureApi.BrowserOverlay_ReleasePreviewFrame(overlay);
        }

        #endregion
        #region Player

        /// <summary>
        /// The cropping percentages are doubles forwarded unchanged; the native side interprets
        /// their scale.
        /// </summary>
        public void Player_OpenFile(string filename, string audioDeviceIdOutput, IntPtr window, double horizontalCroppingPercent, double verticalCroppingPercent)
        {
            NativeVideoCaptureApi.Player_OpenFile(filename, audioDeviceIdOutput, window, horizontalCroppingPercent, verticalCroppingPercent);
        }

        public void Player_CloseFile()
        {
            NativeVideoCaptureApi.Player_CloseFile();
        }

        /// <summary>
        /// playerId selects which player; the single-argument overload below passes -1.
        /// </summary>
        public void Player_SetSpeed(int playerId, int speed)
        {
            NativeVideoCaptureApi.Player_SetSpeed(playerId, speed);
        }

        // the current player (id -1), as the control bar sets it
        public void Player_SetSpeed(int speed)
        {
            Player_SetSpeed(-1, speed);
        }

        public void Player_SetPosition(UInt64 positionMs)
        {
            NativeVideoCaptureApi.Player_SetPosition(positionMs);
        }

        public void Player_ExportClipToLibrary(int clipId, string sourcePath, string destPath)
        {
            NativeVideoCaptureApi.Player_ExportClipToLibrary(clipId, sourcePath, destPath);
        }

        public void Player_UpdateVideoWindow(IntPtr window)
        {
            NativeVideoCaptureApi.Player_UpdateVideoWindow(window);
        }

        public void Player_RedrawVideoWindow()
        {
            NativeVideoCaptureApi.Player_RedrawVideoWindow();
        }

        public void Player_DisplayModeChanged()
        {
            NativeVideoCaptureApi.Player_DisplayModeChanged();
        }

        public void Player_MuteSound(bool mute)
        {
            NativeVideoCaptureApi.Player_MuteSound(mute);
        }

        public void Player_GetSnapshot(bool withOverlays)
        {
            // The counter is raised before the native call, so this request is already counted if
            // a snapshot result comes back while the call runs.
            pendingPlayerSnapshots++;
            NativeVideoCaptureApi.Player_GetSnapshot(withOverlays);
        }

        public void Player_ShowAudioRendererProperties()
        {
            NativeVideoCaptureApi.Player_ShowAudioRendererProperties();
        }

        public void Player_ShowVideoRendererProperties()
        {
            NativeVideoCaptureApi.Player_ShowVideoRendererProperties();
        }

        /// <summary>
        /// highPriority is forwarded so the native side can order thumbnail requests; nothing is
        /// returned here.
        /// </summary>
        public void Player_GetThumbnail(UInt64 positionMs, int thumbnailHeight, bool highPriority)
        {
            NativeVideoCaptureApi.Player_GetThumbnail(positionMs, thumbnailHeight, highPriority);
        }

        public void Player_StoreImageToFile(ref VIDEO_CAPTURE_PLAYER_STORE_IMAGE settings)
        {
            NativeVideoCaptureApi.Player_StoreImageToFile(ref settings); 
        }

        /// <summary>
        /// updateImediately is forwarded unchanged; the state is not returned through this void
        /// method.
        /// </summary>
        public void Player_GetPlaybackState(int playerId, bool updateImediately)
        {
            NativeVideoCaptureApi.Player_GetPlaybackState(playerId, updateImediately);
        }


        /// <summary>
        /// The list is taken by ref but never changed. A null list returns at once and makes no
        /// native call.
        /// </summary>
        public void Player_SetClipList(ref List<VideoCapture_Clip> clips)
        {
            if (clips == null)
                return;

            // The marshalled size of one clip is also the stride used between clips in the
            // unmanaged block.
            int clipSize = Marshal.SizeOf(typeof(VideoCapture_Clip));

            // Builds the native list header: count is clips.Count, and clipList is one contiguous
            // block of count × clipSize bytes.
            VideoCapture_ClipList clipList = (clips != null) ? new VideoCapture_ClipList()
            {
                count = clips.Count,
                clipList = Marshal.AllocHGlobal(clips.Count * clipSize)

            } : new VideoCapture_ClipList();

            // A separate walking pointer is used so clipList.clipList keeps the block start, which
            // the native call and FreeHGlobal both need.
            IntPtr ptr = new IntPtr(clipList.clipList.ToInt64());
            foreach (VideoCapture_Clip clip in clips)
            {
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structures to release.
                Marshal.StructureToPtr(clip, ptr, false);
                // Steps one clip forward. If clipSize were 40, the three clips of a list would
                // land at offsets 0, 40 and 80.
                ptr = new IntPtr(ptr.ToInt64() + clipSize);
            }

            // The native side gets the header by ref and reads the clips from the block while this
            // call is running.
            NativeVideoCaptureApi.Player_SetClipList(ref clipList);

            // The block is freed right after the call, so the native side must not keep the
            // pointer once Player_SetClipList returns.
            Marshal.FreeHGlobal(clipList.clipList);
        }

        public void Player_SaveClipList()
        {
            NativeVideoCaptureApi.Player_SaveClipList();
        }

        public void Player_ResetClipList()
        {
            NativeVideoCaptureApi.Player_ResetClipList();
        }
        #endregion Player

        #region Remultiplexer

        public void Mux_RemultiplexFile(ref VIDEO_CAPTURE_REMULTIPLEXER_CONFIG config)
        {
            NativeVideoCaptureApi.Mux_RemultiplexFile(ref config);
        }

        /// <summary>
        /// handle is not produced by this class; it identifies one remux job, while Mux_AbortAll
        /// covers every job.
        /// </summary>
        public void Mux_Abort(IntPtr handle)
        {
            NativeVideoCaptureApi.Mux_Abort(handle);
        }

        public void Mux_AbortAll()
        {
            NativeVideoCaptureApi.Mux_AbortAll();
        }

        public void SetMaxNumberOfExports(int maxNumberOfExports)
        {
            NativeVideoCaptureApi.SetMaxNumberOfExports(maxNumberOfExports);
        }

        #endregion Remultiplexer

        #region Library

        /// <summary>
        /// Returns the native success flag unchanged; Library_Release is the matching teardown
        /// call.
        /// </summary>
        public bool Library_Initialize(string libraryPath)
        {
            return NativeVideoCaptureApi.Library_Initialize(libraryPath);
        }

        public bool Library_Release()
        {
            return NativeVideoCaptureApi.Library_Release();
        }

        public void Library_SetDirectoryPath(string libraryPath)
        {
            NativeVideoCaptureApi.Library_SetDirectoryPath(libraryPath);
        }

        public void Library_GetGroupByMenuPropertyIDs()
        {
            NativeVideoCaptureApi.Library_GetGroupByMenuPropertyIDs();
        }

        public void Library_GetSelectedFilteredItems(string groupProperty, string selectedCategory, string searchTerm)
        {
            NativeVideoCaptureApi.Library_GetSelectedFilteredItems(groupProperty, selectedCategory, searchTerm);
        }

        public void Library_GetGroups(string groupProperty)
        {
            NativeVideoCaptureApi.Library_GetGroups(groupProperty);
        }

        /// <summary>
        /// Packs a managed list of share items into a native array of pointers, one separately
        /// allocated block per item. After the native call it frees every item block and then the
        /// array.
        /// </summary>
        public void Library_SetPropertyItem(ref VideoCapture_PropertyItemManaged propertyItemManaged)
        {
            // The native call receives this local variable, with shareItems and shareItemsCount
            // set here when there is a managed list.
            VideoCapture_PropertyItem propertyItem = propertyItemManaged.propertyItem;

            // With no managed list, shareItems and shareItemsCount keep whatever values
            // propertyItemManaged.propertyItem already held.
            if(propertyItemManaged.shareItemList != null)
            {
                propertyItem.shareItemsCount = propertyItemManaged.shareItemList.Count;
                // Slots are pointer-sized, not item-sized, because the array holds addresses.
                // Three items in a 64-bit process take 24 bytes.
                propertyItem.shareItems = Marshal.AllocHGlobal(IntPtr.Size * propertyItem.shareItemsCount);

                int size = Marshal.SizeOf(typeof(VideoCapture_ShareItem));
                for (int i = 0; i < propertyItemManaged.shareItemList.Count; i++)
                {
                    // Slot i is at i × IntPtr.Size; on 64-bit the three slots sit at offsets 0, 8
                    // and 16.
                    IntPtr destPtr = new IntPtr(propertyItem.shareItems.ToInt64() + (i * IntPtr.Size));
                    // Each share item gets its own block, which is later found again only through
                    // its slot.
                    IntPtr ptr = Marshal.AllocHGlobal(size);
                    Marshal.StructureToPtr(propertyItemManaged.shareItemList[i], ptr, false);
                    // The address is written at the process's pointer width: 8 bytes in a 64-bit
                    // process, 4 in a 32-bit one.
                    if(IntPtr.Size == 8)
                    Marshal.WriteInt64(destPtr, ptr.ToInt64());
                    else
                        Marshal.WriteInt32(destPtr, ptr.ToInt32());
                }
            }

            NativeVideoCaptureApi.Library_SetPropertyItem(ref propertyItem);

            // Cleanup runs whenever the array pointer is non-zero and the count is positive,
            // whether or not this call filled them.
            if (propertyItem.shareItems != IntPtr.Zero && propertyItem.shareItemsCount > 0)
            {
                for (int i = 0; i < propertyItem.shareItemsCount; i++)
                {
                    // The loop recomputes each slot address with the same stride used when the
                    // array was filled.
                    IntPtr ptr = new IntPtr(propertyItem.shareItems.ToInt64() + (i * IntPtr.Size));
                    IntPtr managedShareItemPtr = IntPtr.Zero;
                    if (IntPtr.Size == 8)
                    {
                        // The read width matches the write width chosen above, so each stored
                        // address comes back intact.
                        managedShareItemPtr = new IntPtr(Marshal.ReadInt64(ptr));
                    }
                    else
                    {
                        managedShareItemPtr = new IntPtr(Marshal.ReadInt32(ptr));
                    }
                    // Frees one item block; the array holding the addresses is still needed until
                    // the loop ends.
                    Marshal.FreeHGlobal(managedShareItemPtr);
                }

                // The pointer array goes last, after all the blocks it pointed to are freed.
                Marshal.FreeHGlobal(propertyItem.shareItems);
            }
        }

        public void Library_GetPropertyItem(Int64 handle)
        {
            NativeVideoCaptureApi.Library_GetPropertyItem(handle);
        }

        /// <summary>
        /// The buffer holds 1024 characters; a false native result gives the empty string.
        /// </summary>
        public string Library_GetPropertyItemValue(ref VideoCapture_PropertyItem propertyItem, string menuPropertyID)
        {
            StringBuilder tmpName = new StringBuilder(1024);

            if (NativeVideoCaptureApi.Library_GetPropertyItemValue(ref propertyItem, menuPropertyID, tmpName, tmpName.Capacity))
                return tmpName.ToString();

            return "";
        }

        public void Library_AddPropertyItem(ref VideoCapture_PropertyItem propertyItem)
        {
            
            NativeVideoCaptureApi.Library_AddPropertyItem(ref propertyItem);
            
        }
        
        /// <summary>
        /// Property items are identified by an Int64 handle here and in Library_GetPropertyItem and
        /// Library_UpdateShareItemForPropertyItem.
        /// </summary>
        public void Library_RemovePropertyItem(Int64 handle)
        {
            NativeVideoCaptureApi.Library_RemovePropertyItem(handle);
        }

        public void Library_UpdateShareItemForPropertyItem(Int64 handle, ref VideoCapture_ShareItem shareItem)
        {
            NativeVideoCaptureApi.Library_UpdateShareItemForPropertyItem(handle, ref shareItem);
        }

        public void Library_GetAutoCompletionStrings(string propertyKey, string typedString)
        {
            NativeVideoCaptureApi.Library_GetAutoCompletionStrings(propertyKey, typedString);
        }

        public Int32 Library_GetTotalItemCount()
        {
            return NativeVideoCaptureApi.Library_GetTotalItemCount();
        }
#endregion Library

        #region CEF
        /// <summary>
        /// Returns the native int unchanged; the other Browser_ methods identify a browser by an
        /// int browserId.
        /// </summary>
        public int Browser_Start(ref VIDEO_CAPTURE_CEF_BROWSER_SETTINGS settings)
        {
            return NativeVideoCaptureApi.Browser_Start(ref settings);
        }
        
        public void Browser_Stop(int browserId)
        {
            NativeVideoCaptureApi.Browser_Stop(browserId);
        }

        /// <summary>
        /// The native call's result is not tested, so this returns whatever text is in the
        /// 1024-character buffer afterwards.
        /// </summary>
        public string Browser_GetUrl(int browserId)
        {           
            StringBuilder tmpName = new StringBuilder(1024); 
            NativeVideoCaptureApi.Browser_GetUrl(browserId, tmpName, tmpName.Capacity);
            return tmpName.ToString();
        }

        public void Browser_SetRenderSize(int browserId, int width, int height)
        {
            NativeVideoCaptureApi.Browser_SetRenderSize(browserId, width, height);
        }

        public void Browser_ExecuteJavaScript(int browserId, string javaScriptCode)
        {
            NativeVideoCaptureApi.Browser_ExecuteJavaScript(browserId, javaScriptCode);
        }

        /// <summary>
        /// Capacity equals maxLength, so maxLength sets how many characters the native side may
        /// write; decode and forceUpdate go through unchanged.
        /// </summary>
        public string Browser_TinyMce_GetHtmlText(int browserId, bool decode, bool forceUpdate, int maxLength)
        {
            StringBuilder tmpName = new StringBuilder(maxLength);
            NativeVideoCaptureApi.Browser_TinyMce_GetHtmlText(browserId, tmpName, tmpName.Capacity, decode, forceUpdate);
            return tmpName.ToString();
        }

        /// <summary>
        /// Only browserId reaches the native call; the height getter below has the same shape.
        /// </summary>
        public int Browser_TinyMce_GetHtmlTextWidth(int browserId, int maxLength)
        {
            return NativeVideoCaptureApi.Browser_TinyMce_GetHtmlTextWidth(browserId);
        }

        public int Browser_TinyMce_GetHtmlTextHeight(int browserId, int maxLength)
        {
            return NativeVideoCaptureApi.Browser_TinyMce_GetHtmlTextHeight(browserId);
        }

        /// <summary>
        /// Same buffer pattern as the HTML text getter: capacity maxLength, and the result is
        /// returned without testing the native outcome.
        /// </summary>
        public string Browser_CustomOverlays_GetSettings(int browserId, bool decode, int maxLength)
        {
            StringBuilder tmpName = new StringBuilder(maxLength);
            NativeVideoCaptureApi.Browser_CustomOverlays_GetSettings(browserId, tmpName, tmpName.Capacity, decode);
            return tmpName.ToString();
        }

        /// <summary>
        /// Mouse and key event wrappers return the native bool unchanged; x and y are forwarded as
        /// given.
        /// </summary>
        public bool Browser_EventMouseDown(int browserId, int mouseButton, int x, int y, bool doubleClick)
        {
            return NativeVideoCaptureApi.Browser_EventMouseDown(browserId, mouseButton, x, y, doubleClick);
        }

        public bool Browser_EventMouseUp(int browserId, int mouseButton, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseUp(browserId, mouseButton, x, y);
        }

        /// <summary>
        /// Mouse move alone returns an int rather than a bool.
        /// </summary>
        public int Browser_EventMouseMove(int browserId, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseMove(browserId, x, y);
        }

        public bool Browser_EventMouseScrollUp(int browserId, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseScrollUp(browserId, x, y);
        }

        public bool Browser_EventMouseScrollDown(int browserId, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseScrollDown(browserId, x, y);
        }

        public bool Browser_EventMouseScrollLeft(int browserId, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseScrollLeft(browserId, x, y);
        }

        public bool Browser_EventMouseScrollRight(int browserId, int x, int y)
        {
            return NativeVideoCaptureApi.Browser_EventMouseScrollRight(browserId, x, y);
        }

        public bool Browser_EventKeyDown(int browserId, bool isSystemKey, int keyCode)
        {
            return NativeVideoCaptureApi.Browser_EventKeyDown(browserId, isSystemKey, keyCode);
        }

        public bool Browser_EventKeyUp(int browserId, int keyCode)
        {
            return NativeVideoCaptureApi.Browser_EventKeyUp(browserId, keyCode);
        }

        /// <summary>
        /// Forwards a raw window message, with its wParam and lParam, to the browser identified by
        /// browserId.
        /// </summary>
        public bool Browser_EventKey(int browserId, int message, IntPtr wParam, IntPtr lParam)
        {
            return NativeVideoCaptureApi.Browser_EventKey(browserId, message, wParam, lParam);
        }

        /// <summary>
        /// The output buffer is sized to inLength characters, and inLength is the only length the
        /// native call receives.
        /// </summary>
        public string Browser_TinyMce_GetConvertedString(string input, int inLength)
        {
            StringBuilder tmpName = new StringBuilder(inLength);
            NativeVideoCaptureApi.Browser_TinyMce_GetConvertedString(input, inLength, tmpName);
            return tmpName.ToString();
        }

#endregion
        #region APILite/external

        public void APILite_SetState(ref EGCAPILiteServerData data)
        {
            NativeVideoCaptureApi.APILite_SetState(ref data); 
        }

        #endregion

        #region Trace

        /// <summary>
        /// Trace_Init and Trace_Terminate below bracket native tracing; the other trace wrappers
        /// depend on the native side being set up.
        /// </summary>
        public void TraceInit()
        {
            NativeVideoCaptureApi.Trace_Init();
        }

        public void TraceTerminate()
        {
            NativeVideoCaptureApi.Trace_Terminate();
        }

        /// <summary>
        /// The cast maps by numeric value, so each System.Diagnostics.TraceLevel must line up with
        /// a VideoCaptureTraceLevel of the same number; Warning (2) becomes whatever member has
        /// value 2.
        /// </summary>
        public void TraceSetVerboseLevel(TraceLevel level)
        {
            NativeVideoCaptureApi.Trace_SetVerboseLevel((VideoCaptureTraceLevel)level);
        }

        public void TraceIn(string className, string methodName)
        {
            NativeVideoCaptureApi.TraceIn(className, methodName);
        }

        public void TraceOut(string className, string methodName)
        {
            NativeVideoCaptureApi.TraceOut(className, methodName);
        }

        // a whole class (no method name), as the capture sidebar traces its device notifications
        public void TraceIn(string className)
        {
            TraceIn(className, "");
        }

        public void TraceOut(string className)
        {
            TraceOut(className, "");
        }

        /// <summary>
        /// Unlike TraceSetVerboseLevel, the TraceLevel is passed to the native call as is, with no
        /// cast.
        /// </summary>
        public void TraceLine(TraceLevel level, string text)
        {
            NativeVideoCaptureApi.TraceLine(level, text);
        }

        public void TraceRaw(TraceLevel level, string text)
        {
            NativeVideoCaptureApi.TraceRaw(level, text);
        }

        #endregion
        #region debugdump
        /// <summary>
        /// Returns the frames read from a dump file in native order, or an empty list when the
        /// native call returns false.
        /// </summary>
        public List<VIDEO_CAPTURE_STACK_FRAME> Dump_GetCallStackFromMemoryDump(string dumpFilePath)
        {
            List<VIDEO_CAPTURE_STACK_FRAME> outList = new List<VIDEO_CAPTURE_STACK_FRAME>();

            // The count is given to the native call as the array's capacity in frames, and the
            // block is sized to match.
            int max_arraysize = 1024;
            int singleItemsize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_STACK_FRAME));

            // One block of 1024 × frame-size bytes, allocated before the call and owned by this
            // method.
            IntPtr resultArray = Marshal.AllocHGlobal(max_arraysize * singleItemsize);

            int itemsWritten = 0;
            // itemsWritten is used only when the call returns true; on false the loop is skipped
            // and the list stays empty.
            if (NativeVideoCaptureApi.Dump_GetCallStackFromMemoryDump(dumpFilePath, resultArray, max_arraysize, out itemsWritten))
            {
                // A separate walking pointer keeps resultArray at the block start for FreeHGlobal.
                IntPtr ptr = new IntPtr(resultArray.ToInt64());
                for (int i = 0; i < itemsWritten; ++i)
                {
                    // Each frame is copied into a managed struct; with itemsWritten = 3 the reads
                    // are at offsets 0, s and 2s, where s is singleItemsize.
                    VIDEO_CAPTURE_STACK_FRAME item = (VIDEO_CAPTURE_STACK_FRAME)Marshal.PtrToStructure(ptr, typeof(VIDEO_CAPTURE_STACK_FRAME));
                    outList.Add(item);
                    ptr = new IntPtr(ptr.ToInt64() + singleItemsize);
                }
            }

            // Freed on both the success and the failure path; none of the frames added to the list
            // point into this block.
            Marshal.FreeHGlobal(resultArray);
            return outList;
        }

        #endregion

        #region Callback Functions

        /// <summary>
        /// The boolean travels in the pointer value itself, not in memory it points to: data of 1
        /// gives true and 0 gives false. A size of 0 means no payload, and the handler is not
        /// called.
        /// </summary>
        void OnBoolMessage(VideoCapture_Message message, IntPtr data, int size, BoolDelegate messageHandler, bool traceLine)
        {
            if (traceLine)
                TraceLine(TraceLevel.Info, "VideoCapture " + message.ToString());

            // Only a positive size leads to decoding; null handlers are skipped silently.
            if (size > 0)
            {
                bool result = Convert.ToBoolean((int)data);

                if (messageHandler != null)
                    messageHandler(result);
            }
        }
        /// <summary>
        /// Copies a browser overlay response out of native memory and passes its overlay pointer
        /// and success flag to the handler. Nothing is decoded unless size is positive.
        /// </summary>
        void OnBrowserResponseMessage(VideoCapture_Message message, IntPtr data, int size, BrowserOverlayResponse_Delegate messageHandler, bool traceLine)
        {
            if (traceLine)
                TraceLine(TraceLevel.Info, "VideoCapture " + message.ToString());

            // Only the sign of size matters; it is never compared with the response struct's
            // marshalled size.
            int cpySize = size;
            if (cpySize > 0)
            {
                // The managed copy is taken first, so the values stay available after the native
                // structure is destroyed below.
                VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE response = (VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE));

                // DestroyStructure releases what the struct's marshalled fields own inside the
                // unmanaged copy, not the block at data itself.
                Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE));

                
                // A null handler means the response is read and destroyed but not delivered.
                if (messageHandler != null)
                    messageHandler(response.overlay, response.success);
            }
        }
        #endregion
    }
}
