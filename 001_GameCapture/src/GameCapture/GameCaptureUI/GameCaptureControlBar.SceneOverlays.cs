/*
 * Keeps the control bar's overlay windows in step with the stored scenes. It saves the current
 * overlay set to a scene slot, loads a slot into currentOverlaySet, and rebuilds browser, image
 * and webcam overlay windows from that set. Loading first detaches the old windows and stops
 * running browser overlays. It then replaces currentOverlaySet under overlaySetLock and selects
 * the scene. Last, it either builds windows from the loaded set or falls back to a basic
 * game-capture plus game-video layout. Resets write a basic or default layout into a slot and
 * reload it when it is the selected one.
 */
namespace GameCapture.GameCaptureUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GameCapture.Controls;
    using GameCapture.Controls.WPF;
    using System.ComponentModel;
    using System.Linq;
    using Obvoto.VideoCapture;
    using Obvoto.BaseClasses;
    using Obvoto.BaseClasses.UI;

    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        #region Overlays

        /// <summary>
        /// Reads currentOverlaySet under overlaySetLock, so Overlays_LoadScene cannot swap it out
        /// mid-save, since it disposes and replaces the set under the same lock. The lock is held
        /// through the whole save, including any reload. Monitor locks are reentrant, so the reload
        /// taking overlaySetLock again on this thread does not block.
        /// </summary>
        void Overlays_SaveScene(int idx, bool doNotLoadSceneAfterSave = false)
        {
            lock (overlaySetLock)
            {
                Overlays_SaveScene(idx, currentOverlaySet, doNotLoadSceneAfterSave);
            }
        }

        /// <summary>
        /// With a set, the set itself is written to slot idx; with null, the set-less SaveScene
        /// overload is used. Unless doNotLoadSceneAfterSave is true, the slot is then reselected
        /// and reloaded and its thumbnail rebuilt, so the saved data becomes the live scene.
        /// </summary>
        void Overlays_SaveScene(int idx, COverlaySet setToSave, bool doNotLoadSceneAfterSave = false)
        {
            if (setToSave != null)
            {
                COverlayManager.SaveScene(idx, setToSave);
                // ResetOverlaySet runs only after SaveScene has written the set, so the slot
                // receives the set's contents before the reset.
                COverlayManager.ResetOverlaySet(setToSave.GetId());
            }
            else
            {
                // We are saving the scene, but do not have a current set...
                COverlayManager.SaveScene(idx);
            }

            // Callers in the middle of an edit pass true to save without reloading. A reload would
            // clear overlayWindows and stop every browser overlay.
            if (doNotLoadSceneAfterSave)
                return;

            // ...we saved it, now reload so we always have a valid current set
            var selected = webcamOverlayWindow;
            SelectScene(idx, false, false);
            webcamOverlayWindow = selected;

            this.LoadSceneForSceneIndex(true);

            // The thumbnail for slot idx is rebuilt last, after the save and the reload.
            CreateOverlayThumbnail(idx);
        }

        /// <summary>
        /// Ignored while MainForm.blockOverlaySwitching is set; otherwise the scene is applied
        /// immediately.
        /// </summary>
        void Overlays_LoadScene(int idx, bool scrollToSelection)
        {
            if (!Game.UiManager.MainForm.blockOverlaySwitching)
            {
                Overlays_LoadScene(idx, true, scrollToSelection);
            }
        }

        /// <summary>
        /// Returns at once, leaving windows and set untouched, when Application_EnableStreamCommand
        /// is off. Otherwise it tears down every overlay window and browser overlay and loads slot
        /// idx into a new currentOverlaySet. It then selects the scene and either builds windows
        /// from the loaded set or, when loading failed, rebuilds a basic scene.
        /// </summary>
        void Overlays_LoadScene(int idx, bool applyImediately, bool scrollToSelection)
        {
            if (!Game.Settings.Application_EnableStreamCommand)
                return;

            Game.VideoCaptureApi.TraceIn(this.Name, "Overlays_LoadScene");

            // first remove all current overlays
            foreach (OverlayWindow o in overlayWindows) o.ResetParentControlBar(null);
            overlayWindows.Clear();
            // Only browser overlays with a non-zero handle are stopped; entries whose handle is
            // IntPtr.Zero are dropped from the list without a stop call.
            foreach (BrowserOverlaySourceInfo i in browserOverlaySourceInfos.Where(s => (s.handle != IntPtr.Zero)))
            {
                Game.VideoCaptureApi.BrowserOverlay_Stop(i.handle);
            }
            browserOverlaySourceInfos.Clear();
            EGCSize canvasSize = new EGCSize(outputFormat.videoWidth, outputFormat.videoHeight);
            // Starts true and is cleared only on a successful load; it tells SelectScene and the
            // branch below whether the basic scene must be rebuilt.
            bool doSetSceneFromTempEditOverlaySet = true;

            bool success = false;
            lock (overlaySetLock)
            {
                // The previous set is disposed before a new one is made, all under the overlaySetLock lock.
                if (currentOverlaySet != null)
                {
                    currentOverlaySet.Dispose();
                    currentOverlaySet = null;
                }
                currentOverlaySet = new COverlaySet();
                // LoadScene fills the fresh set in place; applyImediately is passed through and
                // the return value decides success.
                success = COverlayManager.LoadScene(idx, canvasSize, currentOverlaySet, applyImediately);
            }

            if (success)
            {
                // Preview overlays are hidden while a webcam is in the set. The callback passed to
                // SetSceneFromTempEditOverlaySet below turns them back on once the windows exist,
                // unless overlay edit mode is active.
                if (currentOverlaySet.ContainsWebcam())
                    Game.VideoCaptureApi.Preview_ShowOverlays(false);

                // Webcam tracking is enabled exactly when the loaded set contains a webcam overlay
                // and disabled otherwise.
                Game.VideoCaptureApi.Webcam_TrackEnable(currentOverlaySet.ContainsWebcam());
                doSetSceneFromTempEditOverlaySet = false;

                // For slot 3 the dump is labelled "Overlays (3)".
                currentOverlaySet.Dump("Overlays ("+idx+")");
            }
            else
            {
                // If there is no overlay set left, then reset the current one.
                lock (overlaySetLock)
                {
                    if (currentOverlaySet != null)
                        currentOverlaySet.Dispose();
                    // On failure the set is replaced by an empty one, so currentOverlaySet is
                    // non-null when Overlays_ResetScene fills it with the basic overlays below.
                    currentOverlaySet = new COverlaySet();
                }
            }

            // SelectScene runs after the set is in place and before any window is built; it
            // receives true when the load failed.
            SelectScene(idx, doSetSceneFromTempEditOverlaySet, scrollToSelection);

            if (!doSetSceneFromTempEditOverlaySet)
            {
                // Set the Scene from the loaded overlay set
                SetSceneFromTempEditOverlaySet(() =>
                {
                    if (!Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                        Game.VideoCaptureApi.Preview_ShowOverlays(true);
                });

            }
            else
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "No overlays defined for Scene " + idx + ", recreating basic Scene");
                // Fills currentOverlaySet with the basic overlays; no windows are built and no
                // callback runs on this path.
                Overlays_ResetScene();
            }
            Game.VideoCaptureApi.TraceOut(this.Name, "Overlays_LoadScene");
        }

        /// <summary>
        /// Resets the slot selected in scrollablePanelScenes to the basic layout and does nothing
        /// when the panel is null. Outside overlay edit mode the undo snapshot can still be taken,
        /// but ResetOverlayScene then changes nothing.
        /// </summary>
        void ResetCurrentScene(bool allowUndo = false)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "ResetCurrentScene");

            if (scrollablePanelScenes != null)
            {
                // An undo snapshot is taken only while undoOverlaySet is null, so repeated resets keep the
                // first snapshot.
                if (undoOverlaySet == null
                   && (allowUndo == true)
                  )
                {
                    undoOverlaySet = new COverlaySet();
                    EGCSize canvasSize = new EGCSize(outputFormat.videoWidth, outputFormat.videoHeight);
                    // The snapshot is loaded from scene selectedSceneIndex without applying it.
                    COverlayManager.LoadScene(selectedSceneIndex, canvasSize, undoOverlaySet, false);
                }
                this.ResetOverlayScene(scrollablePanelScenes.SelectedIndex);
            }
            Game.VideoCaptureApi.TraceOut(this.Name, "ResetCurrentScene");
        }

        /// <summary>
        /// Acts only in overlay edit mode. A fresh basic set is built, saved to slot index and its
        /// thumbnail rebuilt; other slots change only through SaveScene. When index is the selected
        /// slot, the scene is reloaded and SetSceneFromTempEditOverlaySet runs with a callback that
        /// shows the overlay panel for overlayWindows.
        /// </summary>
        public void ResetOverlayScene(int index)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "ResetOverlayScene:" + index.ToString());
            if (!Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                return;

            COverlaySet overlaySet = new COverlaySet();
            System.Drawing.Size canvasSize = new System.Drawing.Size(outputFormat.videoWidth, outputFormat.videoHeight);
            // The callee assigns a new set through the ref parameter, so after this call
            // overlaySet is the set it built, not the one created just above.
            Overlays_CreateBasicOverlays(canvasSize, ref overlaySet);
            COverlayManager.SaveScene(index, overlaySet);
            CreateOverlayThumbnail(index);
            // The reload happens only when the panel exists and index is its selected slot.
            if (scrollablePanelScenes != null && index == scrollablePanelScenes.SelectedIndex) 
            {
                Overlays_LoadScene(index, true, false);
                
                SetSceneFromTempEditOverlaySet(() =>
                {
                    Game.UiManager.MainForm.ShowOverlayPanel(true, overlayWindows);
                });
            }

            Game.VideoCaptureApi.TraceOut(this.Name, "ResetOverlayScene");
        }

        /// <summary>
        /// With allowUndo, an unapplied snapshot of selectedSceneIndex is loaded only if none is
        /// held yet, so the first snapshot survives repeated resets. The selected slot is then
        /// reset to its default.
        /// </summary>
        void ResetCurrentSceneToDefault(bool allowUndo = false)
        {
            if (allowUndo)
            {
                if (undoOverlaySet == null)
                {
                    undoOverlaySet = new COverlaySet();
                    EGCSize canvasSize = new EGCSize(outputFormat.videoWidth, outputFormat.videoHeight);
                    COverlayManager.LoadScene(selectedSceneIndex, canvasSize, undoOverlaySet, false);
                }
            }
            ResetSceneToDefault(selectedSceneIndex);
        }

        /// <summary>
        /// Copies the default overlays into slot index and rebuilds its thumbnail; indexes outside
        /// 0 to OVERLAYS_MAX_SCENES minus 1, such as -1, are ignored. For the selected slot the
        /// live windows are torn down and the scene reloaded. For any other slot the scene is
        /// loaded into a new set that is not kept, without applying it.
        /// </summary>
        public void ResetSceneToDefault(int index)
        {
            // Only reset while in "Edit Overlays" mode.
            if (!Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                return;

            if (index >= 0 && index < GameCaptureGlobals.OVERLAYS_MAX_SCENES)
            {
                // Copy the default overlays over the current overlay scene setting
                Game.CopyDefaultOverlayScene(index);

                if (index == selectedSceneIndex)
                {
                    // Clearing the field first means the following Overlays_LoadScene has no
                    // previous set to dispose before creating its own.
                    currentOverlaySet = null;

                    if (overlayWindows != null)
                    {
                        // Windows are collected first and removed in a second pass, so overlayWindows is not
                        // changed while it is being enumerated.
                        List<OverlayWindow> toRemove = new List<OverlayWindow>();

                        foreach (OverlayWindow o in overlayWindows)
                        {
                            o.ResetParentControlBar(null);
                            toRemove.Add(o);
                        }

                        foreach (OverlayWindow o in toRemove)
                            RemoveOverlayWindow(o);
                    }

                    overlayWindows.Clear();
                    // The reload builds the new windows from the default scene, and the overlay
                    // panel is then shown with them.
                    Overlays_LoadScene(index, true, false);

                    Game.UiManager.MainForm.ShowOverlayPanel(true, overlayWindows);
                }
                else
                {
                    // load the default overlays to Scene index
					COverlayManager.LoadScene(index
                                             , new EGCSize(outputFormat.videoWidth
                                                          ,outputFormat.videoHeight)
                                             , new COverlaySet()
                                             , false);
                }

                // Runs for both branches, after the default scene has been copied into the slot.
                CreateOverlayThumbnail(index);
            }
        }

        /// <summary>
        /// Builds overlay windows for currentOverlaySet and returns without calling
        /// sceneCreatedDelegate when there is no set. Browser-source overlays get browser windows
        /// and image overlays get image windows. Webcam overlays get no window in the loop, and
        /// only the index of the last one is kept. Once every window's background refresh has been
        /// started, the webcam window is added and sceneCreatedDelegate runs from its callback;
        /// with no webcam overlay it runs right away.
        /// </summary>
        void SetSceneFromTempEditOverlaySet(VoidDelegate sceneCreatedDelegate)
        {
            if (currentOverlaySet == null)
                return;

            bool gameVideoFound = false;

            uint videoIndex = 0;

            lock (overlaySetLock)
            {
                // The walk runs under overlaySetLock so the set cannot be replaced while indexes
                // are read. Each COverlay is a fresh object filled by GetOverlayAt and disposed at
                // the end of its iteration.
                for (uint overlayIndex = 0; overlayIndex < currentOverlaySet.GetCount(); overlayIndex++)
                {
                    COverlay overlay = new COverlay();

                    currentOverlaySet.GetOverlayAt(overlayIndex, overlay);

                    uint overlayId = overlay.GetId();
                    COverlaySourceWindows source = overlay.GetOverlaySourceForUI();

                    // The checks are ordered webcam, then browser source, then image type; an
                    // overlay matching none of them gets no window.
                    if (overlay.IsWebcam())
                    {
                        gameVideoFound = true;
                        videoIndex = overlayIndex;
                    }
                    else if (source.IsBrowserSource())
                    {
                        AddOverlayWindowBrowser(overlay, false, false);
                    }
                    else if (source.mType == OverlayType.OverlayType_Image)
                    {
                        AddOverlayWindowImage(overlay);
                    }
                    overlay.Dispose(); overlay = null;
                }
            }

            // Each window's UpdateCurrentOverlaySet runs on its own BackgroundWorker, off this
            // thread. The loop does not wait for them, so they can still be running when the
            // webcam window is added and the callback fires.
            foreach (OverlayWindow ow in overlayWindows)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (sender, e) =>
                {
                    ow.UpdateCurrentOverlaySet();
                };
                worker.RunWorkerAsync();
            }
            if (gameVideoFound)
            {
                COverlay overlay = new COverlay();
                // The webcam overlay is read again by its saved index, this time outside
                // overlaySetLock.
                currentOverlaySet.GetOverlayAt(videoIndex, overlay);
                if (overlay != null)
                {
                    // sceneCreatedDelegate runs only when AddOverlayWindowWebcam invokes its
                    // callback; it does not run when the overlay has no UI source and that method
                    // returns false.
                    AddOverlayWindowWebcam(overlay, (added) =>
                    {
                        if (sceneCreatedDelegate != null)
                            sceneCreatedDelegate();
                    });
                }
            }
            else
            {
                if (sceneCreatedDelegate != null)
                    sceneCreatedDelegate();
            }

        }




        /// <summary>
        /// Creates a window for a browser overlay, registers a browser source for it and starts
        /// that source. updateOverlaySet decides whether UpdateCurrentOverlaySet is called on the
        /// new window. When isEdited is true the window is also marked dirty, added to the overlay
        /// panel, and the scene is saved without reload.
        /// </summary>
        void AddOverlayWindowBrowser(COverlay overlay, bool isEdited, bool updateOverlaySet = true)
        {
            COverlaySourceWindows source = overlay.GetOverlaySourceForUI();
            if (source == null)
                return;

            // The loop body runs once; the break at its end is unconditional.
            while (true)
            {
                OverlayWindow overlayWindow = null;
                VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings = default(VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS);

                try
                {
                    uint overlayId = overlay.GetId();

                    // When mSizeLocked is 0 the window receives the aspect-size-changed and reload
                    // handlers; otherwise it gets neither and its last constructor flag is true.
                    if (source.mSizeLocked == 0)
                        overlayWindow = new OverlayWindow(this,
                                  overlayId,
                                  OverlayWindowClosed,
                                  false,
                                  true,
                                  BrowserOverlayAspectSizeChanged,
                                  RefreshBrowser,
                                  ReloadBrowser,
                                  false);
                    else
                        overlayWindow = new OverlayWindow(this, overlayId, OverlayWindowClosed, false, false, null, RefreshBrowser, null, true);

                    string imagePath = source.GetResourcePath();
                    // Chat-bot sources keep their resource path unchanged. Others are resolved
                    // against the custom or the standard templates folder. The HTML parameters,
                    // which include -WC= plus the slot's scene JSON file name, are appended after
                    // the combined path. For folder F and resource page.html the result is
                    // Path.Combine(F, "page.html") followed directly by the parameters.
                    if (source.mVideoType != VideoOverlayType.VideoOverlayType_ChatBot)
                    {
                        string scenepath = COverlayManager.GetSceneJSONFileName(selectedSceneIndex);
                        string localOverlayFolder = "";
                        if (source.mVideoType != VideoOverlayType.VideoOverlayType_Overlay_Custom)
                            localOverlayFolder = GetOverlayTemplatesFolder();
                        else
                            localOverlayFolder = GetOverlayCustomTemplatesFolder();
                        string parameters = "";
                        parameters = COverlayManager.CreateHTMLParameters(overlayId, true, "-WC=" + scenepath);
                        imagePath = Path.Combine(localOverlayFolder, source.GetResourcePath()) + parameters;
                    }

                    OverlayPresenter presenter;
                    settings = CreateAndAddBrowserSource(overlayId,
                               (uint)source.mOriginalSizePixel.width,
                               (uint)source.mOriginalSizePixel.height,
                               imagePath,
                               out presenter);

                    // The presenter from CreateAndAddBrowserSource supplies the window's D3DImage.
                    // Live preview starts enabled only if overlay edit mode is active at creation,
                    // and overlaySourceInfoID links the window to the source's unique id.
                    overlayWindow.D3DImage = presenter.D3DImage;
                    presenter.LivePreviewEnabled = overlayEditModeActive;
                    overlayWindow.overlayPresenter = presenter;
                    overlayWindow.overlaySourceInfoID = settings.overlaySettings.uniqueId;
                }
                catch (Exception ex)
                {
                    // The exception is only logged. If it came after the window was built, that
                    // window is still added below, and execution continues to the start call
                    // either way.
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, ex.Message);
                }

                if (overlayWindow != null)
                {
                    if (updateOverlaySet)
                    {
                        overlayWindow.UpdateCurrentOverlaySet();
                    }
                    overlayWindows.Add(overlayWindow);
                    if (isEdited)
                    {
                        overlayWindow.IsDirty = true;
                        if ((Game.UiManager != null) && (Game.UiManager.MainForm != null)
                            && (Game.UiManager.MainForm.OverlayPanel != null))
                            Game.UiManager.MainForm.OverlayPanel.AddOverlay(overlayWindow);

                        UpdateOverlayWindows();
                        // The true flag skips the reload step that Overlays_SaveScene would
                        // otherwise perform.
                        Overlays_SaveScene(selectedSceneIndex, true);
                    }
                }

                // start the overlay browser
                Game.VideoCaptureApi.BrowserOverlay_Start(ref settings);
                break;
            }
            // Disposed here only; the early return above has no source to dispose.
            source.Dispose(); source = null;
        }

        
        /// <summary>
        /// Ensures a webcam presenter backs the overlay and then updates every window showing that
        /// webcam. Returns false only when the overlay has no UI source, and then does not call
        /// webcamOverlayAddedDelegate. Otherwise it returns true and calls the delegate with true
        /// after notifyGVUD has run, which can be later if the webcam must first be activated.
        /// </summary>
        bool AddOverlayWindowWebcam(COverlay overlay, BoolDelegate webcamOverlayAddedDelegate)
        {
            COverlaySourceWindows source = overlay.GetOverlaySourceForUI();
            if (source == null)
                return false;

            // For every window whose current overlay uses webcamId, GameVideoRect is set from the
            // overlay's center and size times 100, rounded. Center (0.5, 0.25) and size (0.2, 0.2)
            // give X 50, Y 25, Width 20, Height 20. X and Y come from the center, not a corner.
            StringDelegate notifyGVUD = (webcamId) =>
            {
                foreach (OverlayWindow overlayWindow in overlayWindows)
                {
                    COverlay overlay1 = new COverlay();
                    overlay1 = overlayWindow.GetCurrentOverlay();
                    if (overlay1 != null)
                    {
                        COverlaySourceWindows source1 = overlay1.GetOverlaySourceForUI();
                        if (source1 != null && source1.mWebcamId == webcamId)
                        {
                            Rectangle vrect = new Rectangle();
                            vrect.X = (int)Math.Round(overlay1.mCenter.x * 100);
                            vrect.Y = (int)Math.Round(overlay1.mCenter.y * 100);
                            vrect.Width = (int)Math.Round(overlay1.mSize.width * 100);
                            vrect.Height = (int)Math.Round(overlay1.mSize.height * 100);
                            overlayWindow.GameVideoRect = vrect;
                        }
                    }
                    overlay1.Dispose(); overlay1 = null;
                }

                if (webcamOverlayAddedDelegate != null)
                    webcamOverlayAddedDelegate(true);
            };

            bool webcamFound = false;
            bool webcamStarted = false;

            uint overlayId = currentOverlaySet.GetId();
            // Looks for a presenter whose Id equals the source's webcam id; if one is found, its
            // IsStarted state decides below whether activation is needed.
            foreach (OverlayPresenter p in webcamPresenters)
            {
                if (p.Id == source.mWebcamId)
                {
                    webcamFound = true;
                    webcamStarted = p.IsStarted;
                    break;
                }
            }
            // When the stored webcam id matches no presenter but presenters exist, the set is
            // rewritten to use the first presenter's id. It is then saved to the panel's selected
            // slot, so the scene follows the available camera.
            if ((webcamFound == false) && (webcamPresenters.Count() > 0))
            {
                lock (overlaySetLock)
                {
                    currentOverlaySet.ChangeWebcamId(source.mWebcamId, webcamPresenters[0].Id);
                    if (scrollablePanelScenes != null)
                        COverlayManager.SaveScene(scrollablePanelScenes.SelectedIndex, currentOverlaySet);
                }
                source.mWebcamId = webcamPresenters[0].Id;
                webcamStarted = webcamPresenters[0].IsStarted;
            }
            // A known but stopped webcam is activated first, and notifyGVUD runs from
            // ActivateWebcam's callback with the id it reports. With no presenters at all both
            // flags stay false but this branch is skipped, so windows are notified directly with
            // the unchanged id.
            if ((webcamStarted == false) && (webcamPresenters.Count() > 0))
            {
                ActivateWebcam(source.mWebcamId, (webcamId) => 
                {
                    notifyGVUD(webcamId);
                });
            }
            else
            {
                 notifyGVUD(source.mWebcamId);
            }
                
            source.Dispose(); source = null;

            return true;
        }

        /// <summary>
        /// Creates a window for an image overlay and adds it to overlayWindows after calling
        /// UpdateCurrentOverlaySet on it. An exception while building the window is logged and the
        /// overlay gets no window.
        /// </summary>
        bool AddOverlayWindowImage(COverlay overlay)
        {
            bool rc = false;
            COverlaySourceWindows source = overlay.GetOverlaySourceForUI();

            while (true)
            {
                OverlayWindow overlayWindow = null;
                try
                {
                    // The resource path is encoded with the system default encoding and those
                    // bytes are decoded as UTF-8 before any file lookup.
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(source.GetResourcePath());
                    string resourcePath = System.Text.Encoding.UTF8.GetString(bytes);

                    string path = resourcePath;
                    // The path is tried as given, then under the settings folder, then under the
                    // image cache folder. The cache path is used even if that file is also
                    // missing.
                    if (!File.Exists(path))
                        path = Path.Combine(COverlayManager.GetSettingsFolder(), resourcePath);

                    if (!File.Exists(path))
                        path = Path.Combine(COverlayManager.GetImageCacheFolder(), resourcePath);

                    overlayWindow = new OverlayWindow(this, overlay.GetId(), path, false, OverlayWindowClosed, null);

                    
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "No overlays defined for Scene " + ex.Message);
                }

                if (overlayWindow != null)
                {
                    overlayWindow.UpdateCurrentOverlaySet();
                    overlayWindows.Add(overlayWindow);
                }
                break;
            }
            source.Dispose(); source = null;
            return rc;
        }

        /// <summary>
        /// Does nothing without a current set. The set is reset by id under the lock, and when the
        /// output width is 0 or less it stops there. Otherwise currentOverlaySet is replaced with
        /// the basic overlays sized to the output format.
        /// </summary>
        void Overlays_ResetScene()
        {
            if (currentOverlaySet == null)
                return;

            lock (overlaySetLock)
            {
                COverlayManager.ResetOverlaySet(currentOverlaySet.GetId());
            }

            if (outputFormat.videoWidth <= 0)
                return;
            
            Overlays_CreateBasicOverlays(new System.Drawing.Size(outputFormat.videoWidth, outputFormat.videoHeight));
        }

        void Overlays_CreateBasicOverlays(System.Drawing.Size canvasSize)
        {
            lock (overlaySetLock)
            {
                // The lock is needed because the ref call assigns a new set to currentOverlaySet.
                Overlays_CreateBasicOverlays(canvasSize, ref currentOverlaySet);
            }
        }

        /// <summary>
        /// Replaces overlaySet with a new set of two overlays. The game capture overlay sits at
        /// z-order 0, and above it at z-order 1 is a webcam overlay with the game-video webcam id
        /// and video type. Both have size 1 by 1 and sources sized to canvasSize with a bit depth
        /// of 32.
        /// </summary>
        void Overlays_CreateBasicOverlays(System.Drawing.Size canvasSize, ref COverlaySet overlaySet)
        {
            COverlaySourceWindows gameCaptureOverlayWindowsSource = new COverlaySourceWindows(OverlayType.OverlayType_GameVideo, new EGCSize(canvasSize.Width, canvasSize.Height), 32);
            COverlay gameCaptureOverlay = new COverlay(gameCaptureOverlayWindowsSource);
            gameCaptureOverlay.mZOrder = 0;
            gameCaptureOverlay.mSize = new EGCSize(1, 1);
            gameCaptureOverlay.mFriendlyName = gameCaptureOverlayName;

            COverlaySourceWindows gameVideoWebcamOverlaySource = new COverlaySourceWindows(OverlayType.OverlayType_Webcam, new EGCSize(canvasSize.Width, canvasSize.Height), 32);
            gameVideoWebcamOverlaySource.mWebcamId = COverlaySource.GetGameVideoWebcamId();
            gameVideoWebcamOverlaySource.mVideoType = VideoOverlayType.VideoOverlayType_GameVideo;
            COverlay gameVideoWebcamOverlay = new COverlay(gameVideoWebcamOverlaySource);
            gameVideoWebcamOverlay.mZOrder = 1;
            gameVideoWebcamOverlay.mSize = new EGCSize(1, 1);
            gameVideoWebcamOverlay.mFriendlyName = gameVideoWebcamOverlayName;

            overlaySet = new COverlaySet();
            overlaySet.Add(gameCaptureOverlay);
            overlaySet.Add(gameVideoWebcamOverlay);

            // The ids of the two basic overlays are kept in gameCaptureOverlayId and gameVideoWebcamOverlayId.
            gameCaptureOverlayId = gameCaptureOverlay.GetId();
            gameVideoWebcamOverlayId = gameVideoWebcamOverlay.GetId();

            // The four local objects are disposed only after both overlays are added and their ids
            // read.
            gameCaptureOverlayWindowsSource.Dispose(); gameCaptureOverlayWindowsSource = null;
            gameCaptureOverlay.Dispose(); gameCaptureOverlay = null;
            gameVideoWebcamOverlaySource.Dispose(); gameVideoWebcamOverlaySource = null;
            gameVideoWebcamOverlay.Dispose(); gameVideoWebcamOverlay = null;
        }

        /// <summary>
        /// Default placement: the point (0.1, 0.1) is passed as the overlay center, with size (0.2,
        /// 0.2).
        /// </summary>
        COverlay Overlays_CreateWebcamOverlay(OverlayPresenter webcamPresenter)
        {
            EGCPoint origin = new EGCPoint(.1, .1);
            EGCSize size = new EGCSize(.2, .2);
            return Overlays_CreateWebcamOverlay(webcamPresenter, origin, size);
        }

        /// <summary>
        /// An overlayAspectRatio of -1 means derive it from the presenter: 16:9 formats give about
        /// 1.778, every other format 4:3, about 1.333; any other value passed in is kept. The
        /// source height is Webcam_Height truncated to an int and the width is that height times
        /// the ratio, so 720 at 16:9 gives 1280. Without Game.Settings the source size is left as
        /// constructed.
        /// </summary>
        COverlay Overlays_CreateWebcamOverlay(OverlayPresenter webcamPresenter, EGCPoint overlayCenter, EGCSize overlaySize, double overlayAspectRatio = -1)
        {
            switch (webcamPresenter.Format.aspectRatio)
            {
                case VideoCapture_AspectRatio.VideoCapture_AspectRatio_16to9:
                    overlayAspectRatio = (overlayAspectRatio == -1) ? 16.0 / 9.0 : overlayAspectRatio;
                    break;
                default:
                    overlayAspectRatio = (overlayAspectRatio == -1) ? 4.0 / 3.0 : overlayAspectRatio;
                    break;
            }

            EGCSize overlaySourceSize = new EGCSize();

            if (Game.Settings != null)
            {
                overlaySourceSize.height = (int)Game.Settings.Webcam_Height;
                overlaySourceSize.width = overlaySourceSize.height * overlayAspectRatio;
            }

            EGCSize webcamFormat = new EGCSize();

            webcamFormat.width = webcamPresenter.Format.videoWidth;
            webcamFormat.height = webcamPresenter.Format.videoHeight;

            // The source takes its bit depth and webcam id from the presenter, while SetSourceSize
            // below records the presenter's actual video width and height.
            COverlaySourceWindows webcamOverlaySource = new COverlaySourceWindows(OverlayType.OverlayType_Webcam, overlaySourceSize, webcamPresenter.Format.nBits);
            webcamOverlaySource.mWebcamId = webcamPresenter.Id;
            webcamOverlaySource.mVideoType = VideoOverlayType.VideoOverlayType_Webcam;

            COverlay webcamOverlay = new COverlay(webcamOverlaySource);
            webcamOverlay.mZOrder = (int)webcamOverlay.GetId();
            webcamOverlay.mSize = overlaySize;
            webcamOverlay.SetSourceSize(webcamFormat);
            webcamOverlay.mCenter = overlayCenter;
            webcamOverlay.mAspectRatio = overlayAspectRatio;
            webcamOverlay.mFriendlyName = webcamOverlayName;

            lock (overlaySetLock)
            {
                // If currentOverlaySet is null, the overlay is still returned but is not added to any set.
                if (currentOverlaySet != null)
                    currentOverlaySet.Add(webcamOverlay);
            }

            return webcamOverlay;
        }

        /// <summary>
        /// Builds an image overlay with a 0 by 0 source size, size (0.2, 0.2) and z-order equal to
        /// its id. It is centered at (0.5, 0.5) unless originPoint is given, and named after the
        /// file, so a path ending in logo.png gives logo.png. It joins currentOverlaySet only when
        /// a set exists, but is returned either way.
        /// </summary>
        COverlay Overlays_CreateImageOverlay(string imagePath, EGCPoint originPoint = null)
        {
            EGCSize imageSize = new EGCSize(0, 0);

            COverlaySourceWindows imageSource = new COverlaySourceWindows(imagePath, imageSize);

            COverlay imageOverlay = new COverlay(imageSource);
            imageOverlay.mZOrder = (int)imageOverlay.GetId();
            imageOverlay.mSize = new EGCSize(.2, .2);

            if (originPoint == null)
                imageOverlay.mCenter = new EGCPoint(.5, .5);
            else
                imageOverlay.mCenter = originPoint;

            imageOverlay.mFriendlyName = Path.GetFileName(imagePath);

            lock (overlaySetLock)
            {
                if (currentOverlaySet != null)
                    currentOverlaySet.Add(imageOverlay);
            }

            return imageOverlay;
        }

        /// <summary>
        /// Copies a presenter's cropping and effect settings into the capture API structs. All
        /// three outputs are assigned before the null check. A null presenter therefore returns
        /// false with a newly constructed rect, useEffects false and a four-element ChromaKey array
        /// of zeros.
        /// </summary>
        bool Overlay_GetEffectSettings(OverlayPresenter overlayPresenter, out VideoCapture_NormalizedRect croppingRect, out bool useEffects, out VideoCapture_OverlayEffects effects)
        {
            croppingRect = new Obvoto.VideoCapture.VideoCapture_NormalizedRect();
            useEffects = false;
            effects = new Obvoto.VideoCapture.VideoCapture_OverlayEffects();
            effects.ChromaKey = new float[4];
            if (overlayPresenter == null)
                return false;

            // Cropping is held as origin plus size and converted to edges: origin (0.1, 0.2) with
            // size (0.5, 0.6) gives left 0.1, top 0.2, right 0.6, bottom 0.8.
            croppingRect.left = (float)overlayPresenter.Cropping.origin.x;
            croppingRect.top = (float)overlayPresenter.Cropping.origin.y;
            croppingRect.right = croppingRect.left + (float)overlayPresenter.Cropping.size.width;
            croppingRect.bottom = croppingRect.top + (float)overlayPresenter.Cropping.size.height;
            useEffects = overlayPresenter.UseEffects;
            effects.UseChromaKey = overlayPresenter.Effectparamters.UseChromaKey;
            // The chroma key's x, y, z and w map to indexes 0 to 3.
            effects.ChromaKey[0] = overlayPresenter.Effectparamters.ChromaKey.x;
            effects.ChromaKey[1] = overlayPresenter.Effectparamters.ChromaKey.y;
            effects.ChromaKey[2] = overlayPresenter.Effectparamters.ChromaKey.z;
            effects.ChromaKey[3] = overlayPresenter.Effectparamters.ChromaKey.w;
            effects.Tolerance = overlayPresenter.Effectparamters.Tolerance;
            effects.Feather = overlayPresenter.Effectparamters.Feather;
            effects.ChromaCorrect = overlayPresenter.Effectparamters.ChromaCorrect;
            effects.DeltaCScale = overlayPresenter.Effectparamters.DeltaCScale;
            effects.NoTransparency = overlayPresenter.Effectparamters.NoTransparency;
            return true;
        }
        #endregion



    }
}
