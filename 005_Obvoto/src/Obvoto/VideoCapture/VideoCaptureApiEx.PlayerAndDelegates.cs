/*
 * Turns player messages that arrive from native code into managed events on one of two Player
 * objects that the parent holds. The static MessageCallback switches on the message kind and
 * copies any unmanaged payload into managed values before raising the matching event.
 * Playback-state, speed and end-of-file messages choose the timeshift player or the file player
 * from the payload's PlayerId. Clip-list and image messages always go to the file player. The
 * delegate types declared after Player are the signatures used by these events and by others in
 * the partial class.
 */
using System;
using Obvoto;
using Obvoto.BaseClasses;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using Obvoto.VideoCapture;
using System.Collections.Generic;

namespace Obvoto.VideoCapture
{
	public partial class VideoCaptureApiEx : Api
	{

        /// <summary>
        /// Each instance only carries subscribers; the parent's TimeshiftPlayer and FilePlayer are
        /// reached from the static callback, which raises these events on the right instance.
        /// </summary>
        public class Player
        {
            // player callbacks
            public event PlayerStateResponse_Delegate OnApi_PlayerGetPlaybackState;
            public event BoolDelegate OnApi_PlayerSetClipList;
            public event BoolDelegate OnApi_PlayerSaveClipList;
            public event BoolDelegate OnApi_PlayerStoreImageToFile;
            public event PlayerResetClipList_Delegate OnApi_PlayerResetClipList;
            public event IntDelegate OnSpeedChanged;
            public event IntDelegate OnEndOfFile;

