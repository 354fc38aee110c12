/*
 * Turns native notifications from the video capture API into managed handler calls:
 * MessageCallback switches on the message code, decodes the payload at data and calls the handler
 * field for that message when it is set. A payload takes one of four forms. It can be a pointer to
 * one native struct, which is copied with Marshal.PtrToStructure and then released with
 * Marshal.DestroyStructure. It can be a header pointing to an element array, a scalar carried in
 * the pointer value itself, or a raw pointer passed on unchanged. Single-flag messages go through
 * OnBoolMessage, most browser overlay messages through OnBrowserResponseMessage, and several
 * player messages to Player.MessageCallback.
 */
using Obvoto.BaseClasses;
using static Obvoto.BaseClasses.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
   // This class extends the VideoCaptureApi class by callbacks & invoker-ability
   public partial class VideoCaptureApiEx : VideoCapture.Api
   {
      #region Private Methods

      /// <summary>
      /// Handles one notification per call. The message argument selects the case, and data holds
      /// either the payload address or the scalar itself. Within this method size is only compared
      /// with zero or forwarded, so it acts as a sign that a payload was delivered rather than as a
      /// byte count. Each case decodes its payload, invokes its handler and leaves the switch. A
      /// message without a case falls to default and is dropped.
      /// </summary>
      private void MessageCallback(VideoCapture_Message message, IntPtr data, int size, IntPtr context)
      {
         // Every case runs inside this try, so an exception from marshaling, from a pointer-to-int
         // conversion or from a subscribed handler ends the rest of that case and is caught below
         // instead of leaving the callback.
         try
         {
            switch (message)
            {
               case VideoCapture_Message.CommonExceptionDetected:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  // A size of zero means no payload was delivered: data is not read and the
                  // handler is not called, so a subscriber gets no notification rather than a
                  // default struct.
                  if (size > 0)
                  {
                     // The struct is copied into managed memory first. The order matters because
                     // DestroyStructure on the next line releases unmanaged fields the block
                     // points to, such as marshaled strings, and reading after it would use
                     // released memory.
                     VideoCapture_ExceptionInfo exceptionInfo = (VideoCapture_ExceptionInfo)Marshal.PtrToStructure(data, typeof(VideoCapture_ExceptionInfo));
                     // DestroyStructure releases only what the block's fields point to; the block
                     // at data itself is not freed here. This copy-then-release pair repeats in
                     // most struct cases below.
                     Marshal.DestroyStructure(data, typeof(VideoCapture_ExceptionInfo));
                     // A null field means nobody subscribed. The payload has already been copied
                     // and released, so skipping the call loses only the notification.
                     if (exceptionInfoDataHandler != null)
                     {
                        exceptionInfoDataHandler(exceptionInfo);
                     }
                  }
                  return;
               }

               // Device added and device removed both deliver a VideoCapture_DeviceInfoData and
               // differ only in which handler field receives it.
               case VideoCapture_Message.DeviceAdded:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_DeviceInfoData device = (VideoCapture_DeviceInfoData)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceInfoData));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceInfoData));
                     if (deviceAddedHandler != null)
                     {
                        deviceAddedHandler(device);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.DeviceRemoved:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_DeviceInfoData device = (VideoCapture_DeviceInfoData)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceInfoData));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceInfoData));
                     if (deviceRemovedHandler != null)
                     {
                        deviceRemovedHandler(device);
                     }
                  }
                  return;
               }

               // Initialization and release share VideoCapture_DeviceResponse in the same way,
               // going to deviceInitializedHandler and deviceReleasedHandler respectively.
               case VideoCapture_Message.DeviceInitialized:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_DeviceResponse device = (VideoCapture_DeviceResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceResponse));
                     if (deviceInitializedHandler != null)
                     {
                        deviceInitializedHandler(device);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.DeviceReleased:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_DeviceResponse device = (VideoCapture_DeviceResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_DeviceResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_DeviceResponse));
                     if (deviceReleasedHandler != null)
                     {
                        deviceReleasedHandler(device);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.DeviceReadEDID:
               {
                  // Messages whose answer is a single flag are delegated to OnBoolMessage with the
                  // matching handler field. The last argument is true for most of them and false
                  // for window updates and redraws, the timeshift delay, the audio mode and
                  // several player messages, as the trailing notes show.
                  OnBoolMessage(message, data, size, deviceReadEdidHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceWriteEDID:
               {
                  OnBoolMessage(message, data, size, deviceWriteEdidHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceSetLatchPhase:
               {
                  OnBoolMessage(message, data, size, deviceSetLatchPhaseHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceSetColorRange:
               {
                  OnBoolMessage(message, data, size, deviceSetColorRangeHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceNewerFirmwareAvailable:
               {
                  OnBoolMessage(message, data, size, deviceNewerFirmwareAvailableHandler, true); //isNewAvailable
                  return;
               }

               case VideoCapture_Message.DeviceWriteFirmware:
               {
                  OnBoolMessage(message, data, size, deviceWriteFirmwareHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceSetUsbPipeMode:
               {
                  OnBoolMessage(message, data, size, deviceSetUsbPipeModeHandler, true); //success
                  return;
               }

               case VideoCapture_Message.DeviceEnableInterlacedVideo:
               {
                  OnBoolMessage(message, data, size, deviceEnableInterlacedVideoHandler, true); //success
                  return;
               }

               // Statistics arrive as a header holding count and a pointer to a contiguous array
               // of VideoCapture_StatisticsValue; each element is copied into statisticsList.
               case VideoCapture_Message.DeviceGetStatistics:
               {
                  // The whole decode is skipped when no handler is set, since the list exists only
                  // to be passed to it.
                  if (deviceGetStatisticsHandler != null)
                  {
                     var statisticsList = new List<VideoCapture_StatisticsValue>();
                     if (size > 0)
                     {
                        VideoCapture_Statistics statistics = (VideoCapture_Statistics)Marshal.PtrToStructure(data, typeof(VideoCapture_Statistics));
                        // A null values pointer yields an empty list even when count is nonzero,
                        // because the loop is never entered.
                        if (statistics.values != IntPtr.Zero)
                        {
                           // The element stride is the marshaled size of one value, which can
                           // differ from its managed size; the offsets below use it.
                           int valueSize = Marshal.SizeOf(typeof(VideoCapture_StatisticsValue));
                           for (int k = 0; k < statistics.count; k++)
                           {
                              // Element k lies k strides past the array start: with a 24-byte
                              // stride, k = 2 is read at values + 48. ToInt64 keeps the address
                              // arithmetic in 64 bits on either pointer width.
                              IntPtr datak = new IntPtr(((IntPtr)statistics.values).ToInt64() + k * valueSize);
                              var value = (VideoCapture_StatisticsValue)Marshal.PtrToStructure(datak, typeof(VideoCapture_StatisticsValue));
                              statisticsList.Add(value);
                              // Each element is released right after its copy is taken, so the
                              // list holds only managed data.
                              Marshal.DestroyStructure(datak, typeof(VideoCapture_StatisticsValue));
                           }
                        }
                        // The header is released last, after every element was read through its
                        // values pointer.
                        Marshal.DestroyStructure(data, typeof(VideoCapture_Statistics));
                     }
                     // The handler is called whenever it is set, with an empty list if size was
                     // zero or values was null. This differs from the single-struct cases, which
                     // stay silent without a payload.
                     deviceGetStatisticsHandler(statisticsList);
                  }
                  return;
               }

               case VideoCapture_Message.DeviceDroppedFramesInfo:
               {
                  if (size > 0)
                  {
                     var info = (VideoCapture_DroppedFramesInfo)Marshal.PtrToStructure(data, typeof(VideoCapture_DroppedFramesInfo));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_DroppedFramesInfo));
                     if (deviceDroppedFramesInfoHandler != null)
                     {
                        deviceDroppedFramesInfoHandler(info);
                     }
                  }
                  return;
               }

               // The preview start answer is a VideoCapture_PreviewStartedResponse struct rather
               // than a flag. It is therefore decoded here, while PreviewStopped below goes
               // through OnBoolMessage.
               case VideoCapture_Message.PreviewStarted:
               {
                  if (size > 0)
                  {
                     VideoCapture_PreviewStartedResponse response = (VideoCapture_PreviewStartedResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PreviewStartedResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PreviewStartedResponse));
                     if (previewStartedHandler != null)
                     {
                        previewStartedHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.PreviewStopped:
               {
                  OnBoolMessage(message, data, size, previewStoppedHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewEnableDecoding:
               {
                  OnBoolMessage(message, data, size, previewEnableDecodingHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewVideoWindowSet:
               {
                  OnBoolMessage(message, data, size, previewVideoWindowSetHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewVideoWindowUpdated:
               {
                  OnBoolMessage(message, data, size, previewVideoWindowUpdatedHandler, false); //inside
                  return;
               }

               case VideoCapture_Message.PreviewVideoWindowRedrawn:
               {
                  OnBoolMessage(message, data, size, previewVideoWindowRedrawnHandler, false); //inside
                  return;
               }

               case VideoCapture_Message.PreviewDisplayModeChanged:
               {
                  OnBoolMessage(message, data, size, previewDisplayModeChangedHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewMuteSound:
               {
                  // Preview mute is reported as one flag, the muted state, whereas the player mute
                  // answer further down arrives as a struct.
                  OnBoolMessage(message, data, size, previewMuteSoundHandler, true); //isMuted
                  return;
               }

               case VideoCapture_Message.PreviewGetSnapshot:
               {
                  Bitmap bitmap = null;
                  // pendingPreviewSnapshots counts snapshots that are still pending. Only while the count is
                  // positive is the bitmap handle converted, and the count drops by one per
                  // message. Any other snapshot message reaches the handler with a null bitmap.
                  if (pendingPreviewSnapshots > 0)
                  {
                     // The counter drops before decoding, so if FromHbitmap throws, the request
                     // still counts as answered. The exception goes to the outer catch, and
                     // previewGetSnapshotHandler is not called for that message.
                     pendingPreviewSnapshots--;
                     TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                     if (size > 0)
                     {
                        // Here data is not the address of a struct but the bitmap handle itself,
                        // so it is passed straight to FromHbitmap.
                        IntPtr pictureHandle = data;
                        if (IntPtr.Zero != pictureHandle)
                        {
                           // FromHbitmap builds a managed Bitmap from the handle; that Bitmap goes
                           // to the handler and is not disposed in this method.
                           bitmap = System.Drawing.Image.FromHbitmap(pictureHandle);
                           if (bitmap == null)
                           {
                              TraceLine(System.Diagnostics.TraceLevel.Error, "FromHbitmap returned null");
                           }
                        }
                     }
                  }
                  // The handler runs whether or not a bitmap was produced, so it has to accept
                  // null.
                  if (previewGetSnapshotHandler != null)
                  {
                     previewGetSnapshotHandler(bitmap);
                  }
                  return;
               }

               case VideoCapture_Message.PreviewStartResizing:
               {
                  OnBoolMessage(message, data, size, previewStartResizingHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewStopResizing:
               {
                  OnBoolMessage(message, data, size, previewStopResizingHandler, true); //success
                  return;
               }

               case VideoCapture_Message.PreviewAspectRatioChanged:
               {
                  if (size > 0)
                  {
                     // SIZE holds cx and cy; it is copied, its native block is passed to
                     // DestroyStructure, and the pair is then rebuilt as a System.Drawing.Size.
                     SIZE sizeEx = (SIZE)Marshal.PtrToStructure(data, typeof(SIZE));
                     Marshal.DestroyStructure(data, typeof(SIZE));
                     // Width and height carry over unchanged: cx 16 and cy 9 become Size(16, 9).
                     Size size2 = new Size(sizeEx.cx, sizeEx.cy);
                     if (previewAspectRatioChangedHandler != null)
                     {
                        previewAspectRatioChangedHandler(size2);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.PreviewSetCropping:
               {
                  OnBoolMessage(message, data, size, previewSetCroppingHandler, true); //success
                  return;
               }

               // Each overlay thumbnail is reported on its own as a
               // VideoCapture_PreviewOvThumbnailResponse; completion of all thumbnails arrives as
               // a separate flag message, handled next.
               case VideoCapture_Message.PreviewOverlayThumbnailCreated:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     var response = (VideoCapture_PreviewOvThumbnailResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PreviewOvThumbnailResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PreviewOvThumbnailResponse));
                     if (overlayThumbnailHandler != null)
                     {
                        overlayThumbnailHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.PreviewAllOverlayThumbnailsCreated:
               {
                  OnBoolMessage(message, data, size, previewAllOverlayThumbnailsCreatedHandler, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_ENABLE_FULL_FRAME_RATE):
               {
                  OnBoolMessage(message, data, size, previewEnableFullFrameRateChangedHandler, true); //success
                  return;
               }

               case (VideoCapture_Message.TimeshiftStart):
               {
                  OnBoolMessage(message, data, size, timeshiftStartHandler, true); //success
                  return;
               }

               case (VideoCapture_Message.TimeshiftSetDelayMsec):
               {
                  OnBoolMessage(message, data, size, timeshiftSetDelayMsecHandler, false); //timeshift started/capturing
                  return;
               }

               case (VideoCapture_Message.TimeshiftStop):
               {
                  OnBoolMessage(message, data, size, timeshiftStopHandler, true); //success
                  return;
               }

               // The capture start answer is a VIDEO_CAPTURE_PLAYBACK_STATE struct passed to
               // captureStarted; with size zero nothing is reported.
               case VideoCapture_Message.CaptureStarted:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     var state = (VIDEO_CAPTURE_PLAYBACK_STATE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                     if (captureStarted != null)
                     {
                        captureStarted(state);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.CaptureStopped:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // The flag is the pointer value itself, not memory behind it.
                     // (int)(IntPtr)data reads the value, and Convert.ToBoolean maps 0 to false
                     // and any other value, such as 1, to true. Size must still be positive for a
                     // false answer, because the flag lives in data, not in size.
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (captureStoppedHandler != null)
                     {
                        captureStoppedHandler(success);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.CaptureState:
               {
                  if (size > 0)
                  {
                     var state = (VideoCapture_RecordingState)Marshal.PtrToStructure(data, typeof(VideoCapture_RecordingState));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_RecordingState));
                     if (captureState != null)
                     {
                        // Recording and streaming share the captureState handler. False marks this
                        // report as coming from capture, while the StreamingCaptureState case
                        // passes true.
                        captureState(state, false);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.CaptureSettingsSet:
               {
                  if (size > 0)
                  {
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (captureSettingsSetHandler != null)
                     {
                        captureSettingsSetHandler(success);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.CaptureGetOutputFormat:
               {
                  if (size > 0)
                  {
                     // The output format and the input format (VideoGetInputFormat below) both
                     // arrive as VideoCapture_VideoFormatResponse.
                     var format = (VideoCapture_VideoFormatResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoFormatResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoFormatResponse));
                     if (captureGetOutputFormat != null)
                     {
                        captureGetOutputFormat(format);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.CaptureOutputFormatChanged:
               {
                  // Only the fact of the change is reported. No payload is read, so the handler is
                  // called whatever size is.
                  if (captureOutputFormatChanged != null)
                  {
                     captureOutputFormatChanged();
                  }
                  return;
               }

               case VideoCapture_Message.VideoInputSet:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_VideoInputResponse response = (VideoCapture_VideoInputResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoInputResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoInputResponse));
                     if (videoInputHandler != null)
                     {
                        videoInputHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoSignalState:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // The signal state is an integer carried in the pointer value. Casting it to
                     // VideoCapture_VideoSignalState accepts any int, including values that have
                     // no named member.
                     var state = (VideoCapture_VideoSignalState)(int)(IntPtr)data;
                     if (videoSignalStateHandler != null)
                     {
                        videoSignalStateHandler(state);
                     }
                  }
                  return;
               }

               // Brightness, contrast, saturation and hue answers all carry
               // VideoCapture_VideoSetResponse and differ only in the handler field; the webcam
               // variants further down use the same struct.
               case VideoCapture_Message.VideoBrightnessSet:
               {
                  if (size > 0)
                  {
                     var response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (videoBrightnessSetHandler != null)
                     {
                        videoBrightnessSetHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoContrastSet:
               {
                  if (size > 0)
                  {
                     var response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (videoContrastSetHandler != null)
                     {
                        videoContrastSetHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoSaturationSet:
               {
                  if (size > 0)
                  {
                     var response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (videoSaturationSetHandler != null)
                     {
                        videoSaturationSetHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoHueSet:
               {
                  if (size > 0)
                  {
                     var response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (videoHueSetHandler != null)
                     {
                        videoHueSetHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoGetInputFormat:
               {
                  if (size > 0)
                  {
                     VideoCapture_VideoFormatResponse format = (VideoCapture_VideoFormatResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoFormatResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoFormatResponse));
                     if (videoGetInputFormatHandler != null)
                     {
                        videoGetInputFormatHandler(format);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VideoInputFormatChanged:
               {
                  if (videoInputFormatChangedHandler != null)
                  {
                     videoInputFormatChangedHandler();
                  }
                  return;
               }

               case VideoCapture_Message.AudioModeSet:
               {
                  OnBoolMessage(message, data, size, audioModeHandler, false);
                  return;
               }

               // Analog and digital gain answers share VideoCapture_AudioGainResponse; the digital
               // one is handled at AudioDigitalGainSet.
               case VideoCapture_Message.AudioAnalogGainSet:
               {
                  if (size > 0)
                  {
                     VideoCapture_AudioGainResponse response = (VideoCapture_AudioGainResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AudioGainResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_AudioGainResponse));
                     if (audioAnalogGainHandler != null)
                     {
                        audioAnalogGainHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.AudioLevel:
               {
                  if (size > 0)
                  {
                     // Level reports use VIDEO_CAPTURE_AUDIO_LEVEL, the same struct the dubbing
                     // level message decodes further down.
                     VIDEO_CAPTURE_AUDIO_LEVEL response = (VIDEO_CAPTURE_AUDIO_LEVEL)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                     if (audioLevelHandler != null)
                     {
                        audioLevelHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.AudioDigitalGainSet:
               {
                  if (size > 0)
                  {
                     VideoCapture_AudioGainResponse response = (VideoCapture_AudioGainResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AudioGainResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_AudioGainResponse));
                     if (audioDigitalGainHandler != null)
                     {
                        audioDigitalGainHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START:
               {
                  if (size > 0)
                  {
                     // Dubbing start and dubbing stop both deliver VIDEO_CAPTURE_DUBBING_RESPONSE,
                     // each to its own handler.
                     VIDEO_CAPTURE_DUBBING_RESPONSE response = (VIDEO_CAPTURE_DUBBING_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                     if (dubbingStartedHandler != null)
                     {
                        dubbingStartedHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP):
               {
                  if (size > 0)
                  {
                     VIDEO_CAPTURE_DUBBING_RESPONSE response = (VIDEO_CAPTURE_DUBBING_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_DUBBING_RESPONSE));
                     if (dubbingStoppedHandler != null)
                     {
                        dubbingStoppedHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL):
               {
                  if (size > 0)
                  {
                     VIDEO_CAPTURE_AUDIO_LEVEL response = (VIDEO_CAPTURE_AUDIO_LEVEL)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_LEVEL));
                     if (dubbingLevelHandler != null)
                     {
                        dubbingLevelHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_ADDED):
               {
                  // Dubbing device add and remove carry no payload here; the device list itself
                  // arrives with the GET_DEVICES message handled next.
                  if (dubbingDeviceAddedHandler != null)
                  {
                     dubbingDeviceAddedHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_REMOVED):
               {
                  if (dubbingDeviceRemovedHandler != null)
                  {
                     dubbingDeviceRemovedHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES):
               {
                  // The endpoint list is built only when dubbingDevicesHandler is set. The handler
                  // then receives a list, which is empty if size was zero or pcItems was null.
                  if (dubbingDevicesHandler != null)
                  {
                     List<VIDEO_CAPTURE_AUDIO_ENDPOINT> devices = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>();
                     if (size > 0)
                     {
                        VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY eArray = (VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY));
                        if (eArray.pcItems != IntPtr.Zero)
                        {
                           // The trace records the announced count, and each device name is traced
                           // inside the loop before its copy is released.
                           TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString() + "; count = " + eArray.NumItems.ToString() + "");
                           int deviceSize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                           for (int k = 0; k < eArray.NumItems; k++)
                           {
                              // Endpoints lie back to back with stride deviceSize, so element k
                              // starts at pcItems + k * deviceSize; with a 100-byte stride, k = 3
                              // starts 300 bytes in.
                              IntPtr datak = new IntPtr(((IntPtr)eArray.pcItems).ToInt64() + k * deviceSize);
                              VIDEO_CAPTURE_AUDIO_ENDPOINT device = (VIDEO_CAPTURE_AUDIO_ENDPOINT)Marshal.PtrToStructure(datak, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                              TraceLine(System.Diagnostics.TraceLevel.Info, "   Device = " + device.InputName);
                              devices.Add(device);
                              // The endpoint is released only after its name was traced and the
                              // copy stored, because DestroyStructure frees marshaled fields such
                              // as strings that the struct points to.
                              Marshal.DestroyStructure(datak, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT));
                           }
                        }
                        // The array header is released after all endpoints were read through its
                        // pcItems pointer.
                        Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY));
                     }
                     dubbingDevicesHandler(devices);
                  }
                  return;
               }

               case VideoCapture_Message.StreamingStart:
               {
                  // The streaming start answer is an HTTP status code carried in the pointer value
                  // rather than a flag.
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0 && httpStatusHandler != null)
                  {
                     // InternalServerError (500) is the fallback value used when the cast below
                     // fails.
                     var status = System.Net.HttpStatusCode.InternalServerError;
                     // In a 64-bit process the cast throws when the value lies outside int range.
                     // The empty catch then keeps 500, and the handler is still called. A value of
                     // 200 gives HttpStatusCode.OK, and an int matching no named code still
                     // converts.
                     try { status = (System.Net.HttpStatusCode)(int)(IntPtr)data; }
                     catch { }
                     httpStatusHandler(status);
                  }
                  return;
               }

               case VideoCapture_Message.StreamingStop:
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (streamingStoppedHandler != null)
                     {
                        streamingStoppedHandler(success);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.StreamingError:
               {
                  if (size > 0)
                  {
                     // Streaming errors arrive as VideoCapture_StreamingError and follow the copy,
                     // release, notify order.
                     var eException = (VideoCapture_StreamingError)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingError));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingError));
                     if (streamingError != null)
                     {
                        streamingError(eException);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.StreamingFirstDataSent:
               {
                  // The first sent data is reported as a bare event; no payload is read.
                  if (streamingFirstDataSent != null)
                  {
                     streamingFirstDataSent();
                  }
                  return;
               }

               case VideoCapture_Message.StreamingCaptureState:
               {
                  if (size > 0)
                  {
                     var state = (VideoCapture_RecordingState)Marshal.PtrToStructure(data, typeof(VideoCapture_RecordingState));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_RecordingState));
                     if (captureState != null)
                     {
                        captureState(state, true);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.StreamingPreviewLiveStream:
               {
                  OnBoolMessage(message, data, size, streamingPreviewLiveStreamHandler, true); //success
                  return;
               }

               // Encoder and decoder lists share one decoding path, because both arrive as
               // VideoCapture_CodecList with an array of ES_VIDEO_CODEC_DESCRIPTION.
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS):
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS):
               {
                  // Each flag is true only for its own message and only when that handler is set,
                  // so the list is built only when someone will receive it. At most one of the two
                  // can be true.
                  bool invokeEncodersHandler = (message == VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS && streamingGetAvailableEncodersHandler != null);
                  bool invokeDecodersHandler = (message == VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS && streamingGetAvailableDecodersHandler != null);
                  if (invokeEncodersHandler || invokeDecodersHandler)
                  {
                     var codecs = new List<ES_VIDEO_CODEC_DESCRIPTION>();
                     if (size > 0)
                     {
                        VideoCapture_CodecList codecsEx = (VideoCapture_CodecList)Marshal.PtrToStructure(data, typeof(VideoCapture_CodecList));
                        // When the codecs pointer is null, the chosen handler still receives an
                        // empty list, and no count is traced.
                        if (codecsEx.codecs != IntPtr.Zero)
                        {
                           TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString() + "; count = " + codecsEx.count.ToString() + "");
                           int codecSize = Marshal.SizeOf(typeof(ES_VIDEO_CODEC_DESCRIPTION));
                           for (int k = 0; k < codecsEx.count; k++)
                           {
                              // Codec k is read at codecs + k * codecSize, using the marshaled
                              // size as the stride.
                              IntPtr datak = new IntPtr(((IntPtr)codecsEx.codecs).ToInt64() + k * codecSize);
                              ES_VIDEO_CODEC_DESCRIPTION codec = (ES_VIDEO_CODEC_DESCRIPTION)Marshal.PtrToStructure(datak, typeof(ES_VIDEO_CODEC_DESCRIPTION));
                              codecs.Add(codec);
                              Marshal.DestroyStructure(datak, typeof(ES_VIDEO_CODEC_DESCRIPTION));
                           }
                        }
                        Marshal.DestroyStructure(data, typeof(VideoCapture_CodecList));
                     }
                     // Inside this block exactly one flag is true, so exactly one handler receives
                     // the list.
                     if (invokeEncodersHandler)
                     {
                        streamingGetAvailableEncodersHandler(codecs);
                     }
                     else if (invokeDecodersHandler)
                     {
                        streamingGetAvailableDecodersHandler(codecs);
                     }
                  }
                  return;
               }

               // Changes to the encoder or decoder sets are bare events; the lists themselves are
               // delivered by the GET_AVAILABLE cases above.
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_ENCODERS_CHANGED):
               {
                  if (streamingAvailableEncodersChangedHandler != null)
                  {
                     streamingAvailableEncodersChangedHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_DECODERS_CHANGED):
               {
                  if (streamingAvailableDecodersChangedHandler != null)
                  {
                     streamingAvailableDecodersChangedHandler();
                  }
                  return;
               }

               // Sent and encoded frame rates share VideoCapture_StreamingFrameRate; only the
               // handler field differs.
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT):
               {
                  if (size > 0)
                  {
                     var frameRateInfo = (VideoCapture_StreamingFrameRate)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingFrameRate));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingFrameRate));
                     if (streamingFrameRateDataSentHandler != null)
                     {
                        streamingFrameRateDataSentHandler(frameRateInfo);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_ENCODED):
               {
                  if (size > 0)
                  {
                     var frameRateInfo = (VideoCapture_StreamingFrameRate)Marshal.PtrToStructure(data, typeof(VideoCapture_StreamingFrameRate));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_StreamingFrameRate));
                     if (streamingFrameRateDataEncodedHandler != null)
                     {
                        streamingFrameRateDataEncodedHandler(frameRateInfo);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES):
               {
                  // The webcam list mirrors the dubbing endpoint list. It is built only when
                  // webcamDevicesHandler is set, uses Marshal.SizeOf as the element stride, traces
                  // each device name, releases each copy after reading it, and releases the header
                  // last.
                  if (webcamDevicesHandler != null)
                  {
                     List<VIDEO_CAPTURE_WEBCAM> devices = new List<VIDEO_CAPTURE_WEBCAM>();
                     if (size > 0)
                     {
                        VIDEO_CAPTURE_WEBCAM_ARRAY eArray = (VIDEO_CAPTURE_WEBCAM_ARRAY)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_WEBCAM_ARRAY));
                        if (eArray.pcItems != IntPtr.Zero)
                        {
                           TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString() + "; count = " + eArray.NumItems.ToString() + ".");
                           int deviceSize = Marshal.SizeOf(typeof(VIDEO_CAPTURE_WEBCAM));
                           for (int k = 0; k < eArray.NumItems; k++)
                           {
                              IntPtr datak = new IntPtr(((IntPtr)eArray.pcItems).ToInt64() + k * deviceSize);
                              VIDEO_CAPTURE_WEBCAM device = (VIDEO_CAPTURE_WEBCAM)Marshal.PtrToStructure(datak, typeof(VIDEO_CAPTURE_WEBCAM));
                              TraceLine(System.Diagnostics.TraceLevel.Info, "   Device = " + device.DeviceName);
                              devices.Add(device);
                              Marshal.DestroyStructure(datak, typeof(VIDEO_CAPTURE_WEBCAM));
                           }
                        }
                        Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_WEBCAM_ARRAY));
                     }
                     webcamDevicesHandler(devices);
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_START):
               {
                  if (size > 0)
                  {
                     // Webcam start, webcam format change and browser overlay start all deliver
                     // VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE.
                     VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     if (webcamStartedHandler != null)
                     {
                        webcamStartedHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP):
               {
                  OnBoolMessage(message, data, size, webcamStoppedHandler, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED):
               {
                  OnBoolMessage(message, data, size, webcamVideoWindowUpdatedHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN):
               {
                  OnBoolMessage(message, data, size, WebcamVideoWindowRedrawn, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED):
               {
                  // Adding a webcam carries no payload, while its removal goes through
                  // OnBoolMessage below.
                  if (WebcamDeviceAdded != null)
                  {
                     WebcamDeviceAdded();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED):
               {
                  OnBoolMessage(message, data, size, WebcamDeviceRemoved, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET):
               {
                  if (size > 0)
                  {
                     // Webcam picture settings reuse VideoCapture_VideoSetResponse, as the capture
                     // device's brightness, contrast, saturation and hue answers do.
                     VideoCapture_VideoSetResponse response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (WebcamBrightnessSet != null)
                     {
                        WebcamBrightnessSet(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET):
               {
                  if (size > 0)
                  {
                     VideoCapture_VideoSetResponse response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (WebcamContrastSet != null)
                     {
                        WebcamContrastSet(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET):
               {
                  if (size > 0)
                  {
                     VideoCapture_VideoSetResponse response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (WebcamSaturationSet != null)
                     {
                        WebcamSaturationSet(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET):
               {
                  if (size > 0)
                  {
                     VideoCapture_VideoSetResponse response = (VideoCapture_VideoSetResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_VideoSetResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_VideoSetResponse));
                     if (WebcamHueSet != null)
                     {
                        WebcamHueSet(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED):
               {
                  OnBoolMessage(message, data, size, WebcamSettingsDialogOpened, true); //open
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED):
               {
                  OnBoolMessage(message, data, size, WebcamTrackEnabled, true);
                  // This case ends with break rather than return. Nothing follows the switch
                  // inside the try, so the method ends the same way.
                  break;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED):
               {
                  if (size > 0)
                  {
                     VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     if (WebcamFormatChanged != null)
                     {
                        WebcamFormatChanged(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED):
               {
                  OnBoolMessage(message, data, size, WebcamLivePreviewEnabled, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_NEW_PREVIEW_FRAME):
               {
                  if (WebcamNewPreviewFrame != null)
                  {
                     WebcamNewPreviewFrame();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED):
               {
                  if (size > 0)
                  {
                     VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response = (VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE));
                     if (BrowserOverlayStarted != null)
                     {
                        BrowserOverlayStarted(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED):
               {
                  // Browser overlay answers other than the start go to OnBrowserResponseMessage.
                  // It takes the same arguments as OnBoolMessage, and its final flag is true for
                  // stop and live preview and false for the others.
                  OnBrowserResponseMessage(message, data, size, BrowserOverlayStopped, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED):
               {
                  OnBrowserResponseMessage(message, data, size, BrowserOverlayVideoWindowUpdated, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN):
               {
                  OnBrowserResponseMessage(message, data, size, BrowserOverlayVideoWindowRedrawn, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED):
               {
                  OnBrowserResponseMessage(message, data, size, BrowserOverlaySizeChanged, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED):
               {
                  OnBrowserResponseMessage(message, data, size, browserOverlayRefreshedHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED):
               {
                  OnBrowserResponseMessage(message, data, size, browserOverlayLivePreviewEnabledHandler, true); //success
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED):
               {
                  OnBrowserResponseMessage(message, data, size, browserOverlayReloadedHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_NEW_PREVIEW_FRAME):
               {
                  OnBrowserResponseMessage(message, data, size, browserOverlayNewPreviewFrameHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.PlayerOpened):
               {
                  if (size > 0)
                  {
                     // The open answer is a struct with two nested arrays, GOP start positions and
                     // a clip list. Both are copied into managed lists on
                     // VideoCapture_PlayerOpenResponseManaged, which also keeps the raw struct in
                     // data.
                     VideoCapture_PlayerOpenResponse rawResponse = (VideoCapture_PlayerOpenResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerOpenResponse));
                     VideoCapture_PlayerOpenResponseManaged response = new VideoCapture_PlayerOpenResponseManaged
                     {
                        data = rawResponse,
                        gopStartPositionsMs = new List<ulong>(),
                        clipList = new List<VideoCapture_Clip>()
                     };

                     if (rawResponse.gopStartPositionsMs != IntPtr.Zero)
                     {
                        for (int i = 0; i < (long)rawResponse.numGopStartPositions; ++i)
                        {
                           // Positions are packed 64-bit values, so entry i is read i * 8 bytes
                           // in; entry 3 comes from bytes 24 to 31. ReadInt64 returns a signed
                           // value, which is reinterpreted as ulong.
                           ulong position = (ulong)Marshal.ReadInt64(rawResponse.gopStartPositionsMs, i * sizeof(ulong));
                           response.gopStartPositionsMs.Add(position);
                        }
                        // The position array is passed to DestroyStructure only when it had
                        // entries, and only after all of them were read.
                        if (rawResponse.numGopStartPositions > 0)
                        {
                           Marshal.DestroyStructure(rawResponse.gopStartPositionsMs, typeof(ulong));
                        }
                     }
                     if (rawResponse.clipList.clipList != IntPtr.Zero)
                     {
                        // Unlike the GOP positions, clips are structs laid out back to back, with
                        // the marshaled VideoCapture_Clip size as the stride; clip i starts at
                        // clipList + i * clipSize.
                        int clipSize = Marshal.SizeOf(typeof(VideoCapture_Clip));
                        for (int i = 0; i < rawResponse.clipList.count; ++i)
                        {
                           // Each clip is copied out before the array is passed to
                           // DestroyStructure below.
                           VideoCapture_Clip clipPerMarker = (VideoCapture_Clip)Marshal.PtrToStructure(new IntPtr(((IntPtr)rawResponse.clipList.clipList).ToInt64() + i * clipSize), typeof(VideoCapture_Clip));
                           response.clipList.Add(clipPerMarker);
                        }
                        if (rawResponse.clipList.count > 0)
                        {
                           Marshal.DestroyStructure(rawResponse.clipList.clipList, typeof(VideoCapture_Clip));
                        }
                     }

                     // The outer struct is released last, after both nested arrays were read
                     // through its pointers. Only then is the handler called with the managed
                     // copy.
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerOpenResponse));
                     if (playerOpenHandler != null)
                     {
                        playerOpenHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.PlayerClosed):
               {
                  OnBoolMessage(message, data, size, playerClosedHandler, false); //forced close
                  return;
               }

               case (VideoCapture_Message.PlayerSpeedChanged):
               {
                  // Speed changes are forwarded with the raw payload and this instance to
                  // Player.MessageCallback. Break then leaves the switch, and the method ends.
                  Player.MessageCallback(this, message, data, size);
                  break;
               }

               case (VideoCapture_Message.PlayerPositionSet):
               {
                  OnBoolMessage(message, data, size, playerPositionSetHandler, false); //success
                  return;
               }

               case (VideoCapture_Message.PlayerVideoWindowSet):
               {
                  OnBoolMessage(message, data, size, playerVideoWindowSetHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.PlayerVideoWindowUpdated):
               {
                  OnBoolMessage(message, data, size, playerVideoWindowUpdatedHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.PlayerVideoWindowRedrawn):
               {
                  OnBoolMessage(message, data, size, playerVideoWindowRedrawnHandler, false); //inside
                  return;
               }

               case (VideoCapture_Message.PlayerDisplayModeChanged):
               {
                  OnBoolMessage(message, data, size, playerDisplayModeChangedHandler, false); //inside zoom
                  return;
               }

               case (VideoCapture_Message.PlayerEndOfFile):
               {
                  Player.MessageCallback(this, message, data, size);
                  break;
               }

               case (VideoCapture_Message.PlayerGetSnapshot):
               {
                  Bitmap bitmap = null;
                  // Player snapshots use their own pending counter, pendingPlayerSnapshots. The handler
                  // receives null whenever no request is pending or no handle was delivered.
                  if (pendingPlayerSnapshots > 0)
                  {
                     // As with preview snapshots, the count drops before decoding. If FromHbitmap
                     // throws, the exception goes to the outer catch, and playerGetSnapshotHandler
                     // is not called.
                     pendingPlayerSnapshots--;
                     TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                     if (size > 0)
                     {
                        // Again data is the bitmap handle itself, not the address of a struct.
                        IntPtr pictureHandle = data;
                        if (IntPtr.Zero != pictureHandle)
                        {
                           bitmap = System.Drawing.Image.FromHbitmap(pictureHandle);
                           if (bitmap == null)
                           {
                              TraceLine(System.Diagnostics.TraceLevel.Error, "FromHbitmap returned null");
                           }
                        }
                     }
                  }
                  if (playerGetSnapshotHandler != null)
                  {
                     playerGetSnapshotHandler(bitmap);
                  }
                  return;
               }

               case (VideoCapture_Message.PlayerMuteSound):
               {
                  if (size > 0)
                  {
                     // Player mute answers carry VideoCapture_PlayerMuteSoundResponse, not a
                     // single flag as in the preview mute case.
                     VideoCapture_PlayerMuteSoundResponse response = (VideoCapture_PlayerMuteSoundResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerMuteSoundResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerMuteSoundResponse));
                     if (playerMuteSoundHandler != null)
                     {
                        playerMuteSoundHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.PlayerAspectRatioChanged):
               {
                  if (size > 0)
                  {
                     // This is the same SIZE to Size conversion as the preview aspect ratio case,
                     // sent to the player handler.
                     SIZE sizeEx = (SIZE)Marshal.PtrToStructure(data, typeof(SIZE));
                     Marshal.DestroyStructure(data, typeof(SIZE));
                     Size playerSize = new Size(sizeEx.cx, sizeEx.cy);
                     if (playerAspectRatioChangedHandler != null)
                     {
                        playerAspectRatioChangedHandler(playerSize);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.PlayerGetThumbnail):
               {
                  if (size > 0)
                  {
                     VideoCapture_PlayerGetThumbnailResponse response = (VideoCapture_PlayerGetThumbnailResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PlayerGetThumbnailResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PlayerGetThumbnailResponse));
                     if (playerGetThumbnailHandler != null)
                     {
                        playerGetThumbnailHandler(response);
                     }
                  }
                  return;
               }

               // These five player answers share Player.MessageCallback with the speed change and
               // end of file messages; this method does no decoding for them.
               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE:
               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST:
               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST:
               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST:
               case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE:
               {
                  Player.MessageCallback(this, message, data, size);
                  break;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY):
               {
                  if (size > 0)
                  {
                     // The exported clip comes back as a property item wrapped in
                     // VideoCapture_PropertyItemManaged. shareItemList is not set here, unlike the
                     // GetPropertyItem and AddPropertyItem cases.
                     VideoCapture_PropertyItem rawPropertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                     VideoCapture_PropertyItemManaged response = new VideoCapture_PropertyItemManaged
                     {
                        propertyItem = rawPropertyItem
                     };
                     if (playerClipExportedHandler != null)
                     {
                        playerClipExportedHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerStarted:
               {
                  if (size > 0)
                  {
                     // Multiplexer start does no decoding here: the handler receives the pointer
                     // unchanged.
                     IntPtr itemsPtr = data;
                     if (multiplexerStartedHandler != null)
                     {
                        multiplexerStartedHandler(itemsPtr);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerQueued:
               {
                  if (size > 0)
                  {
                     IntPtr itemsPtr = data;
                     // wait starts as false and is passed by reference, so the handler can change
                     // it during the call.
                     bool wait = false;
                     if (intPtrBoolRefHandler != null)
                     {
                        intPtrBoolRefHandler(itemsPtr, ref wait);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerProgressUpdate:
               {
                  if (size > 0)
                  {
                     // Progress updates arrive as VideoCapture_MuxProgressResponse and follow the
                     // copy, release, notify order.
                     VideoCapture_MuxProgressResponse response = (VideoCapture_MuxProgressResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_MuxProgressResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_MuxProgressResponse));
                     if (multiplexerProgressHandler != null)
                     {
                        multiplexerProgressHandler(response);
                     }
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerStoppedSuccess:
               {
                  // The stopped messages pass data on without a size check, so their handlers get
                  // the pointer even when size is zero.
                  IntPtr itemsPtr = data;
                  if (multiplexerStoppedSuccessHandler != null)
                  {
                     multiplexerStoppedSuccessHandler(itemsPtr);
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerStoppedAbort:
               {
                  IntPtr itemsPtr = data;
                  if (multiplexerStoppedAbortHandler != null)
                  {
                     multiplexerStoppedAbortHandler(itemsPtr);
                  }
                  return;
               }

               case VideoCapture_Message.MultiplexerStoppedError:
               {
                  IntPtr itemsPtr = data;
                  if (multiplexerStoppedErrorHandler != null)
                  {
                     multiplexerStoppedErrorHandler(itemsPtr);
                  }
                  return;
               }

               case (VideoCapture_Message.MultiplexerStoppedErrorDiskSpace):
               {
                  IntPtr itemsPtr = data;
                  if (multiplexerStoppedErrorDiskSpaceHandler != null)
                  {
                     multiplexerStoppedErrorDiskSpaceHandler(itemsPtr);
                  }
                  return;
               }

               case (VideoCapture_Message.MultiplexerStoppedAbortAll):
               {
                  // Abort-all carries no items pointer; the handler takes no arguments.
                  if (multiplexerStoppedAbortAllHandler != null)
                  {
                     multiplexerStoppedAbortAllHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.LibrarySetDirectoryPath):
               {
                  OnBoolMessage(message, data, size, librarySetDirectoryPathHandler, true);
                  return;
               }

               case (VideoCapture_Message.LibraryGetGroupByMenuPropertyIds):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // Groups and group-by property ids both arrive as VideoCapture_StringList and
                     // reach their handlers as the result of ToCollection.
                     VideoCapture_StringList response = (VideoCapture_StringList)Marshal.PtrToStructure(data, typeof(VideoCapture_StringList));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_StringList));
                     if (libraryGroupByMenuPropertyIdsHandler != null)
                     {
                        libraryGroupByMenuPropertyIdsHandler(response.ToCollection());
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryGetGroups):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     VideoCapture_StringList response = (VideoCapture_StringList)Marshal.PtrToStructure(data, typeof(VideoCapture_StringList));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_StringList));
                     if (libraryGroupsHandler != null)
                     {
                        libraryGroupsHandler(response.ToCollection());
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryGetFilteredItems):
               {
                  if (size > 0)
                  {
                     // Filtered items arrive as VideoCapture_PropertyItemListResponse and are
                     // passed on as the result of ToList.
                     VideoCapture_PropertyItemListResponse response = (VideoCapture_PropertyItemListResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItemListResponse));
                     Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItemListResponse));
                     if (libraryFilteredItemsHandler != null)
                     {
                        libraryFilteredItemsHandler(response.ToList());
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibrarySetPropertyItem):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // Set, remove and share-item update answers each carry a success flag in the
                     // pointer value, read the same way as the capture flags above.
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (librarySetPropertyItemHandler != null)
                     {
                        librarySetPropertyItemHandler(success);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryGetPropertyItem):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // The property item holds shareItemsCount and shareItems, an array of
                     // pointers, each pointing to its own VideoCapture_ShareItem.
                     VideoCapture_PropertyItem rawPropertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                     VideoCapture_PropertyItemManaged response = new VideoCapture_PropertyItemManaged
                     {
                        propertyItem = rawPropertyItem,
                        shareItemList = new List<VideoCapture_ShareItem>()
                     };
                     for (int i = 0; i < rawPropertyItem.shareItemsCount; i++)
                     {
                        // Unlike the clip array, this is an array of pointers. Slot i is
                        // IntPtr.Size * i bytes in (16 for i = 2 in a 64-bit process), and the
                        // pointer read there is dereferenced into the struct.
                        VideoCapture_ShareItem shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(Marshal.ReadIntPtr(new IntPtr(((IntPtr)rawPropertyItem.shareItems).ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                        response.shareItemList.Add(shareItem);
                     }
                     if (rawPropertyItem.shareItemsCount > 0)
                     {
                        // Each share item is released through the same pointer slot, once every
                        // item has been copied.
                        for (int i = 0; i < rawPropertyItem.shareItemsCount; i++)
                           Marshal.DestroyStructure(Marshal.ReadIntPtr(new IntPtr(((IntPtr)rawPropertyItem.shareItems).ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                        Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItem));
                     }
                     if (libraryGetPropertyItemHandler != null)
                     {
                        libraryGetPropertyItemHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryAddPropertyItem):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     // Add answers are decoded in the same way as get answers: the raw item plus
                     // copied share items, then release, then the add handler.
                     VideoCapture_PropertyItem rawPropertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(data, typeof(VideoCapture_PropertyItem));
                     VideoCapture_PropertyItemManaged response = new VideoCapture_PropertyItemManaged
                     {
                        propertyItem = rawPropertyItem,
                        shareItemList = new List<VideoCapture_ShareItem>()
                     };
                     for (int i = 0; i < rawPropertyItem.shareItemsCount; i++)
                     {
                        VideoCapture_ShareItem shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(Marshal.ReadIntPtr(new IntPtr(((IntPtr)rawPropertyItem.shareItems).ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                        response.shareItemList.Add(shareItem);
                     }
                     if (rawPropertyItem.shareItemsCount > 0)
                     {
                        for (int i = 0; i < rawPropertyItem.shareItemsCount; i++)
                           Marshal.DestroyStructure(Marshal.ReadIntPtr(new IntPtr(((IntPtr)rawPropertyItem.shareItems).ToInt64() + IntPtr.Size * i)), typeof(VideoCapture_ShareItem));
                        Marshal.DestroyStructure(data, typeof(VideoCapture_PropertyItem));
                     }
                     if (libraryAddPropertyItemHandler != null)
                     {
                        libraryAddPropertyItemHandler(response);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryRemovePropertyItem):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (libraryRemovePropertyItemHandler != null)
                     {
                        libraryRemovePropertyItemHandler(success);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryUpdateShareItem):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0)
                  {
                     bool success = Convert.ToBoolean((int)(IntPtr)data);
                     if (libraryUpdateShareItemHandler != null)
                     {
                        libraryUpdateShareItemHandler(success);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.LibraryGetAutoCompletionString):
               {
                  // The auto-completion answer pairs a property key with a string list; the
                  // handler receives the key and the list converted by ToCollection.
                  VideoCapture_AutoCompletionResponse response = (VideoCapture_AutoCompletionResponse)Marshal.PtrToStructure(data, typeof(VideoCapture_AutoCompletionResponse));
                  Marshal.DestroyStructure(data, typeof(VideoCapture_AutoCompletionResponse));
                  if (autoCompletionHandler != null)
                  {
                     autoCompletionHandler(response.propertyKey, response.stringList.ToCollection());
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SELECT_SCENE):
               {
                  if (size > 0)
                  {
                     // The scene index is the pointer value cast to int, so data holding 2 gives
                     // index 2.
                     int index = (int)(IntPtr)data;
                     if (apiLiteSelectSceneHandler != null)
                     {
                        apiLiteSelectSceneHandler(index);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_RECORDING):
               {
                  if (apiLiteStartRecordingHandler != null)
                  {
                     apiLiteStartRecordingHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_RECORDING):
               {
                  if (apiLiteStopRecordingHandler != null)
                  {
                     apiLiteStopRecordingHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_SCREENSHOT):
               {
                  if (apiLiteSaveScreenshotHandler != null)
                  {
                     apiLiteSaveScreenshotHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_FLASHBACK_BUFFER):
               {
                  if (size > 0)
                  {
                     // The number of seconds is likewise the pointer value, passed on as an int.
                     int secondsToSave = (int)(IntPtr)data;
                     if (apiLiteSaveFlashbackBufferHandler != null)
                     {
                        apiLiteSaveFlashbackBufferHandler(secondsToSave);
                     }
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_STREAMING):
               {
                  if (apiLiteStartStreamingHandler != null)
                  {
                     apiLiteStartStreamingHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_STREAMING):
               {
                  if (apiLiteStopStreamingHandler != null)
                  {
                     apiLiteStopStreamingHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_ACTIVATE_COMMENTARY):
               {
                  if (apiLiteActivateCommentaryHandler != null)
                  {
                     apiLiteActivateCommentaryHandler();
                  }
                  return;
               }

               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_EGCAPILITE_DEACTIVATE_COMMENTARY):
               {
                  if (apiLiteDeactivateCommentaryHandler != null)
                  {
                     apiLiteDeactivateCommentaryHandler();
                  }
                  return;
               }

               // The HDCP answers carry the success flag and the monitor handle as two 32-bit
               // values at data.
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP):
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_DEACTIVATE_HDCP):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  // One case serves both HDCP messages. The handler field is chosen by message,
                  // and the two values are read only when size is positive and the chosen field is
                  // set.
                  ProtectionActivationChanged_Delegate handler = (message == VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP) ? protectionActivatedHandler : protectionDeactivatedHandler;
                  if (size > 0 && handler != null)
                  {
                     // The first int becomes a bool by comparison with zero, and the second is
                     // read 4 bytes later. Bytes 01 00 00 00 followed by 07 00 00 00 give (true,
                     // 7) on a little-endian machine.
                     handler(Marshal.ReadInt32(data) != 0, Marshal.ReadInt32(data, 4));
                  }
                  return;
               }

               // The protection status, asked for or changed, is carried directly in the pointer
               // value.
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_HDCP_STATUS):
               case (VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_HDCP_STATUS_CHANGED):
               {
                  TraceLine(System.Diagnostics.TraceLevel.Info, "API Callback: " + message.ToString());
                  if (size > 0 && protectionStatusChangedHandler != null)
                  {
                     // Both status messages reach protectionStatusChangedHandler. In a 64-bit
                     // process, a value outside int range makes the cast throw, and the outer
                     // catch absorbs it.
                     protectionStatusChangedHandler((int)(IntPtr)data);
                  }
                  return;
               }

               // Message codes without a case are ignored, and no trace is written for them.
               default:
               {
                  return;
               }
            }
         }
         catch (System.Exception ex)
         {
            // The exception is written to the event log and swallowed, so control returns normally
            // to the native caller; the handler of the failing message may not have run.
            Common.WriteExceptionToEventLog("Constructor", ex);
         }
      } //end of function

      #endregion
   }; //end of class VideoCaptureApiEx
}//end of namespace
