/*
 * Fetches a JSON catalogue of overlay scenes from a server and keeps it in memory, sorted, along
 * with a sorted list of its categories. The catalogue is also merged into the known-scenes list
 * stored in Game.Settings, so the UI can count scenes not yet seen in the popover or the dialog.
 * Initialize downloads and merges once. The Notify methods mark every known scene as seen, and the
 * GetNumNewScenes methods count the unseen ones. Thumbnails and scene zip archives are fetched per
 * scene, either directly or on a BackgroundWorker that passes the result to a callback. Network
 * access runs through DownloadScenesList and DownloadFile, which check connectivity first and turn
 * failures into empty results or false rather than exceptions.
 */
namespace GameCapture
{
    using Obvoto.BaseClasses;
    using Obvoto.VideoCapture;
    using GameCapture.Properties;
    using Microsoft.WindowsAPICodePack.Net;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Text;
    using System.Windows.Forms;

    public class OverlaySceneImport : IDisposable
    {
        /// <summary>
        /// Replaced by Initialize with the server list sorted by category, then title; Dispose
        /// clears it.
        /// </summary>
        private List<OverlayScene> mScenes = new List<OverlayScene>();
        /// <summary>
        /// Distinct non-empty categories of mScenes. Dispose does not clear it, and the Contains
        /// check keeps a repeated Initialize from adding duplicates.
        /// </summary>
        private List<string> mCategories = new List<string>();

        /// <summary>
        /// Set only at the end of a run of Initialize that found Settings present; Dispose resets
        /// it so Initialize can run again.
        /// </summary>
        private bool mInitialized = false;

        public List<OverlayScene> Scenes
        {
            get { return mScenes; }
        }

        public List<string> Categories
        {
            get { return mCategories; }
        }

        public OverlaySceneImport()
        {
        }


