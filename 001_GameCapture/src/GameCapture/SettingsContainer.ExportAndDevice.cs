/*
 * Wraps the Edit, Debug and device parts of the stored settings in properties and methods that
 * read a value and, on write, raise the shared settingsChanged flag. Edit and Debug members work
 * directly on settings.Edit and settings.Debug, and most of their setters skip the flag when the
 * new value equals the stored one. Device members go through the device object instead: when it is
 * null, getters hand back fixed defaults and setters do nothing. The video input, audio input and
 * audio id members keep one stored value per console and pick the slot through CurrentDeviceInput,
 * so that property must already name the intended console before one of them is read or written.
 */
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
		/// Stores the sound capture export mode for one share provider. When separate settings are
		/// off, FileExport acts as a master: its mode is copied to FileExportProgressive and
		/// MovieMaker too. Example: separate settings off, FileExport holds A, and the call passes
		/// B; all three fields become B and the flag is set. A second call with B returns early and
		/// leaves the flag alone. With separate settings on, or with any other provider, only that
		/// provider's own field is written.
		/// </summary>
		public void Edit_SetSoundCaptureExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
		{
			// Both parts must hold to take the linked path. When separate settings are on, a
			// FileExport call falls to the switch and writes FileExport alone.
			if (!settings.Edit.SoundCaptureExportMode_UseSeparateSettings && shareProvider == VideoCapture_ShareProvider.FileExport)
			{
                // Only the FileExport field is compared. If FileExportProgressive or MovieMaker
                // hold a different mode, they keep it when the FileExport value is unchanged.
                if(mode == settings.Edit.SoundCaptureExportMode_FileExport) return; // Don't change anything, if FileExport isn't changed

                settings.Edit.SoundCaptureExportMode_FileExport = mode;
                settings.Edit.SoundCaptureExportMode_FileExportProgressive = mode;
                settings.Edit.SoundCaptureExportMode_MovieMaker = mode;
            }
            else switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    settings.Edit.SoundCaptureExportMode_YouTube = mode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    settings.Edit.SoundCaptureExportMode_Facebook = mode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    settings.Edit.SoundCaptureExportMode_Twitter = mode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    settings.Edit.SoundCaptureExportMode_EMail = mode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    settings.Edit.SoundCaptureExportMode_IPhone = mode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    settings.Edit.SoundCaptureExportMode_MovieMaker = mode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    settings.Edit.SoundCaptureExportMode_FileExport = mode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    settings.Edit.SoundCaptureExportMode_AppleTV = mode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    settings.Edit.SoundCaptureExportMode_iPad = mode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    settings.Edit.SoundCaptureExportMode_FileExportProgressive = mode;
                    break;
            }
            // Every path except the early return reaches this line. The switch path has no
            // equality check, so writing the same mode still marks the settings changed. A
            // provider with no case, such as SonyVegasPro, stores nothing but still sets the flag.
            settingsChanged = true; 
		}

		/// <summary>
		/// Compares before writing, so assigning the current value leaves settingsChanged
		/// untouched. The other boolean Edit and Debug properties below follow the same rule.
		/// </summary>
		public Boolean Edit_ExportAfterRecording
		{
			get { return settings.Edit.ExportAfterRecording; }
			set
			{
				if (value == settings.Edit.ExportAfterRecording) return;
				settings.Edit.ExportAfterRecording = value;
				settingsChanged = true;
			}
		}

		public Boolean Edit_ExportOpenFileAutomatically
		{
			get { return settings.Edit.ExportOpenFileAutomatically; }
			set
			{
				if (value == settings.Edit.ExportOpenFileAutomatically) return;
				settings.Edit.ExportOpenFileAutomatically = value;
				settingsChanged = true;
			}
		}

		/// <summary>
		/// Ten providers read a stored flag. SonyVegasPro and AdobePremiere report enabled with no
		/// stored setting behind them. Any other enum value reports disabled.
		/// </summary>
		public Boolean GetEnableShareAction(VideoCapture_ShareProvider provider)
		{
			switch (provider)
			{
				case VideoCapture_ShareProvider.YouTube:
					return settings.Edit.EnableShareAction_YouTube;
				case VideoCapture_ShareProvider.Facebook:
					return settings.Edit.EnableShareAction_Facebook;
				case VideoCapture_ShareProvider.Twitter:
					return settings.Edit.EnableShareAction_Twitter;
				case VideoCapture_ShareProvider.EMail:
					return settings.Edit.EnableShareAction_Email;
				case VideoCapture_ShareProvider.IPhone:
					return settings.Edit.EnableShareAction_iPhone;
				case VideoCapture_ShareProvider.MMaker:
					return settings.Edit.EnableShareAction_MovieMaker;
				case VideoCapture_ShareProvider.FileExport:
					return settings.Edit.EnableShareAction_FileExport;
				case VideoCapture_ShareProvider.FileExportProgressive:
					return settings.Edit.EnableShareAction_FileExportProgressive;
				case VideoCapture_ShareProvider.AppleTV:
					return settings.Edit.EnableShareAction_AppleTV;
				case VideoCapture_ShareProvider.IPad:
					return settings.Edit.EnableShareAction_iPad;
				// Hard-coded, so SetEnableShareAction cannot turn these two off; it returns for
				// them without writing.
				case VideoCapture_ShareProvider.SonyVegasPro:
					return true;
                case VideoCapture_ShareProvider.AdobePremiere:
                    return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Keeps the old value of the chosen field before overwriting it, so the flag is raised
		/// only when the stored value really changes. Example: YouTube stored true, enable true;
		/// the field is rewritten with true and the flag stays as it was.
		/// </summary>
		public void SetEnableShareAction(VideoCapture_ShareProvider provider, Boolean enable)
		{
			// Every case that breaks out of the switch assigns this. The cases that return never
			// reach the comparison, so no initial value is needed.
			Boolean currentEnable;

			switch (provider)
			{
				case VideoCapture_ShareProvider.YouTube:
					currentEnable = settings.Edit.EnableShareAction_YouTube;
					settings.Edit.EnableShareAction_YouTube = enable;
					break;
				case VideoCapture_ShareProvider.Facebook:
					currentEnable = settings.Edit.EnableShareAction_Facebook;
					settings.Edit.EnableShareAction_Facebook = enable;
					break;
				case VideoCapture_ShareProvider.Twitter:
					currentEnable = settings.Edit.EnableShareAction_Twitter;
					settings.Edit.EnableShareAction_Twitter = enable;
					break;
				case VideoCapture_ShareProvider.EMail:
					currentEnable = settings.Edit.EnableShareAction_Email;
					settings.Edit.EnableShareAction_Email = enable;
					break;
				case VideoCapture_ShareProvider.IPhone:
					currentEnable = settings.Edit.EnableShareAction_iPhone;
					settings.Edit.EnableShareAction_iPhone = enable;
					break;
				case VideoCapture_ShareProvider.MMaker:
					currentEnable = settings.Edit.EnableShareAction_MovieMaker;
					settings.Edit.EnableShareAction_MovieMaker = enable;
					break;
				case VideoCapture_ShareProvider.FileExport:
					currentEnable = settings.Edit.EnableShareAction_FileExport;
					settings.Edit.EnableShareAction_FileExport = enable;
					break;
				case VideoCapture_ShareProvider.FileExportProgressive:
					currentEnable = settings.Edit.EnableShareAction_FileExportProgressive;
					settings.Edit.EnableShareAction_FileExportProgressive = enable;
					break;
				case VideoCapture_ShareProvider.AppleTV:
					currentEnable = settings.Edit.EnableShareAction_AppleTV;
					settings.Edit.EnableShareAction_AppleTV = enable;
					break;
				case VideoCapture_ShareProvider.IPad:
					currentEnable = settings.Edit.EnableShareAction_iPad;
					settings.Edit.EnableShareAction_iPad = enable;
					break;
				case VideoCapture_ShareProvider.SonyVegasPro:
				case VideoCapture_ShareProvider.AdobePremiere:
                // SonyVegasPro, AdobePremiere and any unlisted provider leave the method here, so
                // neither a field nor the flag changes.
                default:
					return;
			}
			if (currentEnable != enable) this.settingsChanged = true;
		}



		// How many videos are exported simultaneously ?
		public Int32 Edit_NumberOfSimultaneousExports
		{
			get { return settings.Edit.NumberOfSimultaneousExports; }
			// The value is stored as given, with no range check, so zero or a negative count is
			// kept unchanged.
			set { if (settings.Edit.NumberOfSimultaneousExports != value) { settings.Edit.NumberOfSimultaneousExports = value; settingsChanged = true; } }
		}
		
		/// <summary>
		/// Read and written straight from settings.Edit. Like its two siblings below, it raises the
		/// flag only when the value differs.
		/// </summary>
		public Boolean Edit_UsePerformanceThrottlingForAutomaticExports
		{
			get { return settings.Edit.usePerformanceThrottlingForAutomaticExports; }
			set { if (value != settings.Edit.usePerformanceThrottlingForAutomaticExports) { settings.Edit.usePerformanceThrottlingForAutomaticExports = value; settingsChanged = true; } }
		}
		
		public Boolean Edit_UsePerformanceThrottlingForManualExports
		{
			get { return settings.Edit.usePerformanceThrottlingForManualExports; }
			set { if (value != settings.Edit.usePerformanceThrottlingForManualExports) { settings.Edit.usePerformanceThrottlingForManualExports = value; settingsChanged = true; } }
		}
		
		public Boolean Edit_UsePerformanceThrottlingIfNotTranscoding
		{
			get { return settings.Edit.usePerformanceThrottlingIfNotTranscoding; }
			set { if (value != settings.Edit.usePerformanceThrottlingIfNotTranscoding) { settings.Edit.usePerformanceThrottlingIfNotTranscoding = value; settingsChanged = true; } }
		}
		#endregion

		#region Debug Settings
		public TraceLevel Debug_TraceLevel
		{
			// The level is kept as an Int32 and cast both ways. The cast does not validate, so a
			// stored number outside the TraceLevel members comes back as an unnamed TraceLevel
			// value rather than failing.
			get { return (TraceLevel)settings.Debug.traceLevel; }
			// The comparison is made on the integer, so writing the level already stored, for
			// example Verbose over a stored 4, does not set the flag.
			set { if ((Int32)value != settings.Debug.traceLevel) { settings.Debug.traceLevel = (Int32)value; settingsChanged = true; } }
		}

		/// <summary>
		/// The same compare-then-write pattern as the Edit flags.
		/// </summary>
		public Boolean Debug_ShowStatistics
		{
			get { return settings.Debug.showStatistics; }
			set { if (value != settings.Debug.showStatistics) { settings.Debug.showStatistics = value; settingsChanged = true; } }
		}
		#endregion

		#region Device Settings
		/// <summary>
		/// Returns the same fixed console on every call, with no lookup.
		/// </summary>
		public GameCapture_DeviceInput Device_GetDefaultInputDevice()
		{
			// This console is what Device_Input reports while device is missing. It is not written
			// into device.
			return GameCapture_DeviceInput.Xbox_Series_X;
		}
		
		/// <summary>
		/// Reads and writes device.deviceInput directly. The per-console input properties below
		/// pick their slot through CurrentDeviceInput, not through this property.
		/// </summary>
		public GameCapture_DeviceInput Device_Input
		{
			get
			{
				// Without device, every device getter returns a fixed default, and every setter drops
				// the value without flagging a change. Nothing can be saved until device exists.
				if (device != null)
				{ // for xml
					return device.deviceInput;
				}

				// default
				return Device_GetDefaultInputDevice();
			}
			set
			{
				// The same check guards every device setter: no device means the write is lost without
				// notice.
				if (device != null)
				{ // for xml
					if (value == device.deviceInput) return;
					device.deviceInput = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Without device this gives the enum's zero value, not a named invalid member like the other
		/// device properties.
		/// </summary>
		public ES_VIDEO_CODEC_TYPE Device_VideoEncoderType
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.videoEncoderType;
				}

				// default
				return default(ES_VIDEO_CODEC_TYPE);
			}
			// The setter compares before writing, so only a real change of codec sets the flag.
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.videoEncoderType) return;
					device.videoEncoderType = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Without device, Profile_Invalid is returned. A caller can test for that to tell a
		/// missing device apart from a stored profile.
		/// </summary>
		public VideoCapture_VidEncProfile Device_VideoEncoderProfile
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.videoEncoderProfile;
				}

				// default
				return VideoCapture_VidEncProfile.Profile_Invalid;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.videoEncoderProfile) return;
					device.videoEncoderProfile = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Without device this reports false, the same as a stored false. The two full-frame-rate
		/// properties below share that default.
		/// </summary>
		public Boolean Device_PreserveNativeFormat
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.preserveNativeFormat;
				}

				// default
				return false;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.preserveNativeFormat) return;
					device.preserveNativeFormat = value;
					settingsChanged = true;
				}
			}
		}

		public Boolean Device_EnableFullFrameRate
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.enableFullFrameRate;
				}

				// default
				return false;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.enableFullFrameRate) return;
					device.enableFullFrameRate = value;
					settingsChanged = true;
				}
			}
		}

		public Boolean Device_PreviewEnableFullFrameRate
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.previewEnableFullFrameRate;
				}

				// default
				return false;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.previewEnableFullFrameRate) return;
					device.previewEnableFullFrameRate = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Each console has its own stored video input. The slot is chosen by CurrentDeviceInput,
		/// so the same property returns different values as that changes. Example: with
		/// CurrentDeviceInput set to PC, a read returns device.videoInput_PC and a write stores
		/// into it.
		/// </summary>
		public VideoCapture_VideoInput Device_VideoInput
		{
			get
			{
				if (device != null)
				{ // for xml
					// A console value with no case falls out of the switch. It then gets Invalid,
					// as if there were no device.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return device.videoInput_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return device.videoInput_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return device.videoInput_iPad;
						case GameCapture_DeviceInput.Other:
							return device.videoInput_Other;
						case GameCapture_DeviceInput.iPhone:
							return device.videoInput_iPhone;
						case GameCapture_DeviceInput.Wii:
							return device.videoInput_Wii;
						case GameCapture_DeviceInput.WiiU:
							return device.videoInput_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return device.videoInput_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return device.videoInput_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return device.videoInput_PC;
						case GameCapture_DeviceInput.Switch:
							return device.videoInput_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return device.videoInput_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return device.videoInput_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return device.videoInput_Xbox_Series_X;
					}
				}

				// default
				return VideoCapture_VideoInput.Invalid;
			}
			set
			{
				if (device != null)
				{ // for xml
					// A console value with no case writes no slot. The lines after the switch
					// still run for it.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							device.videoInput_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							device.videoInput_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							device.videoInput_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							device.videoInput_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							device.videoInput_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							device.videoInput_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							device.videoInput_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							device.videoInput_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							device.videoInput_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							device.videoInput_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							device.videoInput_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							device.videoInput_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							device.videoInput_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							device.videoInput_Xbox_Series_X = value;
							break;
					}
					// The deviceVideoInput copy and the change flag are set even when the value equals the
					// stored one. This setter has no early return, unlike the single-value
					// properties.
					deviceVideoInput = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Laid out like Device_VideoInput. A separate field per console keeps the audio choice
		/// apart from the video choice for that console.
		/// </summary>
		public VideoCapture_AudioInput Device_AudioInput
		{
			get
			{
				if (device != null)
				{ // for xml
					// As with video, a console with no case here yields Invalid even when device
					// exists.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return device.audioInput_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return device.audioInput_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return device.audioInput_iPad;
						case GameCapture_DeviceInput.Other:
							return device.audioInput_Other;
						case GameCapture_DeviceInput.iPhone:
							return device.audioInput_iPhone;
						case GameCapture_DeviceInput.Wii:
							return device.audioInput_Wii;
						case GameCapture_DeviceInput.WiiU:
							return device.audioInput_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return device.audioInput_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return device.audioInput_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return device.audioInput_PC;
						case GameCapture_DeviceInput.Switch:
							return device.audioInput_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return device.audioInput_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return device.audioInput_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return device.audioInput_XBox_Series_X;
					}
				}

				// default
				return VideoCapture_AudioInput.Invalid;
			}
			set
			{
				if (device != null)
				{ // for xml
					// Which slot receives the value depends on CurrentDeviceInput at the moment of
					// the write. Changing the console between a read and a write moves the value
					// to a different slot.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							device.audioInput_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							device.audioInput_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							device.audioInput_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							device.audioInput_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							device.audioInput_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							device.audioInput_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							device.audioInput_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							device.audioInput_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							device.audioInput_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							device.audioInput_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							device.audioInput_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							device.audioInput_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							device.audioInput_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							device.audioInput_XBox_Series_X = value;
							break;
					}
					// The deviceAudioInput copy and the flag follow the same rule as the video input: they are
					// set on every write while device exists.
					deviceAudioInput = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// A string id stored per console in the same way as the audio input. A null written here
		/// is stored as is, and a later read for that console returns null, not the empty string.
		/// </summary>
		public String Device_AudioInputId
		{
			get
			{
				if (device != null)
				{ // for xml
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							return device.audioInputId_XBox_360;
						case GameCapture_DeviceInput.Playstation_3:
							return device.audioInputId_Playstation_3;
						case GameCapture_DeviceInput.iPad:
							return device.audioInputId_iPad;
						case GameCapture_DeviceInput.Other:
							return device.audioInputId_Other;
						case GameCapture_DeviceInput.iPhone:
							return device.audioInputId_iPhone;
						case GameCapture_DeviceInput.Wii:
							return device.audioInputId_Wii;
						case GameCapture_DeviceInput.WiiU:
							return device.audioInputId_WiiU;
						case GameCapture_DeviceInput.XBox_One:
							return device.audioInputId_XBox_One;
						case GameCapture_DeviceInput.Playstation_4:
							return device.audioInputId_Playstation_4;
						case GameCapture_DeviceInput.PC:
							return device.audioInputId_PC;
						case GameCapture_DeviceInput.Switch:
							return device.audioInputId_Switch;
						case GameCapture_DeviceInput.Playstation_5:
							return device.audioInputId_Playstation_5;
						case GameCapture_DeviceInput.Xbox_Series_S:
							return device.audioInputId_XBox_Series_S;
						case GameCapture_DeviceInput.Xbox_Series_X:
							return device.audioInputId_XBox_Series_X;
					}
				}
				// An empty string is returned both when device is missing and when the console has no
				// case. Callers cannot tell these apart from a stored empty id.
				return "";
			}
			set
			{
				if (device != null)
				{ // for xml
					// No null or empty check is made, so any string, null included, goes into the
					// current console's slot.
					switch (CurrentDeviceInput)
					{
						case GameCapture_DeviceInput.XBox_360:
							device.audioInputId_XBox_360 = value;
							break;
						case GameCapture_DeviceInput.Playstation_3:
							device.audioInputId_Playstation_3 = value;
							break;
						case GameCapture_DeviceInput.iPad:
							device.audioInputId_iPad = value;
							break;
						case GameCapture_DeviceInput.Other:
							device.audioInputId_Other = value;
							break;
						case GameCapture_DeviceInput.iPhone:
							device.audioInputId_iPhone = value;
							break;
						case GameCapture_DeviceInput.Wii:
							device.audioInputId_Wii = value;
							break;
						case GameCapture_DeviceInput.WiiU:
							device.audioInputId_WiiU = value;
							break;
						case GameCapture_DeviceInput.XBox_One:
							device.audioInputId_XBox_One = value;
							break;
						case GameCapture_DeviceInput.Playstation_4:
							device.audioInputId_Playstation_4 = value;
							break;
						case GameCapture_DeviceInput.PC:
							device.audioInputId_PC = value;
							break;
						case GameCapture_DeviceInput.Switch:
							device.audioInputId_Switch = value;
							break;
						case GameCapture_DeviceInput.Playstation_5:
							device.audioInputId_Playstation_5 = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_S:
							device.audioInputId_XBox_Series_S = value;
							break;
						case GameCapture_DeviceInput.Xbox_Series_X:
							device.audioInputId_XBox_Series_X = value;
							break;
					}
					// The deviceAudioInputId copy and the flag are set on every write while device exists, even if the
					// id is unchanged.
					deviceAudioInputId = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// Without device this reports Invalid. The setter also copies the value into
		/// deviceResolution.
		/// </summary>
		public VideoCapture_AspectRatio Device_VideoAspectRatio
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.videoAspectRatio;
				}

				// default
				return VideoCapture_AspectRatio.Invalid;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.videoAspectRatio) return;
					device.videoAspectRatio = value;
					// Unlike the per-console inputs, deviceResolution is only refreshed on a real change,
					// because of the early return above.
					deviceResolution = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// A multiplier stored on device.
		/// </summary>
		public Double Device_VideoBitrateFactor
		{
			get
			{
				// Without device the factor is 1. The setter compares doubles exactly, so a recomputed
				// value that differs only by rounding still counts as a change.
				if (device != null)
				{ // for xml
					return device.videoBitrateFactor;
				}

				// default
				return 1;
			}
			set
			{
				if (device != null)
				{ // for xml
					if (value == device.videoBitrateFactor) return;
					// No range check is made, so zero or a negative factor is stored as given.
					device.videoBitrateFactor = value;
					settingsChanged = true;
				}
			}
		}

		/// <summary>
		/// A single stored value used for every console. It does not switch on CurrentDeviceInput.
		/// Without device it reports None.
		/// </summary>
		public GameCapture_Cropping Device_VideoCropping_iPad
		{
			get
			{
				if (device != null)
				{ // for xml
					return device.videoCropping_iPad;
				}

				// default
				return GameCapture_Cropping.None;
			}
			set
			{
				if (device != null)
				{ // for xml
					// As in the other single-value setters, an unchanged value returns before the
					// flag is set.
					if (value == device.videoCropping_iPad) return;
					device.videoCropping_iPad = value;
					settingsChanged = true;
				}
			}
		}
		#endregion
	}
}
