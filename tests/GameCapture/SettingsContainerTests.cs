using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using GameCapture;
using Microsoft.Win32;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests
{
    /// <summary>
    /// The settings live under the user's application-data folder; each test points it (and the
    /// home folder the library and registry use) at a fresh temporary folder.
    /// </summary>
    [Collection("application data folder")]
    public class SettingsContainerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "gc-settings-" + Guid.NewGuid().ToString("N"));
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string home = Environment.GetEnvironmentVariable("HOME");
        private readonly string settingsFile;

        public SettingsContainerTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Environment.SetEnvironmentVariable("HOME", root);
            settingsFile = Path.Combine(root, GameCaptureGlobals.COMPANY_NAME_SHORT, GameCaptureGlobals.PRODUCT_NAME_SHORT, GameCaptureGlobals.SETTINGS_FILENAME);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Environment.SetEnvironmentVariable("HOME", home);
            try { Directory.Delete(root, true); } catch { }
        }

        private static SettingsContainer Load()
        {
            SettingsContainer settings = new SettingsContainer();
            Assert.True(settings.Initialize());
            return settings;
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            SettingsContainer settings = Load();
            settings.Application_EnableToolTips = false;
            settings.Tags_Title = "Speed run";
            Assert.True(settings.SaveSettings());
            Assert.False(File.Exists(Path.ChangeExtension(settingsFile, GameCaptureGlobals.EXTENSION_BAK)));

            SettingsContainer reloaded = Load();
            Assert.False(reloaded.Application_EnableToolTips);
            Assert.Equal("Speed run", reloaded.Tags_Title);
        }

        [Fact]
        public void FailedSaveRestoresTheBackup()
        {
            SettingsContainer settings = Load();
            settings.Tags_Title = "Kept";
            Assert.True(settings.SaveSettings());
            string saved = File.ReadAllText(settingsFile);

            // A control character cannot be written to XML: the save fails after the backup was made.
            settings.Tags_Title = "Broken\u0001";
            Assert.False(settings.SaveSettings());
            Assert.Equal(saved, File.ReadAllText(settingsFile));
            Assert.False(File.Exists(Path.ChangeExtension(settingsFile, GameCaptureGlobals.EXTENSION_BAK)));
        }

        [Fact]
        public void CorruptSettingsFileGivesDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
            File.WriteAllText(settingsFile, "<Settings><Application><EnableToolTips>false");

            SettingsContainer settings = Load();
            Assert.True(settings.Application_EnableToolTips);
            Assert.True(settings.SaveSettings());
            Assert.Contains("<Settings", File.ReadAllText(settingsFile));
        }

        // The control bar records into a new folder and keeps it for the library only if it holds
        // the recording's TS file; the library finds the file through Clip_GetFilePath_TS.
        [Fact]
        public void NewRecordingIsFoundAsTheRecordingOfItsFolder()
        {
            typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
            SettingsContainer settings = Load();
            settings.Capture_LibraryDirectory = root;
            string recording = settings.GetRecordingFilePath(true);
            File.WriteAllText(recording, "");

            Assert.Equal(GameCaptureGlobals.EXTENSION_TS, Path.GetExtension(recording));
            Assert.True(settings.Clip_IsRecording(recording));
            Assert.Equal(recording, settings.Clip_GetFilePath_TS(Path.GetDirectoryName(recording)));
        }

        // The device dialog stores its picture profiles as the list's links; they load back at the next start.
        [Fact]
        public void StoredPictureProfileLoadsBack()
        {
            PictureSettingsProfiles profiles = new PictureSettingsProfiles();
            Assert.True(profiles.AddPictureSettingsProfile(new PictureSettingsProfile("Night", 10, 20, 30, 40, 0, 150)));
            SettingsContainer settings = Load();
            settings.PSProfiles = profiles.ToStrings(false);
            Assert.True(settings.SaveSettings());

            PictureSettingsProfile loaded = new PictureSettingsProfiles(Load().PSProfiles).GetPictureSettingsProfile("Night");
            Assert.True(profiles.ContainsEqualProfile(loaded));
        }

        // The main window names a snapshot through this template, then adds the folder, the dot and
        // extension and "_n" for a taken name (that part of the main window cannot load under Mono).
        [Fact]
        public void SnapshotNameFillsTheTemplateAndDropsCharactersAFileNameCannotHold()
        {
            SettingsContainer settings = Load();
            settings.Capture_SnapshotFileName = "{game} {title} {datetime} {date} {time}";

            string name = settings.FormatScreenshotFileName("Halo", "Boss/fight", new DateTime(2026, 12, 13, 18, 5, 9));

            Assert.Equal("Halo Bossfight 2026-12-13_18-05-09 2026-12-13 18-05-09", name);
        }

        // An export names its file in the clip's folder; in a deep folder the name is shortened so
        // that the whole path stays within MAX_PATH.
        [Fact]
        public void ExportInADeepFolderIsShortenedToFitThePathLimit()
        {
            string folder = Path.Combine(root, new string('f', 240 - root.Length - 1));
            var tracks = new List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> { new VIDEO_CAPTURE_TRACK_EXPORT_ITEM { audioTracks = Api.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_ALL } };

            string path = Load().Clip_GetFilePath_MP4(folder, tracks, true);

            Assert.Equal(folder, Path.GetDirectoryName(path));
            Assert.Equal(GameCaptureGlobals.EXTENSION_MP4, Path.GetExtension(path));
            Assert.True(path.Length <= 260, path.Length.ToString());
        }

        // The capture sidebar selects a device as Main registered it; its settings are checked against
        // what the device offers and must still save.
        [Fact]
        public void SelectedDeviceSettingsSave()
        {
            typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
            SettingsContainer settings = Load();
            ushort vendorId, productId;
            StringBuilder deviceId = new StringBuilder(256);
            Game.VideoCaptureApi.Device_GetId(0, out vendorId, out productId, deviceId, deviceId.Capacity);

            Assert.True(settings.SelectDevice(0, Game.VideoCaptureApi.Device_GetType(0), vendorId, productId, deviceId.ToString(), 0, 0));
            Assert.True(settings.SaveSettings());
        }

        // The update check refreshes the overlay scene list; offline (no list downloaded) the scenes
        // already known and their seen state stay in the settings.
        [Fact]
        public void OfflineSceneRefreshKeepsTheKnownScenes()
        {
            Assert.True(Game.Settings.Initialize());
            AppSettings_OverlayImportScene known = new AppSettings_OverlayImportScene("Neon", DateTime.UtcNow);
            known.shownInDialog = true;
            Game.Settings.OverlayImport_KnownScenes = new List<AppSettings_OverlayImportScene> { known };

            new OverlaySceneImport().Initialize();

            Assert.Single(Game.Settings.OverlayImport_KnownScenes);
            Assert.True(Game.Settings.OverlayImport_KnownScenes[0].shownInDialog);
        }

        // The engine marks each hardware decoder's start and its end in the registry; an H.265
        // (Windows 10) decoder that started and ended is no crash, so the decoder mode stays.
        [Fact]
        public void FinishedH265DecoderStartKeepsTheDecoderMode()
        {
            string path = @"Software\" + GameCaptureGlobals.COMPANY_NAME_SHORT + @"\" + GameCaptureGlobals.PRODUCT_NAME_SHORT + @"\DecoderFlags\" + SwigVideoCaptureApi.ES_VIDEO_CODEC_USAGE_PREVIEW;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                key.SetValue("flags", (1 << 12) | (1 << 13), RegistryValueKind.DWord);
            try
            {
                SettingsContainer settings = Load();
                Assert.False(settings.Application_VideoDecoderWasResetToSoftware);
                Assert.Equal(ES_VIDEO_DECODER_MODE.AUTOMATIC, settings.StreamingVideoDecoderMode);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
            }
        }
    }
}
