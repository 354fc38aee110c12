namespace GameCapture
{
	using System;
	using System.Diagnostics;

	using Microsoft.Win32;


	using Obvoto.VideoCapture;
	using static Obvoto.VideoCapture.Api;
	
	public partial class SettingsContainer
	{
		#region Edit Settings
		
		/// <summary>
		/// This sets the sound track export mode for one share provider and marks the settings for
		/// saving.
		/// </summary>
		public void Edit_SetSoundCaptureExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
		{
			// While the sound export modes are shared rather than kept per provider, a FileExport
			// change is copied to FileExportProgressive and MovieMaker too, so those three stay
			// equal. Any other provider, and every provider once separate settings are on, falls
			// through to the switch and changes only its own entry.
			if (!ss.Edit.SoundCaptureExportMode_UseSeparateSettings && shareProvider == VideoCapture_ShareProvider.FileExport)
			{
                // This early return is the only path that leaves settingsChanged untouched. It
                // covers only the shared FileExport case.
                if(mode == ss.Edit.SoundCaptureExportMode_FileExport) return; // Don't change anything, if FileExport isn't changed

                ss.Edit.SoundCaptureExportMode_FileExport = mode;
                ss.Edit.SoundCaptureExportMode_FileExportProgressive = mode;
                ss.Edit.SoundCaptureExportMode_MovieMaker = mode;
            }
            else switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    ss.Edit.SoundCaptureExportMode_YouTube = mode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    ss.Edit.SoundCaptureExportMode_Facebook = mode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    ss.Edit.SoundCaptureExportMode_Twitter = mode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    ss.Edit.SoundCaptureExportMode_EMail = mode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    ss.Edit.SoundCaptureExportMode_IPhone = mode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    ss.Edit.SoundCaptureExportMode_MovieMaker = mode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    ss.Edit.SoundCaptureExportMode_FileExport = mode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    ss.Edit.SoundCaptureExportMode_AppleTV = mode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    ss.Edit.SoundCaptureExportMode_iPad = mode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    ss.Edit.SoundCaptureExportMode_FileExportProgressive = mode;
                    break;
            }
            // Every path that reaches this line sets the flag, even when the stored mode was
            // already equal. That includes providers with no case in the switch, which store
            // nothing.
            settingsChanged = true; 
		}

		public Boolean Edit_ExportAfterRecording
		{
			get { return ss.Edit.ExportAfterRecording; }
			set
			{
				// Returning on an equal value keeps an unchanged toggle from forcing a save.
				if (value == ss.Edit.ExportAfterRecording) return;
				ss.Edit.ExportAfterRecording = value;
				settingsChanged = true;
			}
		}

		public Boolean Edit_ExportOpenFileAutomatically
		{
			get { return ss.Edit.ExportOpenFileAutomatically; }
			set
			{
				if (value == ss.Edit.ExportOpenFileAutomatically) return;
				ss.Edit.ExportOpenFileAutomatically = value;
				settingsChanged = true;
			}
		}

		/// <summary>
		/// This reads the stored per-provider enable flags. The write side is SetEnableShareAction,
		/// which flags a save only on a real change.
		/// </summary>
		public Boolean GetEnableShareAction(VideoCapture_ShareProvider provider)
		{
			switch (provider)
			{
				case VideoCapture_ShareProvider.YouTube:
					return ss.Edit.EnableShareAction_YouTube;
				case VideoCapture_ShareProvider.Facebook:
					return ss.Edit.EnableShareAction_Facebook;
				case VideoCapture_ShareProvider.Twitter:
					return ss.Edit.EnableShareAction_Twitter;
				case VideoCapture_ShareProvider.EMail:
					return ss.Edit.EnableShareAction_Email;
				case VideoCapture_ShareProvider.IPhone:
					return ss.Edit.EnableShareAction_iPhone;
				case VideoCapture_ShareProvider.MMaker:
					return ss.Edit.EnableShareAction_MovieMaker;
				case VideoCapture_ShareProvider.FileExport:
					return ss.Edit.EnableShareAction_FileExport;
				case VideoCapture_ShareProvider.FileExportProgressive:
					return ss.Edit.EnableShareAction_FileExportProgressive;
				case VideoCapture_ShareProvider.AppleTV:
					return ss.Edit.EnableShareAction_AppleTV;
				case VideoCapture_ShareProvider.IPad:
					return ss.Edit.EnableShareAction_iPad;
				case VideoCapture_ShareProvider.SonyVegasPro:
					// SonyVegasPro and AdobePremiere have no stored flag and always report
					// enabled. Any provider not listed reports disabled.
					return true;
                case VideoCapture_ShareProvider.AdobePremiere:
                    return true;
				default:
					return false;
			}
		}

		public void SetEnableShareAction(VideoCapture_ShareProvider provider, Boolean enable)
		{
			Boolean currentEnable;

			switch (provider)
			{
				case VideoCapture_ShareProvider.YouTube:
					currentEnable = ss.Edit.EnableShareAction_YouTube;
					ss.Edit.EnableShareAction_YouTube = enable;
					break;
				case VideoCapture_ShareProvider.Facebook:
					currentEnable = ss.Edit.EnableShareAction_Facebook;
					ss.Edit.EnableShareAction_Facebook = enable;
					break;
				case VideoCapture_ShareProvider.Twitter:
					currentEnable = ss.Edit.EnableShareAction_Twitter;
					ss.Edit.EnableShareAction_Twitter = enable;
					break;
				case VideoCapture_ShareProvider.EMail:
					currentEnable = ss.Edit.EnableShareAction_Email;
					ss.Edit.EnableShareAction_Email = enable;
					break;
				case VideoCapture_ShareProvider.IPhone:
					currentEnable = ss.Edit.EnableShareAction_iPhone;
					ss.Edit.EnableShareAction_iPhone = enable;
					break;
				case VideoCapture_ShareProvider.MMaker:
					currentEnable = ss.Edit.EnableShareAction_MovieMaker;
					ss.Edit.EnableShareAction_MovieMaker = enable;
					break;
				case VideoCapture_ShareProvider.FileExport:
					currentEnable = ss.Edit.EnableShareAction_FileExport;
					ss.Edit.EnableShareAction_FileExport = enable;
					break;
				case VideoCapture_ShareProvider.FileExportProgressive:
					currentEnable = ss.Edit.EnableShareAction_FileExportProgressive;
					ss.Edit.EnableShareAction_FileExportProgressive = enable;
					break;
				case VideoCapture_ShareProvider.AppleTV:
					currentEnable = ss.Edit.EnableShareAction_AppleTV;
					ss.Edit.EnableShareAction_AppleTV = enable;
					break;
				case VideoCapture_ShareProvider.IPad:
					currentEnable = ss.Edit.EnableShareAction_iPad;
					ss.Edit.EnableShareAction_iPad = enable;
					break;
				// There is no stored flag for these providers, nor for unlisted ones, so this
				// returns without storing or flagging anything. This also keeps currentEnable
				// definitely assigned at the comparison below.
				case VideoCapture_ShareProvider.SonyVegasPro:
				case VideoCapture_ShareProvider.AdobePremiere:
                default:
					return;
			}
			// The old value is read before the write in each case, so the flag is raised only on a
			// real change. Setting the same value leaves the settings unsaved.
			if (currentEnable != enable) this.settingsChanged = true;
		}



		// How many videos are exported simultaneously ?
		public Int32 Edit_NumberOfSimultaneousExports
		{
			get { return ss.Edit.NumberOfSimultaneousExports; }
			// No range is enforced. Zero or negative counts are stored and flagged like any other
			// value.
			set { if (ss.Edit.NumberOfSimultaneousExports != value) { ss.Edit.NumberOfSimultaneousExports = value; settingsChanged = true; } }
		}
		
		public Boolean Edit_UsePerformanceThrottlingForAutomaticExports
		{
			get { return ss.Edit.usePerformanceThrottlingForAutomaticExports; }
			// The automatic, manual and not-transcoding throttling switches are independent.
			// Changing one never touches the others.
			set { if (value != ss.Edit.usePerformanceThrottlingForAutomaticExports) { ss.Edit.usePerformanceThrottlingForAutomaticExports = value; settingsChanged = true; } }
		}
		
		public Boolean Edit_UsePerformanceThrottlingForManualExports
		{
			get { return ss.Edit.usePerformanceThrottlingForManualExports; }
			set { if (value != ss.Edit.usePerformanceThrottlingForManualExports) { ss.Edit.usePerformanceThrottlingForManualExports = value; settingsChanged = true; } }
		}
		
		public Boolean Edit_UsePerformanceThrottlingIfNotTranscoding
		{
			get { return ss.Edit.usePerformanceThrottlingIfNotTranscoding; }
			set { if (value != ss.Edit.usePerformanceThrottlingIfNotTranscoding) { ss.Edit.usePerformanceThrottlingIfNotTranscoding = value; settingsChanged = true; } }
		}
		#endregion

		#region Debug Settings
		public TraceLevel Debug_TraceLevel
		{
			// The level is stored as a plain Int32. Any stored number casts back without a range
			// check, so values outside TraceLevel pass through as they are.
			get { return (TraceLevel)ss.Debug.traceLevel; }
			// The comparison is done on the Int32 form so that it matches the stored field
			// exactly.
			set { if ((Int32)value != ss.Debug.traceLevel) { ss.Debug.traceLevel = (Int32)value; settingsChanged = true; } }
		}

		public Boolean Debug_ShowStatistics
		{
			get { return ss.Debug.showStatistics; }
			set { if (value != ss.Debug.showStatistics) { ss.Debug.showStatistics = value; settingsChanged = true; } }
		}
		#endregion

		#region Device Settings
		public GameCapture_DeviceInput Device_GetDefaultInputDevice()
		{
			// This console is what Device_Input reports while st is missing. It is not written
			// into st.
			return GameCapture_DeviceInput.Xbox_Series_X;
		}
		
		public GameCapture_DeviceInput Device_Input
		{
			get
			{
				// Without st, every device getter returns a fixed default, and every setter drops
				// the value without flagging a change. Nothing can be saved until st exists.
				if (st != null)
				{ // for xml
					return st.deviceInput;
				}

				// default
				return Device_GetDefaultInputDevice();
			}
			set
			{
				// The same check guards every device setter: no st means the write is lost without
				// notice.
				if (st != null)
				{ // for xml
					if (value == st.deviceInput) return;
					st.deviceInput = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Without st this gives the enum's zero value, not a named invalid member like the other
		/// device properties.
		/// </summary>
		public ES_VIDEO_CODEC_TYPE Device_VideoEncoderType
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.videoEncoderType;
				}

				// default
				return default(ES_VIDEO_CODEC_TYPE);
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.videoEncoderType) return;
					st.videoEncoderType = value;
					settingsChanged = true;
				}
			}
		}

		public VideoCapture_VidEncProfile Device_VideoEncoderProfile
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.videoEncoderProfile;
				}

				// default
				return VideoCapture_VidEncProfile.Profile_Invalid;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.videoEncoderProfile) return;
					st.videoEncoderProfile = value;
					settingsChanged = true;
				}
			}
		}

		public Boolean Device_PreserveNativeFormat
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.preserveNativeFormat;
				}

				// default
				return false;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.preserveNativeFormat) return;
					st.preserveNativeFormat = value;
					settingsChanged = true;
				}
			}
		}

		public Boolean Device_EnableFullFrameRate
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.enableFullFrameRate;
				}

				// default
				return false;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.enableFullFrameRate) return;
					st.enableFullFrameRate = value;
					settingsChanged = true;
				}
			}
		}

		public Boolean Device_PreviewEnableFullFrameRate
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.previewEnableFullFrameRate;
				}

				// default
				return false;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.previewEnableFullFrameRate) return;
					st.previewEnableFullFrameRate = value;
					settingsChanged = true;
				}
			}
		}

		public VideoCapture_VideoInput Device_VideoInput
		{
			get
			{
				if (st != null)
				{ // for xml
					// The per-console value is picked by CurrentDeviceInput rather than by
					// Device_Input. The two must agree, or reads and writes hit another console's
					// slot. A console with no case here gets Invalid.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return st.videoInput_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return st.videoInput_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return st.videoInput_iPad;
						case GameCapture_DeviceInput.Other:
							return st.videoInput_Other;
						case GameCapture_DeviceInput.iPhone:
							return st.videoInput_iPhone;
						case GameCapture_DeviceInput.Wii:
							return st.videoInput_Wii;
						case GameCapture_DeviceInput.WiiU:
							return st.videoInput_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return st.videoInput_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return st.videoInput_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return st.videoInput_PC;
						case GameCapture_DeviceInput.Switch:
							return st.videoInput_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return st.videoInput_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return st.videoInput_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return st.videoInput_Xbox_Series_X;
					}
				}

				// default
				return VideoCapture_VideoInput.Invalid;
			}
			set
			{
				if (st != null)
				{ // for xml
					// A console with no case here stores nothing. The mirror below is still
					// updated and the change is still flagged.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							st.videoInput_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							st.videoInput_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							st.videoInput_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							st.videoInput_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							st.videoInput_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							st.videoInput_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							st.videoInput_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							st.videoInput_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							st.videoInput_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							st.videoInput_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							st.videoInput_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							st.videoInput_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							st.videoInput_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							st.videoInput_Xbox_Series_X = value;
							break;
					}
					// The sw copy and the change flag are set even when the value equals the
					// stored one. This setter has no early return, unlike the single-value
					// properties.
					sw = value;
					settingsChanged = true;
				}
			}
		}

		public VideoCapture_AudioInput Device_AudioInput
		{
			get
			{
				if (st != null)
				{ // for xml
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return st.audioInput_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return st.audioInput_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return st.audioInput_iPad;
						case GameCapture_DeviceInput.Other:
							return st.audioInput_Other;
						case GameCapture_DeviceInput.iPhone:
							return st.audioInput_iPhone;
						case GameCapture_DeviceInput.Wii:
							return st.audioInput_Wii;
						case GameCapture_DeviceInput.WiiU:
							return st.audioInput_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return st.audioInput_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return st.audioInput_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return st.audioInput_PC;
						case GameCapture_DeviceInput.Switch:
							return st.audioInput_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return st.audioInput_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return st.audioInput_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return st.audioInput_XBox_Series_X;
					}
				}

				// default
				return VideoCapture_AudioInput.Invalid;
			}
			set
			{
				if (st != null)
				{ // for xml
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							st.audioInput_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							st.audioInput_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							st.audioInput_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							st.audioInput_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							st.audioInput_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							st.audioInput_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							st.audioInput_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							st.audioInput_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							st.audioInput_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							st.audioInput_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							st.audioInput_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							st.audioInput_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							st.audioInput_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							st.audioInput_XBox_Series_X = value;
							break;
					}
					// The sx copy and the flag follow the same rule as the video input: they are
					// set on every write while st exists.
					sx = value;
					settingsChanged = true;
				}
			}
		}

		public String Device_AudioInputId
		{
			get
			{
				if (st != null)
				{ // for xml
					// This is keyed by CurrentDeviceInput like the other per-console inputs. Each
					// console keeps its own device id beside its own audio input, so the two
					// should be written together.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return st.audioInputId_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return st.audioInputId_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return st.audioInputId_iPad;
						case GameCapture_DeviceInput.Other:
							return st.audioInputId_Other;
						case GameCapture_DeviceInput.iPhone:
							return st.audioInputId_iPhone;
						case GameCapture_DeviceInput.Wii:
							return st.audioInputId_Wii;
						case GameCapture_DeviceInput.WiiU:
							return st.audioInputId_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return st.audioInputId_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return st.audioInputId_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return st.audioInputId_PC;
						case GameCapture_DeviceInput.Switch:
							return st.audioInputId_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return st.audioInputId_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return st.audioInputId_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return st.audioInputId_XBox_Series_X;
					}
				}
				// An empty string is returned both when st is missing and when the console has no
				// case. Callers cannot tell these apart from a stored empty id.
				return "";
			}
			set
			{
				if (st != null)
				{ // for xml
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							st.audioInputId_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							st.audioInputId_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							st.audioInputId_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							st.audioInputId_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							st.audioInputId_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							st.audioInputId_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							st.audioInputId_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							st.audioInputId_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							st.audioInputId_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							st.audioInputId_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							st.audioInputId_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							st.audioInputId_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							st.audioInputId_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							st.audioInputId_XBox_Series_X = value;
							break;
					}
					// The sy copy and the flag are set on every write while st exists, even if the
					// id is unchanged.
					sy = value;
					settingsChanged = true;
				}
			}
		}

		public VideoCapture_AspectRatio Device_VideoAspectRatio
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.videoAspectRatio;
				}

				// default
				return VideoCapture_AspectRatio.Invalid;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.videoAspectRatio) return;
					st.videoAspectRatio = value;
					// Unlike the per-console inputs, sv is only refreshed on a real change,
					// because of the early return above.
					sv = value;
					settingsChanged = true;
				}
			}
		}

		public Double Device_VideoBitrateFactor
		{
			get
			{
				// Without st the factor is 1. The setter compares doubles exactly, so a recomputed
				// value that differs only by rounding still counts as a change.
				if (st != null)
				{ // for xml
					return st.videoBitrateFactor;
				}

				// default
				return 1;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.videoBitrateFactor) return;
					st.videoBitrateFactor = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Cropping is stored only for the iPad and is not keyed by CurrentDeviceInput. It holds
		/// whichever console is active.
		/// </summary>
		public GameCapture_Cropping Device_VideoCropping_iPad
		{
			get
			{
				if (st != null)
				{ // for xml
					return st.videoCropping_iPad;
				}

				// default
				return GameCapture_Cropping.None;
			}
			set
			{
				if (st != null)
				{ // for xml
					if (value == st.videoCropping_iPad) return;
					st.videoCropping_iPad = value;
					settingsChanged = true;
				}
			}
		}
		#endregion
	}
}