            /// <summary>
            /// The meaning of data depends on message: with a positive size it points to a
            /// structure to copy, while for the bool results the value itself is the result code.
            /// </summary>
            public static void MessageCallback(VideoCaptureApiEx parent, VideoCapture_Message message, IntPtr data, int size)
            {
                switch (message)
                {
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE:
                        // A zero size means there is no structure to read, so no event is raised
                        // for this message.
                        if (size > 0)
                        {
                            // The structure is copied into managed memory first because
                            // DestroyStructure then frees what the unmanaged block refers to;
                            // reversing these two steps would read freed data.
                            var response = (VIDEO_CAPTURE_PLAYBACK_STATE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                            Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_PLAYBACK_STATE));
                            // A negative id selects the timeshift player, so -1 goes to
                            // TimeshiftPlayer while 0 or any positive id goes to FilePlayer.
                            var player = response.PlayerId < 0 ? parent.TimeshiftPlayer : parent.FilePlayer;

                            if (player.OnApi_PlayerGetPlaybackState != null)
                            {
                                player.OnApi_PlayerGetPlaybackState(response);
                            }
                        }
                        break;
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST:
                        {
                            // Clip-list results carry no player id, so they are always sent to the
                            // file player.
                            var player = parent.FilePlayer;
                            if (player.OnApi_PlayerSetClipList != null)
                            {
                                // The pointer value is the result code, so 1 becomes true and 0
                                // false, and any nonzero code counts as success; on a 64-bit
                                // process a value outside the int range throws OverflowException
                                // at the cast.
                                player.OnApi_PlayerSetClipList(Convert.ToBoolean((int)data));
                            }
                            break;
                        }
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST:
                        {
                            var player = parent.FilePlayer;
                            if (player.OnApi_PlayerSaveClipList != null)
                            {
                                // Same encoding as the set-clip-list result: the pointer value
                                // itself is the success code.
                                player.OnApi_PlayerSaveClipList(Convert.ToBoolean((int)data));
                            }
                            break;
                        }
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE:
                        {
                            var player = parent.FilePlayer;
                            if (player.OnApi_PlayerStoreImageToFile != null)
                            {
                                // Again the pointer holds the success code rather than an address.
                                player.OnApi_PlayerStoreImageToFile(Convert.ToBoolean((int)data));
                            }
                            break;
                        }
                    case VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST:
                        {
                            var player = parent.FilePlayer;
                            // The list stays null when size is zero or the native list pointer is
                            // zero, so handlers can tell "no list" apart from an empty list, which
                            // a zero count with a non-null pointer produces.
                            List<VideoCapture_Clip> clipList = null;
                            // Unmarshalling and releasing happen only when a handler is
                            // subscribed; with no subscribers the payload is left untouched.
                            if (player.OnApi_PlayerResetClipList != null)
                            {
                                if (size > 0)
                                {
                                    var response = (VideoCapture_ClipList)Marshal.PtrToStructure(data, typeof(VideoCapture_ClipList));
                                    if (response.clipList != IntPtr.Zero)
                                    {
                                        clipList = new List<VideoCapture_Clip>();
                                        // The element size is the stride through the native array:
                                        // with a 24-byte clip, element 2 starts 48 bytes past
                                        // clipList.
                                        int structSize = Marshal.SizeOf(typeof(VideoCapture_Clip));
                                        for (int i = 0; i < response.count; i++)
                                        {
                                            // The address is computed through ToInt64 so that
                                            // adding the offset cannot wrap a 32-bit value when
                                            // the process is 64-bit.
                                            VideoCapture_Clip clip = (VideoCapture_Clip)Marshal.PtrToStructure(new IntPtr((response.clipList.ToInt64() + i * structSize)), typeof(VideoCapture_Clip));
                                            clipList.Add(clip);
                                        }
                                        if (response.count > 0)
                                        {
                                            // This release is attempted only when at least one
                                            // element was present.
                                            Marshal.DestroyStructure(response.clipList, typeof(VideoCapture_Clip));
                                        }  
                                    }
                                    // The block at data is released using the
                                    // VideoCapture_ClipList layout it was read with.
                                    Marshal.DestroyStructure(data, typeof(VideoCapture_ClipList));
                                }
                                // The handler is invoked even when no payload was sent, and it
                                // then receives null.
                                player.OnApi_PlayerResetClipList(clipList);
                            }
                        }
                        break;
                    // Speed and end-of-file share one payload layout, so both are handed to the
                    // same helper.
                    case VideoCapture_Message.PlayerSpeedChanged: // fallthrough
                    case VideoCapture_Message.PlayerEndOfFile:
                        OnPlayerIntMessage(parent, message, data, size);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// traceLine defaults to true, and the only call shown relies on that default, so every
            /// speed or end-of-file message is logged.
            /// </summary>
            private static void OnPlayerIntMessage(VideoCaptureApiEx parent, VideoCapture_Message message, IntPtr data, int size, bool traceLine = true)
            {
                if (traceLine)
                {
                    // The trace comes before any payload checks, so messages that later turn out
                    // to be empty are still logged.
                    parent.TraceLine(TraceLevel.Info, "PLAYER Called: " + message.ToString());
                }

                if (size > 0)
                {
                    // Both a positive size and a non-zero pointer are required; if either check
                    // fails, nothing is raised.
                    if (IntPtr.Zero != data)
                    {
                        var response = (VIDEO_CAPTURE_PLAYER_INT_RESPONSE)Marshal.PtrToStructure(data, typeof(VIDEO_CAPTURE_PLAYER_INT_RESPONSE));
                        Marshal.DestroyStructure(data, typeof(VIDEO_CAPTURE_PLAYER_INT_RESPONSE));

                        // The same player choice applies as for playback state: a negative
                        // PlayerId means the timeshift player.
                        var player = response.PlayerId < 0 ? parent.TimeshiftPlayer : parent.FilePlayer;
                        // The chosen player property may be null here, in which case the value is
                        // dropped.
                        if (player != null)
                        {
                            // The single Value field is interpreted by message kind, as the new
                            // speed or as the end-of-file value, and is raised on the matching
                            // event.
                            if (message == VideoCapture_Message.PlayerSpeedChanged)
                            {
                                if (player.OnSpeedChanged != null)
                                {
                                    player.OnSpeedChanged(response.Value);
                                }
                            }
                            else if (message == VideoCapture_Message.PlayerEndOfFile)
                            {
                                if (player.OnEndOfFile != null)
                                {
                                    player.OnEndOfFile(response.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These delegates are the event signatures for native responses across the partial class;
        /// each passes already-converted managed data to subscribers.
        /// </summary>
        public delegate void PropertyItemList_Delegate(List<VideoCapture_PropertyItemManaged> itemList);
        public delegate void PropertyItem_Delegate(VideoCapture_PropertyItemManaged item);
        public delegate void DeviceInfoData_Delegate(VideoCapture_DeviceInfoData deviceInfo);
        public delegate void ExceptionInfoData_Delegate(VideoCapture_ExceptionInfo exceptionInfo);
        public delegate void GetStatistics_Delegate(List<VideoCapture_StatisticsValue> values);
        public delegate void VideoInputResponse_Delegate(VideoCapture_VideoInputResponse response);
        public delegate void VideoFormatResponse_Delegate(VideoCapture_VideoFormatResponse response);
        public delegate void VideoSetResponse_Delegate(VideoCapture_VideoSetResponse response);
        public delegate void VideoPreviewStartedResponse_Delegate(VideoCapture_PreviewStartedResponse response);
        public delegate void VideoSignalState_Delegate(VideoCapture_VideoSignalState videoSignalState);
        public delegate void VideoPreviewGetOVThumbnailResponse_Delegate(VideoCapture_PreviewOvThumbnailResponse response);
        public delegate void AudioGainResponse_Delegate(VideoCapture_AudioGainResponse response);
        public delegate void OverlayStartedResponse_Delegate(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response);
        public delegate void DeviceResponse_Delegate(VideoCapture_DeviceResponse response);
        public delegate void BrowserOverlayResponse_Delegate(IntPtr overlay, bool success);
        public delegate void AutoCompletionResponse_Delegate(string propertyKey, StringCollection stringList);
        public delegate void StreamingError_Delegate(VideoCapture_StreamingError error);
        public delegate void StreamingFrameRate_Delegate(VideoCapture_StreamingFrameRate frameRate);
        public delegate void RecordingState_Delegate(VideoCapture_RecordingState state, bool streamRecording);
        public delegate void MuxProgressResponse_Delegate(VideoCapture_MuxProgressResponse response);
        public delegate void PlayerOpenResponse_Delegate(VideoCapture_PlayerOpenResponseManaged response);
        public delegate void PlayerGetThumbnailResponse_Delegate(VideoCapture_PlayerGetThumbnailResponse response);
        public delegate void PlayerMuteSoundResponse_Delegate(VideoCapture_PlayerMuteSoundResponse response);
        public delegate void DroppedFramesInfo_Delegate(VideoCapture_DroppedFramesInfo info);
        public delegate void DubbingResponse_Delegate(VIDEO_CAPTURE_DUBBING_RESPONSE dubbingResponse);
        public delegate void DubbingGetDevices_Delegate(List<VIDEO_CAPTURE_AUDIO_ENDPOINT> deviceList);
        public delegate void GetCodecs_Delegate(List<ES_VIDEO_CODEC_DESCRIPTION> encoderList);
        /// <summary>
        /// Receives the playback state copied from native memory for whichever player the PlayerId
        /// selected.
        /// </summary>
        public delegate void PlayerStateResponse_Delegate(VIDEO_CAPTURE_PLAYBACK_STATE state);
        /// <summary>
        /// The argument may be null when no clip array was delivered, as opposed to an empty list.
        /// </summary>
        public delegate void PlayerResetClipList_Delegate(List<VideoCapture_Clip> clipList);
        public delegate void WebcamGetDevices_Delegate(List<VIDEO_CAPTURE_WEBCAM> deviceList);
        public delegate void AudioLevel_Delegate(VIDEO_CAPTURE_AUDIO_LEVEL audioLevel);
        /// <summary>
        /// Passes the activation result together with the integer handle value delivered with it.
        /// </summary>
        public delegate void ProtectionActivationChanged_Delegate(bool success, int hMonitor);
        public delegate void ProtectionStatusChanged_Delegate(int status);
        
    }
}
