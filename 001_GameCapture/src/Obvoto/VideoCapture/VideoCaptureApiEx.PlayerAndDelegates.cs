/*
 * Turns native player callback messages into managed events on the parent's two Player instances.
 * The static MessageCallback receives the parent, the message kind, an unmanaged pointer and a
 * size. Structured payloads are copied into managed structs and released with
 * Marshal.DestroyStructure before any handler runs. Boolean results travel in the pointer value
 * itself, not in memory it points to. PlayerId's sign picks TimeshiftPlayer or FilePlayer;
 * clip-list and image results go to FilePlayer. The parent's delegate types for these and other
 * responses are declared at the end.
 */
using Obvoto.BaseClasses;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
  public partial class VideoCaptureApiEx : Api
  {
    /// <summary>
    /// Each instance holds the events for one player; the static members below decide which
    /// instance raises them.
    /// </summary>
    public class Player
    {
      /// <summary>
      /// Raised for playback-state messages; the state payload's PlayerId sign decides whether this
      /// is the timeshift or file player.
      /// </summary>
      public event VideoCaptureApiEx.PlayerStateResponse_Delegate OnApi_PlayerGetPlaybackState;

      /// <summary>
      /// Raised on FilePlayer only, with true when the native status carried in the pointer is
      /// non-zero.
      /// </summary>
      public event Obvoto.BaseClasses.BoolDelegate OnApi_PlayerSetClipList;

      public event Obvoto.BaseClasses.BoolDelegate OnApi_PlayerSaveClipList;

      public event Obvoto.BaseClasses.BoolDelegate OnApi_PlayerStoreImageToFile;

      /// <summary>
      /// Receives the unmarshaled clip list, or null when the message carried no list.
      /// </summary>
      public event VideoCaptureApiEx.PlayerResetClipList_Delegate OnApi_PlayerResetClipList;

      /// <summary>
      /// Raised for speed-change messages whose payload has a non-negative PlayerId on FilePlayer,
      /// or a negative one on TimeshiftPlayer.
      /// </summary>
      public event Obvoto.BaseClasses.IntDelegate OnSpeedChanged;

      public event Obvoto.BaseClasses.IntDelegate OnEndOfFile;

      /// <summary>
      /// Entry point for player-related native messages; any other message kind falls through the
      /// switch and is ignored.
      /// </summary>
      public static void MessageCallback(VideoCaptureApiEx parent, VideoCapture_Message message, IntPtr data, int size)
      {
        switch (message)
        {
          case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE:
            bool flag = size > 0;
            // The loop body ends in break, so it runs at most once and only when size is positive.
            while (flag)
            {
              VIDEO_CAPTURE_PLAYBACK_STATE videoCapturePlaybackState = (VIDEO_CAPTURE_PLAYBACK_STATE) Marshal.PtrToStructure(data, typeof (VIDEO_CAPTURE_PLAYBACK_STATE));
              // The managed copy already holds the fields, so the unmanaged fields are freed
              // before the handler runs.
              Marshal.DestroyStructure(data, typeof (VIDEO_CAPTURE_PLAYBACK_STATE));
              // A negative PlayerId selects TimeshiftPlayer; zero or above selects FilePlayer. For
              // example, -1 goes to the timeshift player and 0 to the file player.
              VideoCaptureApiEx.Player player = videoCapturePlaybackState.PlayerId < 0 ? parent.TimeshiftPlayer : parent.FilePlayer;
              if (player.OnApi_PlayerGetPlaybackState != null)
                player.OnApi_PlayerGetPlaybackState(videoCapturePlaybackState);
              break;
            }
            break;
          case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST:
            VideoCaptureApiEx.Player filePlayer1 = parent.FilePlayer;
            if (filePlayer1.OnApi_PlayerSetClipList != null)
            {
              // The status is the pointer's own value: a value of 1 gives true and 0 gives false.
              filePlayer1.OnApi_PlayerSetClipList(Convert.ToBoolean((int) data));
              break;
            }
            break;
          case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST:
            VideoCaptureApiEx.Player filePlayer2 = parent.FilePlayer;
            if (filePlayer2.OnApi_PlayerSaveClipList != null)
            {
              filePlayer2.OnApi_PlayerSaveClipList(Convert.ToBoolean((int) data));
              break;
            }
            break;
          case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE:
            VideoCaptureApiEx.Player filePlayer3 = parent.FilePlayer;
            if (filePlayer3.OnApi_PlayerStoreImageToFile != null)
            {
              filePlayer3.OnApi_PlayerStoreImageToFile(Convert.ToBoolean((int) data));
              break;
            }
            break;
          case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST:
            VideoCaptureApiEx.Player filePlayer4 = parent.FilePlayer;
            List<VideoCapture_Clip> videoCaptureClipList = (List<VideoCapture_Clip>) null;
            // Nothing is read from or released at the payload when no handler is subscribed.
            if (filePlayer4.OnApi_PlayerResetClipList != null)
            {
              if (size > 0)
              {
                VideoCapture_ClipList structure = (VideoCapture_ClipList) Marshal.PtrToStructure(data, typeof (VideoCapture_ClipList));
                // A zero clipList pointer leaves the list null. A non-zero pointer with a count of
                // 0 yields an empty list.
                if (structure.clipList != IntPtr.Zero)
                {
                  videoCaptureClipList = new List<VideoCapture_Clip>();
                  int num = Marshal.SizeOf(typeof (VideoCapture_Clip));
                  for (int index = 0; index < structure.count; ++index)
                  {
                    // Elements sit back to back, so element index starts at index times the
                    // marshaled element size. If that size were 24 bytes, index 2 would be read at
                    // clipList plus 48.
                    IntPtr ptr = new IntPtr(((IntPtr) structure.clipList).ToInt64() + (long) (index * num));
                    VideoCapture_Clip videoCaptureClip = (VideoCapture_Clip) Marshal.PtrToStructure(ptr, typeof (VideoCapture_Clip));
                    videoCaptureClipList.Add(videoCaptureClip);
                  }
                  if (structure.count > 0)
                    Marshal.DestroyStructure(structure.clipList, typeof (VideoCapture_Clip));
                }
                // The payload was read as VideoCapture_ClipList and is destroyed using the same
                // layout.
                Marshal.DestroyStructure(data, typeof (VideoCapture_ClipList));
              }
              // The handler gets null when size is 0 or clipList is zero; otherwise it gets the
              // list built above.
              filePlayer4.OnApi_PlayerResetClipList(videoCaptureClipList);
              break;
            }
            break;
          case VideoCapture_Message.PlayerSpeedChanged:
          case VideoCapture_Message.PlayerEndOfFile:
            // Both kinds share the same integer payload layout, so one helper handles them, with
            // tracing turned on.
            VideoCaptureApiEx.Player.OnPlayerIntMessage(parent, message, data, size, true);
            break;
        }
      }

      /// <summary>
      /// Reads a PlayerId and Value pair and passes Value to the speed or end-of-file event of the
      /// selected player. With traceLine set, the message name is written to the parent's trace at
      /// Info level first.
      /// </summary>
      private static void OnPlayerIntMessage(VideoCaptureApiEx parent, VideoCapture_Message message, IntPtr data, int size, bool traceLine)
      {
        if (traceLine)
        {
          parent.TraceLine(TraceLevel.Info, gi.csi(38663) + message.ToString());
        }
        // Acts as a guarded single pass: it needs a positive size and a non-null pointer, and the
        // break at its end stops after one read.
        while (size > 0 && IntPtr.Zero != data)
        {
          VIDEO_CAPTURE_PLAYER_INT_RESPONSE captureePlayerIntResponse = (VIDEO_CAPTURE_PLAYER_INT_RESPONSE) Marshal.PtrToStructure(data, typeof (VIDEO_CAPTURE_PLAYER_INT_RESPONSE));
          Marshal.DestroyStructure(data, typeof (VIDEO_CAPTURE_PLAYER_INT_RESPONSE));
          VideoCaptureApiEx.Player player = captureePlayerIntResponse.PlayerId < 0 ? parent.TimeshiftPlayer : parent.FilePlayer;
          // Dispatch is skipped if the selected player property is null.
          if (player != null)
          {
            switch (message)
            {
              case VideoCapture_Message.PlayerSpeedChanged:
                if (player.OnSpeedChanged != null)
                {
                  player.OnSpeedChanged(captureePlayerIntResponse.Value);
                  break;
                }
                break;
              case VideoCapture_Message.PlayerEndOfFile:
                if (player.OnEndOfFile != null)
                {
                  player.OnEndOfFile(captureePlayerIntResponse.Value);
                  break;
                }
                break;
            }
          }
          break;
        }
      }
    }

    /// <summary>
    /// The delegate types below define the handler signatures for the parent's response events.
    /// PlayerStateResponse and PlayerResetClipList are the ones Player uses in this file.
    /// </summary>
    public delegate void DeviceResponse_Delegate(VideoCapture_DeviceResponse response);

    public delegate void MuxProgressResponse_Delegate(VideoCapture_MuxProgressResponse response);

    /// <summary>
    /// The list argument may be null, as described in the reset-clip-list branch above.
    /// </summary>
    public delegate void PlayerResetClipList_Delegate(List<VideoCapture_Clip> clipList);

    public delegate void PlayerGetThumbnailResponse_Delegate(VideoCapture_PlayerGetThumbnailResponse response);

    public delegate void PlayerMuteSoundResponse_Delegate(VideoCapture_PlayerMuteSoundResponse response);

    /// <summary>
    /// Takes the playback-state struct as MessageCallback copied it, after its unmanaged fields
    /// were freed.
    /// </summary>
    public delegate void PlayerStateResponse_Delegate(VIDEO_CAPTURE_PLAYBACK_STATE state);

    public delegate void PlayerOpenResponse_Delegate(VideoCapture_PlayerOpenResponseManaged response);

    public delegate void VideoPreviewGetOVThumbnailResponse_Delegate(VideoCapture_PreviewOvThumbnailResponse response);

    public delegate void VideoPreviewStartedResponse_Delegate(VideoCapture_PreviewStartedResponse response);

    public delegate void StreamingError_Delegate(VideoCapture_StreamingError error);

    public delegate void StreamingFrameRate_Delegate(VideoCapture_StreamingFrameRate frameRate);

    public delegate void RecordingState_Delegate(VideoCapture_RecordingState state, bool streamRecording);

    public delegate void DroppedFramesInfo_Delegate(VideoCapture_DroppedFramesInfo info);

    public delegate void WebcamGetDevices_Delegate(List<VIDEO_CAPTURE_WEBCAM> deviceList);

    public delegate void DubbingGetDevices_Delegate(List<VIDEO_CAPTURE_AUDIO_ENDPOINT> deviceList);

    public delegate void VideoFormatResponse_Delegate(VideoCapture_VideoFormatResponse response);

    public delegate void DeviceInfoData_Delegate(VideoCapture_DeviceInfoData deviceInfo);

    public delegate void VideoSetResponse_Delegate(VideoCapture_VideoSetResponse response);

    public delegate void VideoInputResponse_Delegate(VideoCapture_VideoInputResponse response);

    public delegate void VideoSignalState_Delegate(VideoCapture_VideoSignalState videoSignalState);

    public delegate void ExceptionInfoData_Delegate(VideoCapture_ExceptionInfo exceptionInfo);

    public delegate void GetStatistics_Delegate(List<VideoCapture_StatisticsValue> values);

    public delegate void PropertyItem_Delegate(VideoCapture_PropertyItemManaged item);

    public delegate void AutoCompletionResponse_Delegate(string propertyKey, StringCollection stringList);

    public delegate void PropertyItemList_Delegate(List<VideoCapture_PropertyItemManaged> itemList);

    public delegate void AudioGainResponse_Delegate(VideoCapture_AudioGainResponse response);

    public delegate void OverlayStartedResponse_Delegate(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response);

    public delegate void AudioLevel_Delegate(VIDEO_CAPTURE_AUDIO_LEVEL audioLevel);

    public delegate void DubbingResponse_Delegate(VIDEO_CAPTURE_DUBBING_RESPONSE dubbingResponse);

    public delegate void BrowserOverlayResponse_Delegate(IntPtr overlay, bool success);

    public delegate void ProtectionStatusChanged_Delegate(int status);

    public delegate void ProtectionActivationChanged_Delegate(bool success, int hMonitor);

    public delegate void GetCodecs_Delegate(List<ES_VIDEO_CODEC_DESCRIPTION> encoderList);
  }
}
