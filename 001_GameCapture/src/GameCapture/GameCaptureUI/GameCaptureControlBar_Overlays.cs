/*
 * Keeps the control bar's webcam list, browser overlay sources and overlay windows in step with
 * capture responses, and opens the dialogs that add browser, image, video, custom-template and
 * text overlays or import a scene. The webcam handlers reconcile webcamPresenters against reported
 * devices and copy started or changed formats into presenters and overlay sources. Browser start
 * responses attach native handles to entries in browserOverlaySourceInfos, which StopBrowserWithID
 * later stops and removes. Most dialogs are bracketed by PreserveDialogState and
 * blockOverlaySwitching, and the "Saved" variants replay settings history entries by index.
 * UpdateOverlayWindows pushes window state into the current overlay set and COverlayManager, and
 * the handlers queue it with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Automation;
using System.Windows.Forms;
using System.Windows.Interop;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GameCapture.Controls;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, IDrawableControl
    {
        /// <summary>
        /// Reconciles webcamPresenters with deviceList by Id: presenters whose Id is absent are
        /// dropped, devices with no presenter get one built from DeviceName and Id, and the list is
        /// re-sorted by Name. When the count first rises from zero or falls, and the current
        /// overlay set holds a webcam, overlay windows are refreshed and every presenter gets a
        /// format request.
        /// </summary>
        private void Api_WebcamGetDevices(List<VIDEO_CAPTURE_WEBCAM> deviceList)
        {
            // Count before reconciling, compared below to tell a first fill or a shrink from other
            // updates.
            int last_update_count = webcamPresenters.Count;
            // The body runs once; every path ends in break, which serves as an early exit from the
            // steps below.
            while (true)
            {
                // Remove devices not available anymore
                List<OverlayPresenter> to_remove_list = new List<OverlayPresenter>();
                foreach (var inc in webcamPresenters)
                {
                    bool found = false;
                    foreach (VIDEO_CAPTURE_WEBCAM dev in deviceList)
                    {
                        if (inc.Id == dev.Id)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found) to_remove_list.Add(inc);
                }
                // Removal is a second pass so webcamPresenters is not changed while the loop above
                // enumerates it.
                foreach (OverlayPresenter device in to_remove_list)
                {
                    webcamPresenters.Remove(device);
                }

                // Add newly added devices
                foreach (VIDEO_CAPTURE_WEBCAM dev in deviceList)
                {
                    bool found = false;
                    foreach (var inc in webcamPresenters)
                    {
                        if (inc.Id == dev.Id)
                        {
                            found = true;
                            break;
                        }
                    }
                    // Matching is by Id only, so a device that keeps its Id keeps its existing
                    // presenter and name.
                    if (!found)
                    {
                        webcamPresenters.Add(new OverlayPresenter(dev.DeviceName, dev.Id));
                    }
                }

                // Sort by device name
                webcamPresenters.Sort(
                    delegate (OverlayPresenter device1, OverlayPresenter device2)
                    {
                        // string.CompareTo compares using the current culture, so the order can
                        // differ between locales.
                        return device1.Name.CompareTo(device2.Name);
                    });

                // Exits early unless the list was filled from empty or shrank. For example 0 to 2
                // presenters: (false || false) fails, so it goes on; 3 to 2: 2 >= 3 fails, so it
                // goes on; 2 to 3 or 0 to 0: the condition holds and nothing more happens.
                if ((last_update_count != 0 || webcamPresenters.Count == 0) && webcamPresenters.Count >= last_update_count)
                {
                    break;
                }

                // When invoked, activates the presenter's webcam and marks the window for a scene
                // reload if ActivateWebcam reports back a non-empty id.
                Action<GameCapture.Controls.WPF.OverlayWindow, OverlayPresenter> start_overlay_callback = (
                    delegate (GameCapture.Controls.WPF.OverlayWindow overlayWindow, OverlayPresenter presenter)
                    {
                        ActivateWebcam(presenter.Id, delegate (string id)
                        {
                            // Successfully returning this webcam assignment may require reloading the scene
                            overlayWindow.needsSceneReloadingIfWebcamStarts = !string.IsNullOrEmpty(id);
                        });
                    });

                // BeginInvoke queues the refresh onto the thread that owns the control's handle
                // and returns at once.
                if (currentOverlaySet != null && currentOverlaySet.ContainsWebcam())
                {
                    this.BeginInvoke(new MethodInvoker(
                        delegate
                        {
                            UpdateOverlayWindows();

                            foreach (OverlayPresenter presenter in webcamPresenters)
                            {
                                // Every presenter gets a format request, not only ones added in
                                // this update.
                                Game.VideoCaptureApi.Webcam_GetFormat(presenter.Id);
                            }
                        }));
                    break;
                }

                break;
            }
        }

        /// <summary>
        /// On success, marks the presenter whose Id matches response.uniqueId as started with the
        /// reported format and queues an overlay refresh. On failure, re-enables overlay editing if
        /// the main form is in overlay edit mode.
        /// </summary>
        private void Api_WebcamStarted(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response)
        {
            if (response.success)
            {
                // At most the matching presenters end up started: each other non-null presenter
                // has IsStarted reset to false.
                foreach (OverlayPresenter presenter in webcamPresenters)
                {
                    // An exception for one presenter is swallowed so the remaining presenters are
                    // still updated.
                    try
                    {
                        if (presenter != null)
                        {
                            if (presenter.Id == response.uniqueId)
                            {
                                presenter.Format = response.format;
                                presenter.IsStarted = true;
                                // The refresh is queued once per matching presenter, after Format
                                // and IsStarted are set.
                                this.BeginInvoke(new MethodInvoker(
                                    delegate
                                    {
                                        UpdateOverlayWindows();
                                    }));
                            }
                            else presenter.IsStarted = false;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // The edit mode check and EnableOverlayEditing run on the control's thread through
                // BeginInvoke.
                this.BeginInvoke(new MethodInvoker(
                    delegate
                    {
                        if (Game.UiManager.MainForm != null && Game.UiManager.MainForm.HasState(StateCapture.OverlayEditMode))
                        {
                            EnableOverlayEditing(true);
                        }
                    }));
            }
        }

        private void Api_WebcamStopped(bool success)
        {
        }

        private void Api_WebcamDeviceAdded()
        {
            // Re-requests the whole device list, passing Webcam_EnableSoftwareDevices from
            // settings.
            Game.VideoCaptureApi.Webcam_GetDevices(Game.Settings.Webcam_EnableSoftwareDevices);
        }

        private void Api_WebcamDeviceRemoved(bool currentWebcam)
        {
            // The list is re-requested first; the scene reload follows only when the removed
            // device was the current webcam.
            Game.VideoCaptureApi.Webcam_GetDevices(Game.Settings.Webcam_EnableSoftwareDevices);

            if (currentWebcam)
            {
                ReloadScene();
            }
        }

        private void Api_WebcamFormatChanged(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response)
        {
            // Failed responses leave presenters and overlays untouched.
            if (!response.success) return;

            foreach (OverlayPresenter presenter in webcamPresenters)
            {
                if (presenter.Id.Equals(response.uniqueId))
                {
                    presenter.Format = response.format;

                    // Every overlay set in the timeline is visited, not only the current one, so
                    // each set using this webcam gets the new frame rate.
                    COverlaySetVector overlaysSets = overlayTimeline.GetOverlaySets();
                    foreach (COverlaySet os in overlaysSets)
                    {
                        COverlay _overlay = new COverlay();
                        // Asks the set for its overlay id for this webcam; _overlay is used only
                        // when GetOverlayByID reports success.
                        uint id = os.GetOverlayIDForWebcam(presenter.Id);

                        Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Webcam_GetFormat - Setting overlay webcam size");

                        if (os.GetOverlayByID(id, _overlay))
                        {
                            COverlaySourceWindows source = _overlay.GetOverlaySourceForUI();
                            // Only frameRate is copied from the new format into the source;
                            // UpdateSource writes the changed source back to the overlay.
                            source.mFPS = presenter.Format.frameRate;
                            _overlay.UpdateSource(source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds a started browser to its source entry by uniqueId, stores the native handle,
        /// refreshes it with the edit mode flag and reloads the scene for windows flagged to need
        /// it. A started browser that no overlay window refers to is stopped again.
        /// </summary>
        private void Api_BrowserOverlayStarted(VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response)
        {
            if (!response.success || string.IsNullOrEmpty(response.uniqueId)) return;

            bool match = false;
            foreach (var browserSourceInfo in browserOverlaySourceInfos)
            {
                if (browserSourceInfo.sourceID == response.uniqueId)
                {
                    // This stored handle is what StopBrowserWithID checks against IntPtr.Zero
                    // before stopping the browser.
                    browserSourceInfo.handle = response.overlay;

                    // Refreshes the started browser with overlayEditModeActive right after its handle is stored.
                    Game.VideoCaptureApi.BrowserOverlay_Refresh(browserSourceInfo.handle, overlayEditModeActive);

                    // Only windows tied to a browser source are checked, and each window sharing
                    // this source id is handled.
                    foreach (var overlayWindow in overlayWindows.Where(window => !string.IsNullOrEmpty(window.overlaySourceInfoID)))
                    {
                        if (overlayWindow.overlaySourceInfoID == browserSourceInfo.sourceID)
                        {
                            match = true;
                            // Successfully returning this browser source info may require reloading the scene
                            if (overlayWindow.needsSceneReloadingIfBrowserStarts) ReloadScene();
                            // The flag is cleared after the possible reload so a later start of
                            // the same source does not reload again.
                            overlayWindow.needsSceneReloadingIfBrowserStarts = false;
                        }
                    }
                    // The first source entry with this id ends the search.
                    break;
                }
            }
            // match stays false both when no source entry has the id and when one has it but no
            // window refers to it; in either case the browser is stopped through response.overlay.
            if (!match)
            {
                Game.VideoCaptureApi.BrowserOverlay_Stop(response.overlay);
            }
        }

        /// <summary>
        /// Windows without a browser source id end at the empty check in StopBrowserWithID.
        /// </summary>
        private void StopBrowserForOverlayWindow(GameCapture.Controls.WPF.OverlayWindow ow)
        {
            StopBrowserWithID(ow.overlaySourceInfoID);
        }

        private void StopBrowserWithID(string browserID)
        {
            // Null or empty ids match no entry, so the call does nothing.
            if (string.IsNullOrEmpty(browserID))
            {
                return;
            }

            foreach (var source in browserOverlaySourceInfos)
            {
                if (source.sourceID == browserID)
                {
                    // A zero handle means no start response stored one yet, so there is no browser
                    // to stop; the entry is still removed.
                    if (source.handle != IntPtr.Zero) Game.VideoCaptureApi.BrowserOverlay_Stop(source.handle);
                    source.customPresenter = null;
                    browserOverlaySourceInfos.Remove(source);
                    // The break right after Remove ends the loop before enumeration resumes over
                    // the changed collection.
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the add browser dialog and, on OK, creates a browser overlay for the entered
        /// address, with an explicit size only when the dialog asked to resize the source.
        /// </summary>
        private void AddBrowserOverlayToScene()
        {
            GameCaptureFormAddBrowser form = new GameCaptureFormAddBrowser();
            string initialAddress = "";
            // The body runs once; break is used as an exit both on cancel and after the overlay is
            // created.
            while (true)
            {
                bool resizeSource = false;
                double width = 0, height = 0;

                // PreserveDialogState and blockOverlaySwitching are set before the modal dialog
                // and reset after it in reverse order.
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, form.Handle);
                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = true;
                // Address, resize choice, width and height come back through the ref parameters.
                DialogResult result = form.ShowDialog(Game.UiManager.ControlBar.MainForm, ref initialAddress, ref resizeSource, ref width, ref height);
                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = false;
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);

                if (result != DialogResult.OK)
                {
                    break;
                }

                var browserOverlayParameters = new BrowserOverlayParameters(initialAddress);
                if (resizeSource)
                {
                    // Width and height are passed as given by the dialog.
                    NewBrowserOverlay(browserOverlayParameters, new EGCSize(width, height), true);
                }
                else
                {
                    NewBrowserOverlay(browserOverlayParameters);
                }
                break;
            }
        }

        private void AddSavedBrowserOverlayToScene(int index)
        {
            Game.UiManager.ControlBar.MainForm.Focus();
            // The bounds check skips indexes past the end, for example index 3 with 3 saved URLs.
            if (Game.Settings.BrowserOverlays_AutoCompleteUrls.Length > index)
            {
                var browserOverlayParameters = new BrowserOverlayParameters(Game.Settings.BrowserOverlays_AutoCompleteUrls[index]);
                NewBrowserOverlay(browserOverlayParameters);
            }
        }

        /// <summary>
        /// Lets the user pick image files, creates an image overlay for each and moves each chosen
        /// path to the front of the image history. Nothing happens where the common file dialog is
        /// not supported.
        /// </summary>
        private void AddImageToScene()
        {
            if (CommonFileDialog.IsPlatformSupported)
            {
                CommonOpenFileDialog openFileDialog = null;
                string filePath;
                CommonFileDialogResult dialogResult;

                openFileDialog = new CommonOpenFileDialog();

                // Here the main form's own handle is passed to PreserveDialogState, since the
                // dialog window is created by ShowDialog.
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, Game.UiManager.ControlBar.MainForm.Handle);

                filePath = Game.Settings.OverlayImages_LastDirectory;
                // Make sure directory still exists
                if (!Directory.Exists(filePath))
                    filePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

                openFileDialog.InitialDirectory = filePath;
                // The image filter is built from imageFileExtensions by
                // GetExtensionsFromStringList; "All Files" stays available.
                openFileDialog.Filters.Add(new CommonFileDialogFilter("Image Files", GetExtensionsFromStringList(imageFileExtensions)));
                openFileDialog.Filters.Add(new CommonFileDialogFilter("All Files", "*.*"));
                openFileDialog.Multiselect = false;
                openFileDialog.RestoreDirectory = true;
                // The later assignment wins, so several files can be chosen and each is handled in
                // the loop below.
                openFileDialog.Multiselect = true;

                dialogResult = openFileDialog.ShowDialog(Game.UiManager.ControlBar.MainForm.Handle);
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);

                if (dialogResult == CommonFileDialogResult.Ok)
                {
                    foreach (string f in openFileDialog.FileNames)
                    {
                        // A failure on one file is swallowed and the loop goes on with the next
                        // file.
                        try
                        {
                            // The directory is saved before the overlay is created, so it is kept
                            // even if NewImageOverlay throws.
                            Game.Settings.OverlayImages_LastDirectory = Path.GetDirectoryName(f);
                            NewImageOverlay(f, null);

                            List<string> overlayImagesAutoCompletePaths = new List<string>();
                            if (Game.Settings.OverlayImages_AutoCompletePaths != null)
                                overlayImagesAutoCompletePaths.AddRange(Game.Settings.OverlayImages_AutoCompletePaths);
                            if (overlayImagesAutoCompletePaths.Contains(f))
                                overlayImagesAutoCompletePaths.Remove(f);
                            // Puts the path first without duplicates: history [b, a] with a chosen
                            // becomes [a, b]; with c chosen it becomes [c, b, a].
                            overlayImagesAutoCompletePaths.Insert(0, f);
                            Game.Settings.OverlayImages_AutoCompletePaths = overlayImagesAutoCompletePaths.ToArray();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // The dialog is disposed whether or not the user confirmed.
                if (openFileDialog != null) { openFileDialog.Dispose(); openFileDialog = null; }
            }
        }

        private void AddSavedImageToScene(int index)
        {
            Game.UiManager.ControlBar.MainForm.Focus();
            // Indexes past the end of the image history are ignored; a failing overlay creation is
            // swallowed.
            if (Game.Settings.OverlayImages_AutoCompletePaths.Length > index)
            {
                try
                {
                    NewImageOverlay(Game.Settings.OverlayImages_AutoCompletePaths[index], null);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Shows the video overlay dialog and, on OK, adds a video overlay for the returned url and
        /// loop choice.
        /// </summary>
        private void AddVideoOverlayToScene()
        {
            GameCaptureFormAddVideoOverlay form = new GameCaptureFormAddVideoOverlay();

            Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, form.Handle);

            Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = true;
            {
                string url = "";
                bool loop = true;

                // url and loop are out parameters, so their initial values are always replaced by
                // the dialog.
                DialogResult result = form.ShowDialog(Game.UiManager.ControlBar.MainForm, out url, out loop);
                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = false;

                Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);

                if (result == DialogResult.OK)
                {
                    AddVideoOverlayToScene(url, loop);
                }
            }
        }

        /// <summary>
        /// Mounts a custom template to the scene.
        /// </summary>
        /// <param name="data">The custom template descriptor to mount the overlay with</param>
        private void AddCustomOverlayToScene(Object data)
        {
            GameCaptureFormAddCustomOverlay form = new GameCaptureFormAddCustomOverlay();

            Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, form.Handle);
            Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = true;
            {
                string initialURL = "";
                string lastCustomData = "";
                string fileCustomData = "";

                // Defaults kept when the modernized JSON file is missing or cannot be read.
                int width = 1280;
                int height = 720;

                // A non-template data argument makes templateDescriptor null, and the next line then throws.
                var templateDescriptor = data as CustomOverlayTemplateDescriptor;
                form.setCustomOverlayName(templateDescriptor.GetTemplateName());

                // Search for custom data
                lastCustomData = Game.GetOverlaysFolder();
                // Builds overlays folder, web folder, custom folder, then the template file name
                // with ".html" swapped for ".json", for example "clock.html" becoming
                // "clock.json".
                lastCustomData = Path.Combine(lastCustomData, GameCaptureGlobals.OVERLAY_TEMPLATES_WEB_FOLDER);
                lastCustomData = Path.Combine(lastCustomData, GameCaptureGlobals.OVERLAY_TEMPLATES_CUSTOM_FOLDER);
                lastCustomData = Path.Combine(lastCustomData, templateDescriptor.GetTemplateFileName().Replace(".html", ".json"));

                // The sibling file with the size, for example "clock.json" becoming
                // "clock.modernized.json".
                fileCustomData = lastCustomData.Replace(".json", ".modernized.json");

                try
                {
                    // Read window size from template files.
                    if (File.Exists(fileCustomData))
                    {
                        // A parse error or missing key is swallowed; a width read before a failing
                        // height read stays changed.
                        JObject jsonCustomData = JObject.Parse(File.ReadAllText(fileCustomData));
                        width = (int)jsonCustomData["width"];
                        height = (int)jsonCustomData["height"];
                    }
                }
                catch { }

                // Without the .json file the dialog is skipped and result stays OK, so the
                // template is mounted directly with its default data.
                var result = DialogResult.OK;

                if (File.Exists(lastCustomData))
                    result = form.ShowDialog(Game.UiManager.ControlBar.MainForm, lastCustomData, width, height, out initialURL);

                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = false;
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);

                // On OK the main form takes focus before mounting, so the overlay is added with
                // the main window active.
                if (result == DialogResult.OK)
                {
                    Game.UiManager.ControlBar.MainForm.Focus();

                    if (templateDescriptor != null) // Mount the custom data
                    {
                        string htmlFile = templateDescriptor.GetTemplateFileName();

                        // initialURL holds what is passed on as customDataJson; an empty result
                        // falls back to the template's default data JSON.
                        if (string.IsNullOrEmpty(initialURL)) // Nothing is already mounted, use default
                            initialURL = templateDescriptor.GetJsonStringForCustomData();

                        // A blank template file name mounts nothing.
                        if (!string.IsNullOrWhiteSpace(htmlFile))
                            AddCustomOverlayToScene(htmlFile, initialURL);
                    }
                }
            }
        }

        private void AddSavedVideoOverlayToScene(int index)
        {
            Game.UiManager.ControlBar.MainForm.Focus();
            // Replays the history url with the global VideoOverlays_LoopVideo setting, not a loop
            // choice stored per entry.
            if (Game.Settings.VideoOverlays_HistoryVideoOverlays.Length > index)
            {
                AddVideoOverlayToScene(
                    Game.Settings.VideoOverlays_HistoryVideoOverlays[index],
                    Game.Settings.VideoOverlays_LoopVideo);
            }
        }

        private void AddVideoOverlayToScene(string url, bool loop)
        {
            // Creates the overlay first; the statistics entry is logged only when UserStatistics
            // exists.
            var videoOverlayParameters = new BrowserVideoOverlayParameters(url, loop);
            NewBrowserOverlay(videoOverlayParameters);
            if (Game.UserStatistics != null)
                Game.UserStatistics.LogVideoOverlayCreated(loop);
        }

        private void AddCustomOverlayToScene(string htmlFilename, string customDataJson)
        {
            // The html file name and custom data JSON travel together in
            // BrowserCustomOverlayParameters.
            var customOverlayParameters = new BrowserCustomOverlayParameters(htmlFilename, customDataJson);
            NewBrowserOverlay(customOverlayParameters);
            if (Game.UserStatistics != null)
                Game.UserStatistics.LogCustomOverlayCreated();
        }

        /// <summary>
        /// Shows the text overlay dialog and, on OK, creates a dynamic or static text browser
        /// overlay with the dialog's size.
        /// </summary>
        private void AddTextOverlayToScene()
        {
            GameCaptureFormAddTextOverlay form = new GameCaptureFormAddTextOverlay();
            string initialText = "";
            // The body runs once; both the cancel path and the success path leave through break.
            while (true)
            {
                Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, form.Handle);

                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = true;
                {
                    string initialContent = "";
                    bool dynamic = false;
                    int height = 0;
                    int width = 0;
                    bool autoShrinkToFit = true;

                    // All seven results come back as out parameters, so the initial values set
                    // above are always overwritten.
                    DialogResult result = form.ShowDialog(Game.UiManager.ControlBar.MainForm, out initialText, out initialContent, out dynamic, out height, out width, out autoShrinkToFit);
                    Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = false;
                    Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);

                    if (result != DialogResult.OK)
                    {
                        break;
                    }

                    // new BrowserOverlay for text overlay
                    bool resizeSource = false;
                    // Dynamic text keeps both the text and its content; static text keeps only the
                    // text.
                    if (dynamic)
                    {
                        BrowserDynamicTextOverlayParameters sourceInfo = new BrowserDynamicTextOverlayParameters(initialText, initialContent, autoShrinkToFit);
                        // The dialog's size is passed with resizeSource left false.
                        NewBrowserOverlay(sourceInfo, new EGCSize(width, height), resizeSource);
                    }
                    else
                    {
                        BrowserStaticTextOverlayParameters sourceInfo = new BrowserStaticTextOverlayParameters(initialText, autoShrinkToFit);
                        NewBrowserOverlay(sourceInfo, new EGCSize(width, height), resizeSource);
                    }
                    // Statistics record whether the text overlay was dynamic.
                    if (Game.UserStatistics != null)
                        Game.UserStatistics.LogTextOverlayCreated(dynamic);
                    break;
                }
            }
        }

        private void AddSavedTextOverlayToScene(int index)
        {
            Game.UiManager.ControlBar.MainForm.Focus();
            if (Game.Settings.TextOverlays_HistoryTextOverlays.Length > index)
            {
                // History entries are '|' separated: "Static|Hello" gives a static overlay with
                // text "Hello", and any other first field, such as "Other|Title|Body", gives a
                // dynamic overlay from the second and third fields.
                string[] items = Game.Settings.TextOverlays_HistoryTextOverlays[index].Split('|');

                if (items[0] == ConstLabels.LabelStat)
                {
                    // Replayed text overlays always use autoShrinkToFit true.
                    var sourceInfo = new BrowserStaticTextOverlayParameters(items[1], true);
                    NewBrowserOverlay(sourceInfo);
                }
                else
                {
                    var sourceInfo = new BrowserDynamicTextOverlayParameters(items[1], items[2], true);
                    NewBrowserOverlay(sourceInfo);
                }
            }
        }

        /// <summary>
        /// Shows the scene import dialog and, for a chosen scene, starts an asynchronous fetch into
        /// a temporary folder named after the scene file.
        /// </summary>
        private void ImportOverlayScene()
        {
            // Cannot go through with this if the main window is not available.
            if (Game.UiManager.ControlBar == null || Game.UiManager.ControlBar.MainForm == null || Game.UiManager.ControlBar.MainForm.SceneImport == null) return;

            // SceneImport is told the dialog is opening before the form is created and shown.
            Game.UiManager.ControlBar.MainForm.SceneImport.NotifyDialogOpened();

            var form = new GameCaptureFormImportOverlayScene();
            Game.UiManager.ControlBar.MainForm.PreserveDialogState(true, form.Handle);
            Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = true;

            {
                OverlayScene overlayScene = null;
                var initialStatIsForWebcam = false;
                // The chosen scene and whether the initial state is for the webcam come back
                // through ref parameters.
                var formResult = form.ShowDialog(Game.UiManager.ControlBar.MainForm, ref overlayScene, ref initialStatIsForWebcam);

                if (formResult == DialogResult.OK && overlayScene != null)
                {
                    string file = overlayScene.File;
                    // File takes precedence; FileForWebcam is used only when File is empty.
                    if (string.IsNullOrEmpty(file))
                        file = overlayScene.FileForWebcam;

                    if (!string.IsNullOrEmpty(file))
                    {
                        string tempScene = Path.GetTempPath();
                        // The target is the temp folder plus the file name without extension, for
                        // example "scenes/Intro.zip" giving "<temp>/Intro".
                        tempScene = Path.Combine(tempScene, Path.GetFileNameWithoutExtension(file));
                        // The lambda captures tempScene so ImportScene_Completed receives both the
                        // success flag and the folder the scene was written to.
                        Game.UiManager.ControlBar.MainForm.SceneImport.GetSceneAsync(overlayScene, initialStatIsForWebcam, tempScene, (bool ret) => ImportScene_Completed(ret, tempScene));
                    }
                }
                // Overlay switching is unblocked whether or not a scene was chosen; the dialog
                // state is restored just after.
                Game.UiManager.ControlBar.MainForm.blockOverlaySwitching = false;
            }
            Game.UiManager.ControlBar.MainForm.PreserveDialogState(false, IntPtr.Zero);
        }

        /// <summary>
        /// Kind label of a text overlay history entry holding static text.
        /// </summary>
        private static class ConstLabels
        {
            /// <summary>
            /// Compared with the first '|' field of a text history entry in
            /// AddSavedTextOverlayToScene.
            /// </summary>
            public const string LabelStat = "Static";
        }

        /// <summary>
        /// Pushes each active overlay window's overlay into the current overlay set and
        /// COverlayManager, adding it when missing and otherwise updating its geometry,
        /// transparency, chroma key, browser source size and custom source. Inactive windows are
        /// detached, removed and disposed.
        /// </summary>
        private void UpdateOverlayWindows()
        {
            List<GameCapture.Controls.WPF.OverlayWindow> removeList = new List<GameCapture.Controls.WPF.OverlayWindow>();

            // Sizes a window's browser source from its on-screen size by scaling to 1920 by 1080,
            // for example width 0.25 and height 0.5 giving 480 by 540, unless the source size is
            // locked.
            Action<GameCapture.Controls.WPF.OverlayWindow> resize_browser_overlay_to_widget = delegate (GameCapture.Controls.WPF.OverlayWindow oWindow)
            {
                // Windows not tied to a browser source are left as they are.
                if (string.IsNullOrEmpty(oWindow.overlaySourceInfoID)) return;
                double newWidth = oWindow.OverlaySizeWithCropping.width * 1920d;
                double newHeight = oWindow.OverlaySizeWithCropping.height * 1080d;

                if (!oWindow.IsBrowserOverlaySourceSizeLocked())
                {
                    COverlayManager.UpdateSourceSize(oWindow.OverlayId, new EGCSize(newWidth, newHeight));
                }
            };

            foreach (var oWindow in overlayWindows)
            {
                if (oWindow.IsActiveOverlay)
                {
                    // An active window whose current overlay is null is neither updated nor
                    // removed in this pass.
                    COverlay wpfOverlay = oWindow.GetCurrentOverlay();
                    if (wpfOverlay != null)
                    {
                        // Update Overlay
                        if (currentOverlaySet != null)
                        {
                            // The overlay set is changed only while holding overlaySetLock.
                            lock (overlaySetLock)
                            {
                                // Overlays new to the set are added by value; known ids only get
                                // their settings updated.
                                if (!currentOverlaySet.ContainsOverlay(wpfOverlay.GetId()))
                                {
                                    currentOverlaySet.Add(wpfOverlay);
                                }
                                else
                                    currentOverlaySet.UpdateOverlaySettings(wpfOverlay);
                            }
                        }

                        // Overlays missing from the manager are added without set membership,
                        // since set membership is handled above.
                        if (!COverlayManager.OverlayExists(oWindow.OverlayId))
                        {
                            COverlayManager.AddOverlayNoSetMember(wpfOverlay);
                            resize_browser_overlay_to_widget(oWindow);
                        }
                        else
                        {
                            // Existing overlays get location and size including cropping, aspect
                            // ratio and transparency first.
                            COverlayManager.ModifyOverlay(
                                oWindow.OverlayId,
                                oWindow.OverlayLocationWithCropping,
                                oWindow.OverlaySizeWithCropping,
                                oWindow.OverlayAspectRatio,
                                oWindow.OverlayTransparency
                            );

                            // The chroma key is sent as separate color channels with tolerance and
                            // feather range.
                            COverlayManager.ModifyOverlay_ChromaKey(
                                oWindow.OverlayId,
                                oWindow.UseChromaKey,
                                oWindow.ChromaKeyColor.R,
                                oWindow.ChromaKeyColor.G,
                                oWindow.ChromaKeyColor.B,
                                oWindow.ChromaKeyTolerance,
                                oWindow.ChromaKeyFeatherRange
                            );

                            resize_browser_overlay_to_widget(oWindow);

                            // A custom source is sent only when the window has one.
                            COverlayCustomWebpageData customSource = oWindow.CustomSource;
                            if (customSource != null)
                                COverlayManager.SetOverlayCustomSource(oWindow.OverlayId, customSource);
                        }
                    }
                }
                else
                {
                    // Inactive windows are collected here and removed after the loop.
                    removeList.Add(oWindow);
                }
            }
            // Inactive windows are detached, removed from the manager and disposed only after
            // enumeration, since overlayWindows cannot change during foreach.
            foreach (var oWindow in removeList)
            {
                // Detaching the window from this control bar comes first, then the manager and the
                // list entry are removed before disposal.
                oWindow.ResetParentControlBar(null);
                COverlayManager.RemoveOverlay(oWindow.OverlayId);
                overlayWindows.Remove(oWindow);
                oWindow.Dispose();
            }
        }
    }
}
