/*
 * Holds several groups of persisted application settings: hotkeys, usage statistics, preview,
 * capture folders, live-commentary audio, picture-settings profiles, remote control, tags, and
 * editor and export options. Each group is a class that XmlSerializer maps to its own root
 * element. XmlSerializer creates each object through its parameterless constructor and then
 * overwrites only the fields whose elements are present, so a missing element keeps the
 * initializer or constructor default. Fields marked XmlIgnore are neither written nor read, so
 * after loading they hold the value set at construction. Each class has a Validate method that
 * clamps numbers into fixed ranges, drops unusable entries or refills empty values, and three of
 * these have empty bodies.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;

namespace GameCapture
{
#region Hotkeys

/// <summary>
/// Hotkey bindings stored as integers under the Hotkeys root, each defaulting to 0.
/// </summary>
[XmlRoot("Hotkeys")]
public class AppSettings_Hotkeys : AppSettingsBase
{
	[XmlElement("ToggleRecording")]
	public int	                toggleRecording	        = 0;
	[XmlElement("TakeScreenshot")]
	public int		            takeScreenshot		    = 0;
	[XmlElement("QuickCapture")]
    public int                  quickCapture            = 0;
	[XmlElement("ToggleLiveCommentary")]
	public int		            toggleLiveCommentary	= 0;
	[XmlElement("ToggleStreaming")]
    public int                  toggleStreaming         = 0;


	public AppSettings_Hotkeys()
	{
	}

	/// <summary>
	/// Empty, so whatever integer the XML holds for a hotkey is kept unchanged.
	/// </summary>
	public void Validate()
	{
	}
}

#endregion Hotkeys

#region User Statistics

/// <summary>
/// The XML root is named UsageStatistics while the class says UserStatistics; a stored file must
/// match the root name.
/// </summary>
[XmlRoot("UsageStatistics")]
public class AppSettings_UserStatistics : AppSettingsBase
{
	[XmlElement("Activated")]
	public bool		activated	= true;
	[XmlElement("IsBeta")]
	public bool		isBeta      = false;

	public AppSettings_UserStatistics()
	{
	}

	/// <summary>
	/// Empty, so both flags are used as loaded, and a missing element keeps the initializer value
	/// (activated true, isBeta false).
	/// </summary>
	public void Validate()
	{
	}
}

#endregion User Statistics

#region Preview

[XmlRoot("Preview")]
public class AppSettings_Preview : AppSettingsBase
{
	/// <summary>
	/// Empty, so neither timeshift value nor any flag here is range-checked after loading.
	/// </summary>
	public void Validate()
	{
	}

	/// <summary>
	/// The two timeshift fields below are stored under element names that differ from their field
	/// names. The XML key is the element name, so if it is changed, values stored under the old
	/// name are not read and the initializer defaults of 750 and 2700 ms apply.
	/// </summary>
	[XmlElement("MuteSound")]
    public bool				muteSound							    = false;
	// 750 msec + offset between Game Capture and PS3 found during internal testing
	[XmlElement("TimeshiftOffsetFromLiveMsec_4")]
	public int				timeshiftOffsetFromLiveMsec			    = 750;
	// 900 msec + offset between Game Capture and PS3 found during internal testing
	[XmlElement("TimeshiftDetectionRangeAdditionalOffsetMsec_2")]
	public int				timeshiftDetectionRangeAddOffsetMsec	= 2700;
	[XmlElement("ForceYUY2")]
    public bool             forceYUY2                               = false;
    [XmlElement("UseHardwareAcceleration")]
    public bool             useHardwareAcceleration                 = false;
    /// <summary>
    /// XmlIgnore, so this is never saved or loaded and is false after every deserialization until
    /// code sets it at run time.
    /// </summary>
    [XmlIgnore]
    public bool             disablePreview                          = false;
	[XmlElement("BypassPreviewWhileStreaming")]
	public bool				bypassPreviewWhileStreaming				= true;

	public AppSettings_Preview()
	{
	}
}

#endregion Preview

#region Capture

/// <summary>
/// Capture storage folders and file-name templates; the constructor works out the default folders
/// that Validate falls back to.
/// </summary>
[XmlRoot("Capture")]
public class AppSettings_Capture : AppSettingsBase
{
	/// <summary>
	/// Not persisted; the constructor recomputes it on every creation, including each
	/// deserialization, and Validate uses it as the fallback library folder.
	/// </summary>
	[XmlIgnore]
	public string		directory_Default					= "";
	[XmlElement("Directory")]
	public string		libraryDirectory					= "";
	[XmlElement("SnapshotDirectory")]
	public string		snapshotDirectory					= "";
	[XmlElement("SnapshotFileName")]
    public string		snapshotFileName					= "";
	[XmlElement("VideoExportDirectory")]
	public string	    videoExportDirectory				= "";
	[XmlElement("VideoExportFileName")]
    public string	    videoExportFileName					= "";
    /// <summary>
    /// Not persisted; 204800 KB equals 200 MB (204800 / 1024).
    /// </summary>
    [XmlIgnore]
    public ulong        minFreeHardDiskSpaceKB                  = 204800;
    [XmlElement("MaxProfileWhileStreaming")]
    public VideoCapture_VidEncProfile maxProfileWhileStreaming  = VideoCapture_VidEncProfile.Profile_720;
    /// <summary>
    /// Stored as ulong, so it cannot be negative; Validate raises 0 to 1.
    /// </summary>
    [XmlElement("QuickCaptureSeconds")]
    public ulong        quickCaptureSeconds                     = 120;

	/// <summary>
	/// Picks directory_Default in three steps: the MyVideos folder if it exists, otherwise a folder
	/// derived from the Desktop path, otherwise string-table entry 48371 when the first two left it
	/// empty or threw.
	/// </summary>
	public AppSettings_Capture()
	{
		try
		{
			// GetFolderPath returns an empty string when the folder is not available, and that
			// empty string then fails the Directory.Exists check below.
			string	_my_videos	= System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyVideos);
            if (_my_videos != null	&&
                Directory.Exists(_my_videos))
			{
				// FullName gives the absolute, normalized form of the folder path.
				DirectoryInfo	di	= new DirectoryInfo(_my_videos);
				directory_Default	= di.FullName;
			}
			else	
			{
                // On some windows 7 systems System.Environment.SpecialFolder.MyVideos leads to no result.
                // In this case we use the desktop folder as the replacement
                _my_videos          = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                // If the Desktop path is also empty, the DirectoryInfo constructor throws and the
                // catch below leaves directory_Default empty.
                DirectoryInfo di	= new DirectoryInfo(_my_videos);
				// Replace swaps every occurrence of the Desktop folder's own name in the full path
				// for string-table entry 48330. For C:\Users\A\Desktop with name Desktop, only the
				// last segment matches, giving C:\Users\A\ followed by that entry. The folder is
				// not created here.
				directory_Default	= di.FullName.Replace(di.Name, StringTable.Get(48330));
			}

			// Only reached when nothing threw; on failure, libraryDirectory is set by the empty
			// check below instead.
			libraryDirectory = directory_Default;
		}
		catch{}
		// Covers both an exception in the block above and a lookup that produced an empty path.
		if(string.IsNullOrEmpty(directory_Default))
		{
			directory_Default = StringTable.Get(48371);
			libraryDirectory  = directory_Default;
		}

		// Copied after all fallbacks so the export folder starts out equal to whichever library
		// folder was chosen.
		videoExportDirectory	= libraryDirectory;
		// The snapshot folder defaults to the Desktop, independently of the library folder.
		snapshotDirectory		= System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
		snapshotFileName		= Loc.GetString(StringTable.Get(46995));
		videoExportFileName		= StringTable.Get(48357);
	}

	/// <summary>
	/// Cleans the three folder paths, creates any that are missing, and replaces a path whose
	/// creation throws. It then refills empty file names and enforces the minimum quick-capture
	/// length. Folders are created on disk as a side effect.
	/// </summary>
	public void Validate()
	{
		// Runs Common.RemoveInvalidChars_Path once on each of the three directory fields, by index
		// 0, 1 and 2, before any of them is checked on disk.
		int i = 0;
        for (; i < 3; ++i)
        {
            switch (i)
            {
            case 0:
				Common.RemoveInvalidChars_Path(ref libraryDirectory);
                break;
            case 1:
				Common.RemoveInvalidChars_Path(ref snapshotDirectory);
                break;
            case 2:
				Common.RemoveInvalidChars_Path(ref videoExportDirectory);
                break;
            }
        }

		try
		{
			// Directory.CreateDirectory throws on an empty or malformed path or on denied access.
			// Any such exception restores the constructor default, which is assigned without a
			// further existence check.
			if(!Directory.Exists(libraryDirectory))
				Directory.CreateDirectory(libraryDirectory);
		}
		catch
		{
			libraryDirectory	= directory_Default;
		}

		try
		{
			// Must stay after the library check, because its fallback is libraryDirectory, which
			// by then is either an existing folder or the default.
			if(!Directory.Exists(videoExportDirectory))
				Directory.CreateDirectory(videoExportDirectory);
		}
		catch
		{
			videoExportDirectory	= libraryDirectory;
		}

		try
		{
			// On failure, falls back to the current Desktop path, the same value the constructor
			// uses.
			if(!Directory.Exists(snapshotDirectory))
				Directory.CreateDirectory(snapshotDirectory);
		}
		catch
		{
			snapshotDirectory		= System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
		}

        // Empty or missing names are refilled with the same values the constructor sets.
        if (string.IsNullOrEmpty(snapshotFileName))
        {
            snapshotFileName = Loc.GetString(StringTable.Get(46995));
        }

		if(string.IsNullOrEmpty(videoExportFileName))
			videoExportFileName = StringTable.Get(48357);

        // Math.Max on ulong turns a stored 0 into 1 and leaves 120 as 120.
        quickCaptureSeconds = Math.Max(quickCaptureSeconds, 1);
    }
}

#endregion Capture

#region AudioDubbing

/// <summary>
/// Live-commentary audio settings; Validate clamps the gain, delay, attenuation and ducking values
/// into fixed ranges.
/// </summary>
[XmlRoot("AudioDubbing")]
public class AppSettings_AudioDubbing : AppSettingsBase
{
    [XmlElement("EnableLiveCommentary")]
    public bool                         enableLiveCommentary             = false;                    // default is off!
    [XmlElement("SelectedDeviceId")]
    public string                       selectedDeviceId                 = "";
	/// <summary>
	/// XmlElement on a List writes each entry as its own repeated InputGainDb element with no
	/// wrapper, and loading adds the entries to the empty list made by the initializer.
	/// </summary>
	[XmlElement("InputGainDb")]
    public List<AppSettings_InputGain>  inputGainDb                      = new List<AppSettings_InputGain>();
    [XmlElement("AudioDelayOffsetMsec")]
    public int                          audioDelayOffsetMsec             = 0;						// default shall be 0, before "aligning" this was 1500
    // 12dB is a value that works for default setting of headset micro for user
    [XmlElement("AttenuationDb_2")]
    public int                          attenuationDb                    = 12;						// default
    [XmlElement("EnableDucking")]
    public bool                         enableDucking                    = true;                     // default shall be on
    [XmlElement("ApplyMonoMix")]
    public bool                         applyMonoMix                     = false;                    // default audio mode for VAC is stereo
    [XmlElement("DuckingFadeInMsec")]
    public int                          duckingFadeInMsec                = 500;
    [XmlElement("DuckingFadeOutMsec")]
    public int                          duckingFadeOutMsec               = 400;
    [XmlElement("DuckingThresholdDb_3")]
    public int                          duckingThresholdDb               = -36;
	/// <summary>
	/// audioClientBuffersizeMs, srcMaxClump and srcMemoryTarget are not range-checked in Validate
	/// and are used as loaded.
	/// </summary>
	[XmlElement("AudioClientBuffersizeMs_v2")]
	public int							audioClientBuffersizeMs			 = 100;
    [XmlElement("SrcMaxClump")]
    public int                          srcMaxClump                      = 1000;
    [XmlElement("SrcMemoryTarget")]
    public int                          srcMemoryTarget                  = 512;
    [XmlElement("CaptureVirtualAudioDriver")]
    public bool                         captureVirtualAudioDriver        = false;

    public AppSettings_AudioDubbing()
	{
	}

	/// <summary>
	/// Clamps each value into its own range independently. A loaded attenuationDb of 80 becomes 50,
	/// a duckingThresholdDb of -60 becomes -50, and the default of -36 is left unchanged.
	/// </summary>
	public void Validate()
	{
        // Entries are changed in place, which compiles only because AppSettings_InputGain is a
        // reference type. Each gain is held between -30 and 30, and a null entry would throw at
        // the member access.
        foreach(AppSettings_InputGain inputGain in inputGainDb)
        {
            if(inputGain.inputGainDb< -30) inputGain.inputGainDb= -30;
            if(inputGain.inputGainDb > 30) inputGain.inputGainDb = 30;
        }
        // Delay offsets outside plus or minus 3000 ms are pulled to the nearest bound, so -4500
        // becomes -3000.
        if( audioDelayOffsetMsec < -3000 )  audioDelayOffsetMsec            = -3000;
        if( audioDelayOffsetMsec > 3000 )	audioDelayOffsetMsec            = 3000;
        if( attenuationDb < 0 )             attenuationDb                   = 0;
        if( attenuationDb > 50 )            attenuationDb                   = 50;
        // Both fade times share the range 0 to 2000 ms.
        if( duckingFadeInMsec < 0 )         duckingFadeInMsec               = 0;
        if( duckingFadeInMsec > 2000 )      duckingFadeInMsec               = 2000;
        if( duckingFadeOutMsec < 0 )        duckingFadeOutMsec              = 0;
        if( duckingFadeOutMsec > 2000 )     duckingFadeOutMsec              = 2000;
        // The threshold is held between -50 and 0 dB, so any positive value becomes 0.
        if (duckingThresholdDb < -50)       duckingThresholdDb              = -50;
        if (duckingThresholdDb > 0)         duckingThresholdDb              = 0;
    }
}

#endregion AudioDubbing

#region PictureSettingsProfiles

/// <summary>
/// Stored picture-settings profiles as strings; Validate keeps only those in link form that parse
/// into a usable profile.
/// </summary>
[XmlRoot("PSProfiles")]
public class AppSettings_PictureSettingsProfiles : AppSettingsBase
{
    /// <summary>
    /// Each array entry is written as its own repeated Profiles element; lastProfile has no
    /// attribute and is stored under its field name.
    /// </summary>
    [XmlElement("Profiles")]
    public string[]     profiles    = new string[0];
    public string       lastProfile = null;

    public AppSettings_PictureSettingsProfiles()
    {
    }

    /// <summary>
    /// A null or empty array is left as it is.
    /// </summary>
    public void Validate()
    {
        if (profiles != null)
        {
            if (profiles.Length != 0)
            {
                // Kept entries are collected in their original order, and duplicates are not
                // removed.
                List<string> profilesValidated = new List<string>();
                foreach (string profileName in profiles)
                {
                    // Only entries in the form the profile list is written in (selvevex://profile?...)
                    // are kept, compared case-insensitively. Every other entry is dropped from the
                    // list. A null entry in the array would throw at ToLower.
                    if (profileName.ToLower().StartsWith(PictureSettingsProfile.linkToken + PictureSettingsProfile.settingsToken))
                    {
                        // Each candidate is parsed with false as the second argument and kept only
                        // if IsUsefull returns true for it.
                        PictureSettingsProfile profile = new PictureSettingsProfile(profileName, false);
                        if (profile.IsUsefull())
                        {
                            profilesValidated.Add(profileName);
                        }
                    }
                }
                // Replaces the array even when nothing was kept, leaving an empty array rather
                // than null; lastProfile is not compared against the kept list.
                profiles = profilesValidated.ToArray();
            }
        }
    }
}

#endregion

#region RemoteControlSettings

/// <summary>
/// Remote-control server settings; Validate resets an out-of-range port and turns remote control
/// off when the PIN is unusable.
/// </summary>
[XmlRoot("RemoteControlSettings")]
public class AppSettings_RemoteControlSettings : AppSettingsBase
{
	[XmlElement("Enable")]
	public bool		enable		= false;
	[XmlElement("ForcePort")]
	public bool		forcePort	= false;
	[XmlElement("Port")]
	public int		port		= 64000;
	[XmlElement("PIN")]
	public string	pinCode		= "";
	/// <summary>
	/// Guid.NewGuid runs on every construction. A loaded ServerID overwrites it, while a file
	/// without that element yields a fresh random ID on each load until it is saved.
	/// </summary>
	[XmlElement("ServerID")]
	public Guid		serverID	= Guid.NewGuid();
	[XmlElement("VerboseLogging")]
	public bool		verboseLogging	= false;


	public AppSettings_RemoteControlSettings()
	{
	}

	/// <summary>
	/// Only the port and, when enabled, the PIN are checked; forcePort and verboseLogging are used
	/// as loaded.
	/// </summary>
	public void Validate()
	{
		// check port for valid range
		if(port < 1 || port > 65535)
		{
			// Port 0, negative values and anything above 65535 all reset to 64000, the same as the
			// initializer.
			port = 64000;
		}

		// check pin for valid characters and length
		if(enable == true)
		{
			// The PIN is checked only while remote control is enabled, so a disabled setting keeps
			// whatever PIN text was stored.
			bool isValidPin = true;

			// A valid PIN is 4 to 255 characters, all digits: 1234 passes, 123 fails on length,
			// and 12a4 fails at index 2.
			if(pinCode.Length < 4 || pinCode.Length > 255)
				isValidPin = false;
			else
			{
				for(int i=0;i<pinCode.Length;++i)
				{
					// Char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
					if(!Char.IsDigit(pinCode[i]))
					{
						isValidPin = false;
						break;
					}
				}
			}

			// Clearing the PIN and turning enable off together means that after Validate, enable
			// is not true with a rejected PIN.
			if(isValidPin == false)
			{
				pinCode	= ""; 
				enable	= false;
			}
		}
	}
}

#endregion RemoteControlSettings

#region Tags

/// <summary>
/// Default tag texts, filled from localized string-table entries.
/// </summary>
[XmlRoot("Tags")]
public class AppSettings_Tags : AppSettingsBase
{
    [XmlElement("Game")]
    public string       Game           = "";
    [XmlElement("Title")]
    public string       Title          = "";
    [XmlElement("Level")]
    public string       Level          = "";
    [XmlElement("Configuration")]
    public string       Configuration  = "";
    [XmlElement("Description")]
    public string       Description    = "";
    [XmlElement("Tags")]
    public string       Tags           = "";

	/// <summary>
	/// Game, Title, Description and Tags start with localized texts; Level and Configuration keep
	/// their empty initializers.
	/// </summary>
	public AppSettings_Tags()
	{
		Game		= Loc.GetString(StringTable.Get(46812));
		Title		= Loc.GetString(StringTable.Get(46846));
		Description	= Loc.GetString(StringTable.Get(46875));
		Tags		= Loc.GetString(StringTable.Get(46882));
	}

	/// <summary>
	/// Only Game and Title are refilled when empty; Description, Tags, Level and Configuration may
	/// stay empty after loading.
	/// </summary>
	public void Validate()
	{
		if(Game.Length <= 0)
			Game = Loc.GetString(StringTable.Get(46812));
		if(Title.Length <= 0)
			Title = Loc.GetString(StringTable.Get(46846));
	}

}

#endregion Tags

#region Edit

/// <summary>
/// Editor layout, library selection and export options.
/// </summary>
[XmlRoot("Edit")]
public class AppSettings_Edit : AppSettingsBase
{
	/// <summary>
	/// Clamps the scroll speed to 0.05 to 5.0, the editor height to the GameCaptureGlobals bounds,
	/// visible clips to 50 to 500, and simultaneous exports to at least 1. For example, a stored
	/// scroll factor of 10 becomes 5.0 and 0.01 becomes 0.05.
	/// </summary>
	public void Validate()
	{
		if(TimelineScrollSpeedFactor > 5.0)				TimelineScrollSpeedFactor = 5.0;
		else if(TimelineScrollSpeedFactor < 0.05)		TimelineScrollSpeedFactor = 0.05;

		// Make sure EditorHeight is valid
		if(EditorHeight < GameCaptureGlobals.EDITOR_MIN_HEIGHT)			EditorHeight = GameCaptureGlobals.EDITOR_MIN_HEIGHT;
		else if(EditorHeight > GameCaptureGlobals.EDITOR_MAX_HEIGHT)	EditorHeight = GameCaptureGlobals.EDITOR_MAX_HEIGHT;

		// A stored 20 becomes 50 and 900 becomes 500; the default of 250 is already in range.
		if(MaxVisibleClips < 50)	MaxVisibleClips = 50;
		else if(MaxVisibleClips > 500)	MaxVisibleClips = 500;

		// Only a lower bound applies here, so any large count is kept as loaded.
		if(NumberOfSimultaneousExports < 1)			NumberOfSimultaneousExports = 1;

    }

    [XmlElement("SelectedMenuPropertyId")]
    public string       SelectedMenuPropertyId                                      = "";
    [XmlElement("SelectedLibraryGroup")]
    public string       SelectedLibraryGroup                                        = "";
    [XmlElement("SelectedLibraryClip")]
    public string       SelectedLibraryClip                                         = "";
    /// <summary>
    /// Splitter positions default to GameCaptureGlobals constants and are not checked by Validate.
    /// </summary>
    [XmlElement("SplitterDistanceClips")]
    public int          SplitterDistanceClips                                       = GameCaptureGlobals.SPLITTER_CLIPS_DEFAULT_POS;
    [XmlElement("SplitterDistanceGroups")]
    public int          SplitterDistanceGroups                                      = GameCaptureGlobals.SPLITTER_GROUPS_DEFAULT_POS;
    [XmlElement("MaxVisibleClips")]
    public int          MaxVisibleClips                                             = 250;
    [XmlElement("TimelineScrollSpeedFactor")]
    public double       TimelineScrollSpeedFactor                                   = 0.3;
    [XmlElement("EditorHeight")]
    public int          EditorHeight                                                = GameCaptureGlobals.EDITOR_DEFAULT_HEIGHT;
    [XmlElement("MuteSound")]
    public bool         MuteSound                                                   = false;
    [XmlElement("ExportAfterRecording")]
    public bool         ExportAfterRecording                                        = true;
    [XmlElement("ExportOpenFileAutomatically")]
    public bool         ExportOpenFileAutomatically                                 = true;
    [XmlElement("Enable1080pExport")]
    public bool         Enable1080pExport                                           = false;
    [XmlElement("ForceFixedVideoFrameRate")]
    public bool         ForceFixedVideoFrameRate                                    = false;
	[XmlElement("EnableGopCacheForExport_2")]
	public bool			EnableGopCacheForExport								        = true;
	[XmlElement("Export_VideoFrameCompensation")]
	public bool			Export_VideoFrameCompensation						        = true;
	[XmlElement("Export_AudioFrameCompensation")]
	public bool			Export_AudioFrameCompensation						        = true;
    /// <summary>
    /// Stored under RecordSeparateAudioTracks, which differs from the field name; the element name
    /// is the key a stored file must match.
    /// </summary>
    [XmlElement("RecordSeparateAudioTracks")]
    public bool         SeparateAudioTracks                                         = true;
    // live commentary
    [XmlElement("LiveCommentaryExportMode_UseSeparateSettings")]
    public bool											LiveCommentaryExportMode_UseSeparateSettings   = false;
    /// <summary>
    /// Per-target export mode for the live-commentary track. All ten targets default to ON, as do
    /// the matching webcam and sound-capture groups below.
    /// </summary>
    [XmlElement("LiveCommentaryExportMode_YouTube")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_YouTube            = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_Facebook")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_Facebook           = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_Twitter")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_Twitter            = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_EMail")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_EMail              = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_IPhone")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_IPhone             = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_MovieMaker")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_MovieMaker         = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_FileExport")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_FileExport         = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_AppleTV")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_AppleTV            = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_iPad")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_iPad				= VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("LiveCommentaryExportMode_FileExportProgressive")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              LiveCommentaryExportMode_FileExportProgressive	= VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    // webcam
    [XmlElement("SeparateWebcamTrack")]
    public bool                                         SeparateWebcamTrack                         = false;
    /// <summary>
    /// Each of the three track groups has its own UseSeparateSettings flag, and all are false by
    /// default.
    /// </summary>
    [XmlElement("WebcamExportMode_UseSeparateSettings")]
    public bool											WebcamExportMode_UseSeparateSettings        = false;
    [XmlElement("WebcamExportMode_YouTube")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_YouTube                    = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_Facebook")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_Facebook                   = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_Twitter")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_Twitter                    = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_EMail")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_EMail                      = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_IPhone")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_IPhone                     = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_MovieMaker")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_MovieMaker                 = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_FileExport")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_FileExport                 = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_AppleTV")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_AppleTV                    = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_iPad")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_iPad                       = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("WebcamExportMode_FileExportProgressive")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              WebcamExportMode_FileExportProgressive      = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    // sound capture
    [XmlElement("SeparateSoundCaptureTrack")]
    public bool                                         SeparateSoundCaptureTrack                   = false;
    [XmlElement("SoundCaptureExportMode_UseSeparateSettings")]
    public bool											SoundCaptureExportMode_UseSeparateSettings  = false;
    [XmlElement("SoundCaptureExportMode_YouTube")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_YouTube              = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_Facebook")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_Facebook             = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_Twitter")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_Twitter              = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_EMail")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_EMail                = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_IPhone")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_IPhone               = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_MovieMaker")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_MovieMaker           = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_FileExport")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_FileExport           = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_AppleTV")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_AppleTV              = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_iPad")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_iPad                 = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;
    [XmlElement("SoundCaptureExportMode_FileExportProgressive")]
    public VIDEO_CAPTURE_TRACK_EXPORT_MODE              SoundCaptureExportMode_FileExportProgressive= VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON;

    /// <summary>
    /// One enable flag per share target, all true by default and not touched by Validate.
    /// </summary>
    [XmlElement("EnableShareAction_YouTube")]
    public bool                                         EnableShareAction_YouTube       = true;
    [XmlElement("EnableShareAction_Facebook")]
    public bool                                         EnableShareAction_Facebook      = true;
    [XmlElement("EnableShareAction_Twitter")]
    public bool                                         EnableShareAction_Twitter       = true;
    [XmlElement("EnableShareAction_Email")]
    public bool                                         EnableShareAction_Email         = true;
    [XmlElement("EnableShareAction_AppleTV")]
    public bool                                         EnableShareAction_AppleTV       = true;
    [XmlElement("EnableShareAction_iPad")]
    public bool                                         EnableShareAction_iPad          = true;
    [XmlElement("EnableShareAction_iPhone")]
    public bool                                         EnableShareAction_iPhone        = true;
    [XmlElement("EnableShareAction_MovieMaker")]
    public bool                                         EnableShareAction_MovieMaker    = true;
    [XmlElement("EnableShareAction_FileExport")]
    public bool                                         EnableShareAction_FileExport    = true;
    [XmlElement("EnableShareAction_FileExportProgressive")]
    public bool                                         EnableShareAction_FileExportProgressive = true;
	/// <summary>
	/// Validate raises values below 1 to 1.
	/// </summary>
	[XmlElement("NumberOfSimultaneousExports")]
	public int											NumberOfSimultaneousExports		= 3;
	/// <summary>
	/// The XML names say UseBalancedExports while the fields say usePerformanceThrottling; stored
	/// files are matched by the XML names.
	/// </summary>
	[XmlElement("UseBalancedExportsForAutomaticExports")]
	public bool											usePerformanceThrottlingForAutomaticExports	= true;
	[XmlElement("UseBalancedExportsForManualExports")]
	public bool											usePerformanceThrottlingForManualExports	= false;
	[XmlElement("UseBalancedExportsIfNotTranscoding")]
	public bool											usePerformanceThrottlingIfNotTranscoding		= false;

	public AppSettings_Edit()
	{
	}

}

#endregion Edit

}