        /// <summary>
        /// Runs once per instance. It does nothing and stays uninitialized while Settings is null,
        /// so a later call can try again. A failed download yields an empty list, and then every
        /// known scene stays in settings.
        /// </summary>
        public void Initialize()
        {
            if (!mInitialized)
            {
                if (Game.Settings == null)
                    return;

                mScenes = DownloadScenesList();

                var settings_scenes = new List<AppSettings_OverlayImportScene>();

                // When settings already hold a list, that same list object is edited in place
                // below and then stored back at the end.
                if (Game.Settings.OverlayImport_KnownScenes != null)
                    settings_scenes = Game.Settings.OverlayImport_KnownScenes;

                // add scenes from the server to the known settings scenes
                if (mScenes != null && mScenes.Count > 0)
                {
                    // The sort uses culture-sensitive comparison on category, then title. For
                    // example, ("Gaming","B") comes before ("Gaming","C"), which comes before
                    // ("Talk","A"), and a null category sorts first.
                    mScenes.Sort((OverlayScene scene1, OverlayScene scene2) => {
                        int i = string.Compare(scene1.Category, scene2.Category);
                        if (i == 0)
                            i = string.Compare(scene1.Title, scene2.Title);
                        return i;
                    });

                    foreach (var server_scene in mScenes)
                    {
                        bool not_found = true;

                        foreach (var setting_scene in settings_scenes)
                        {
                            // Scenes are matched by title only, and the first settings entry with
                            // that title is the one updated.
                            if (server_scene.Title == setting_scene.title)
                            {
                                // A scene past its new-window is marked seen in both places. A
                                // scene still new only resets its flags when the server date is
                                // later than the stored date, so republishing a title with a newer
                                // date makes it count as new again. An unchanged new scene keeps
                                // the flags the user already produced.
                                if (!server_scene.IsNew)
                                {
                                    setting_scene.shownInPopover = true;
                                    setting_scene.shownInDialog = true;
                                }
                                else
                                {
                                    if (server_scene.Date > setting_scene.date)
                                    {
                                        setting_scene.date = server_scene.Date;
                                        setting_scene.shownInPopover = false;
                                        setting_scene.shownInDialog = false;
                                    }
                                }
                                not_found = false;
                                break;
                            }
                        }

                        if (not_found)
                        {
                            var setting_scene = new AppSettings_OverlayImportScene(server_scene.Title, server_scene.Date);

                            // A first-seen scene that is already old enters as seen, so only
                            // scenes inside the new-window add to the counts.
                            if (!server_scene.IsNew)
                            {
                                setting_scene.shownInPopover = true;
                                setting_scene.shownInDialog = true;
                            }

                            settings_scenes.Add(setting_scene);
                        }
                    }

                    // remove scenes that aren't on the server
                    var scenes_to_remove = new List<AppSettings_OverlayImportScene>();
                    foreach (var setting_scene in settings_scenes)
                    {
                        bool found = false;
                        foreach (var server_scene in mScenes)
                        {
                            if (server_scene.Title == setting_scene.title)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                            scenes_to_remove.Add(setting_scene);
                    }
                    foreach (var scene_to_remove in scenes_to_remove)
                    {
                        settings_scenes.Remove(scene_to_remove);
                    }

                    // fill the list of categories
                    foreach (var scene in mScenes)
                    {
                        // Null or empty categories are left out of the category list.
                        if (!string.IsNullOrEmpty(scene.Category))
                        {
                            if (!mCategories.Contains(scene.Category))
                                mCategories.Add(scene.Category);
                        }
                    }

                    mCategories.Sort((string category1, string category2) => {
                        return category1.CompareTo(category2);
                    });
                }

                // Stored even when the download failed; if settings had no list, this stores an
                // empty one.
                Game.Settings.OverlayImport_KnownScenes = settings_scenes;
                mInitialized = true;
            }
        }


        /// <summary>
        /// Only the scene list and the initialized flag are reset; the categories and the stored
        /// known-scenes list stay as they are.
        /// </summary>
        public void Dispose()
        {
            var scenes = mScenes;
            mScenes.Clear();
            mInitialized = false;
        }


        /// <summary>
        /// Returns null for a null scene, an empty thumbnail URL, a failed download or a file that
        /// cannot be loaded as an image.
        /// </summary>
        public Image GetThumbnail(OverlayScene scene, bool useCache = true)
        {
            if (scene == null)
                return null;

            if (string.IsNullOrEmpty(scene.Thumbnail))
                return null;

            Image image = null;

            string local_filename = "";
            bool download = true;

            // With the cache, the file lives in the cache folder's scenes subfolder under the last
            // segment of the thumbnail URL. It is reused if its last write time is younger than
            // CACHE_IMAGES_DURATION; otherwise it is downloaded again.
            if (useCache)
            {
                // check if the file already exists locally and is not too old
                local_filename = Game.Settings.GetCacheFolder(true);
                local_filename = Path.Combine(local_filename, GameCaptureGlobals.SCENES_FOLDERNAME);
                local_filename = Path.Combine(local_filename, Path.GetFileName(scene.Thumbnail));
                if (File.Exists(local_filename))
                {
                    TimeSpan diff = DateTime.Now - File.GetLastWriteTime(local_filename);
                    if (diff < GameCaptureGlobals.CACHE_IMAGES_DURATION)
                        download = false;
                }
            }
            else
            {
                // Without the cache, the image is downloaded into the temp folder and the file is
                // deleted again after loading.
                local_filename = Path.Combine(Path.GetTempPath(), Path.GetFileName(scene.Thumbnail));
            }

            var success = true;

            if (download)
            {
                // DownloadFile deletes any existing file at the path before downloading, so an
                // expired cached copy is replaced rather than reused.
                Common.SafeCreateDirectory(Path.GetDirectoryName(local_filename));
                success = DownloadFile(scene.Thumbnail, local_filename);
            }

            if (success)
            {
                try
                {
                    // A load error leaves image null while success stays true, so the method
                    // returns null.
                    image = Image.FromFile(local_filename);
                }
                catch
                {
                }
            }

            if (!useCache)
            {
                Common.SafeDeleteFile(local_filename);
            }

            return success ? image : null;
        }


        /// <summary>
        /// With no callback nothing is done. The callback runs on the worker's thread-pool thread,
        /// not the caller's, and any exception it throws is swallowed.
        /// </summary>
        public void GetThumbnailAsync(OverlayScene scene, ImageDelegate callback, bool useCache = true)
        {
            if (callback == null)
                return;

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler((object sender, System.ComponentModel.DoWorkEventArgs e) =>
            {
                Image image = GetThumbnail(scene, useCache);
                try
                {
                    callback(image);
                }
                catch
                {
                }
            });
            worker.RunWorkerAsync();
        }


        public bool GetScene(OverlayScene scene, bool withWebcam, string destinationFolder)
        {
            if (scene == null)
                return false;

            // The requested variant is used, falling back to the other one if it is empty. For
            // example, withWebcam true with an empty FileForWebcam downloads File instead.
            string url = scene.File;
            if (withWebcam)
                url = scene.FileForWebcam;

            if (string.IsNullOrEmpty(url))
                url = !withWebcam ? scene.FileForWebcam : scene.File;

            if (string.IsNullOrEmpty(url))
                return false;

            // The archive is saved in the temp folder under the last segment of its URL and
            // deleted at the end in every case.
            string local_filename = Path.Combine(Path.GetTempPath(), Path.GetFileName(url));
            bool success = DownloadFile(url, local_filename);
            if (success)
            {
                try
                {
                    // The old destination folder is removed first, so it ends up holding only the
                    // archive's contents, and ExtractToDirectory does not throw on files that
                    // already exist there.
                    Common.SafeDeleteDirectory(destinationFolder);
                    ZipFile.ExtractToDirectory(local_filename, destinationFolder, Encoding.UTF8);
                }
                catch (Exception)
                {
                    success = false;
                }
            }

            // Success needs both the download and an existing folder. A failed extract can still
            // leave a partial folder, but reports false.
            success = success && Directory.Exists(destinationFolder);
            Common.SafeDeleteFile(local_filename);
            return success;
        }


        /// <summary>
        /// The callback receives GetScene's result on a worker thread; exceptions from the callback
        /// are swallowed.
        /// </summary>
        public void GetSceneAsync(OverlayScene scene, bool withWebcam, string destinationFolder, Obvoto.BaseClasses.BoolDelegate callback)
        {
            if (callback == null)
                return;

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler((object sender, System.ComponentModel.DoWorkEventArgs e) =>
            {
                var success = GetScene(scene, withWebcam, destinationFolder);
                try
                {
                    callback(success);
                }
                catch
                {
                }
            });
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Marks every known scene as shown in the popover, after which GetNumNewScenes_Popover
        /// returns 0 until a later Initialize resets flags. The list is written back through the
        /// settings property.
        /// </summary>
        public void NotifyPopoverOpened()
        {
            if (Game.Settings == null)
                return;

            if (Game.Settings.OverlayImport_KnownScenes == null)
                return;

            var scenes = Game.Settings.OverlayImport_KnownScenes;

            foreach (var scene in scenes)
            {
                scene.shownInPopover = true;
            }

            Game.Settings.OverlayImport_KnownScenes = scenes;
        }


        /// <summary>
        /// Same as NotifyPopoverOpened, but for the dialog flag and GetNumNewScenes_Dialog.
        /// </summary>
        public void NotifyDialogOpened()
        {
            if (Game.Settings == null)
                return;

            if (Game.Settings.OverlayImport_KnownScenes == null)
                return;

            var scenes = Game.Settings.OverlayImport_KnownScenes;

            foreach (var scene in scenes)
            {
                scene.shownInDialog = true;
            }
            Game.Settings.OverlayImport_KnownScenes = scenes;
        }


        /// <summary>
        /// Counts known scenes not yet shown in the popover; 0 when settings or the list are
        /// missing. Before Initialize runs, it counts from the stored list.
        /// </summary>
        public int GetNumNewScenes_Popover()
        {
            if (Game.Settings == null)
                return 0;

            if (Game.Settings.OverlayImport_KnownScenes == null)
                return 0;

            var scenes = Game.Settings.OverlayImport_KnownScenes;

            int result = 0;
            foreach (var scene in scenes)
            {
                if (!scene.shownInPopover)
                    result++;
            }

            return result;
        }


        /// <summary>
        /// Same count as GetNumNewScenes_Popover, using the dialog flag.
        /// </summary>
        public int GetNumNewScenes_Dialog()
        {
            if (Game.Settings == null)
                return 0;

            if (Game.Settings.OverlayImport_KnownScenes == null)
                return 0;

            var scenes = Game.Settings.OverlayImport_KnownScenes;

            int result = 0;
            foreach (var scene in scenes)
            {
                if (!scene.shownInDialog)
                    result++;
            }

            return result;
        }


        private List<OverlayScene> DownloadScenesList()
        {
            var scenes = new List<OverlayScene>();

            // This starts as true, so if the connectivity query throws, the download is attempted
            // anyway.
            bool conn_avail = true;

            try
            {
                conn_avail = NetworkListManager.IsConnected && 
                    NetworkListManager.IsConnectedToInternet;
            }
            catch
            {
            }

            if (!conn_avail)
                return scenes;

            string json = null;

            try
            {
                var webclient = new WebClientTimeOut();
                // The request timeout is set to 10 * 1000.
                webclient.TimeOut = 10 * 1000;
                var url = GameCaptureGlobals.OVERLAY_SCENE_IMPORT_URL;
                // Debug mode: same as debug '.json'
                if (Game.UseStagingServer)
                    url = url.Replace(GameCaptureGlobals.AUTOUPDATE_SERVER, GameCaptureGlobals.AUTOUPDATE_STAGING_SERVER);
                json = webclient.DownloadString(url);
                webclient.Dispose();
                webclient = null;
            }
            catch
            {
            }

            // An empty or failed download gives an empty list, never null.
            if (string.IsNullOrEmpty(json))
                return scenes;

            try
            {
                OverlayScenes g = JsonConvert.DeserializeObject<OverlayScenes>(json);
                if (g != null)
                {
                    if (g.Scenes != null && g.Scenes.Length > 0)
                    {
                        foreach (var gg in g.Scenes)
                        {
                            // don't read out scenes that have unsupported requirements
                            if (!string.IsNullOrEmpty(gg.Requirements) && !SceneRequirementsSupported(gg.Requirements))
                                continue;

                            var is_new = false;
                            // A scene is new when its age in days plus one is at most
                            // ShowAsNewDurationDays. With 7, a scene 5.5 days old gives 6.5 <= 7
                            // and is new, while one 6.5 days old gives 7.5 and is not. With 0, no
                            // scene dated in the past counts as new.
                            var diff = DateTime.UtcNow - gg.Date;
                            if (diff.TotalDays + 1 <= g.ShowAsNewDurationDays)
                                is_new = true;
                            gg.IsNew = is_new;
                            scenes.Add(gg);
                        }
                    }
                }
            }
            catch
            {
            }

            return scenes;
        }


        /// <summary>
        /// Success is judged only by whether the local file exists after the attempt. Any earlier
        /// file is deleted first, so a stale copy cannot count, and download exceptions are
        /// swallowed.
        /// </summary>
        private bool DownloadFile(string fileUrl, string localFileName)
        {
            bool conn_avail = true;

            try
            {
                conn_avail = NetworkListManager.IsConnected && 
                    NetworkListManager.IsConnectedToInternet;
            }
            catch
            {
            }

            if (!conn_avail)
                return false;

            Common.SafeDeleteFile(localFileName);

            try
            {
                var webclient = new WebClientTimeOut();
                webclient.TimeOut = 10 * 1000;
                webclient.DownloadFile(fileUrl, localFileName);
                webclient.Dispose();
                webclient = null;
            }
            catch
            {
            }

            return File.Exists(localFileName);
        }


        /// <summary>
        /// Used while parsing the catalogue to drop scenes whose requirement string the overlay
        /// manager cannot fully satisfy.
        /// </summary>
        public bool SceneRequirementsSupported(string requirements)
        {
             return COverlayManager.SupportsAllRequiredFeatures(requirements);
        }
    }
}
