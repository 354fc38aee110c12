/*
 * Connects webcam presenters, overlay windows, scenes, the overlay timeline, browser overlays and
 * streaming statistics for the capture control bar. A webcam window is matched to its presenter by
 * comparing the presenter's Id with the webcam ID that currentOverlaySet stores for the window's
 * overlay, and currentOverlaySet is read under overlaySetLock. StartWebcamPresenter installs
 * WebcamStartedDelegate, and WebcamFormatChanged later invokes it when the capture API reports a
 * format. Scene rebuilds and window resets are posted with BeginInvoke. The browser helpers block
 * their calling thread with Thread.Sleep before refreshing or reloading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Localization;
using GameCapture.Controls;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, IDrawableControl
    {
        /// <summary>
        /// Closes the popover only after SelectNewWebcam returns; a null popover is allowed and
        /// simply skipped.
        /// </summary>
        void SelectNewWebcamAndClosePopover(OverlayPresenter presenter, GameCapture.Controls.WPF.PopoverWindow popover)
        {
            SelectNewWebcam(presenter);
            if (popover != null)
                popover.Close();
        }

        /// <summary>
        /// Compares native handles by value, so IntPtr.Zero matches every entry whose browser has
        /// no handle yet.
        /// </summary>
        static bool IsBrowserOverlayWithHandle(BrowserOverlaySourceInfo element, IntPtr handle)
        {
            return element.handle == handle;
        }

        /// <summary>
        /// Rebinds an existing window to presenter; a null or empty uniqueId changes nothing. The
        /// window is marked dirty and refreshes its overlay set before the image and presenter are
        /// attached, and live preview is switched on before the window leaves empty-editing mode.
        /// Any exception is swallowed.
        /// </summary>
        void OverlayWindow_Reload(GameCapture.Controls.WPF.OverlayWindow window, OverlayPresenter presenter, string uniqueId)
        {
            if (uniqueId == null || uniqueId.Length == 0)
                return;

            try
            {
                window.IsDirty = true;
                window.UpdateCurrentOverlaySet();
                window.D3DImage = presenter.D3DImage;
                window.overlayPresenter = presenter;
                presenter.LivePreviewEnabled = true;
                window.IsEmptyWindowForEditing = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reconciles each webcam overlay window with the current webcamPresenters list. When
        /// loadSceneCount is positive and overlay edit mode is off, the selected scene is reloaded
        /// first. Empty windows whose camera still has a presenter are bound to it. Empty windows
        /// whose camera is gone are bound to the first presenter. If no presenters are left, the
        /// window is reset to empty.
        /// </summary>
        void SetD3DImagesForOverlayWindows(int loadSceneCount, Action<GameCapture.Controls.WPF.OverlayWindow, OverlayPresenter> createVideoOverlay)
        {
            if (loadSceneCount > 0)
            {
                if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode) == false)
                    Overlays_LoadScene(selectedSceneIndex, true, false);
            }

            foreach (GameCapture.Controls.WPF.OverlayWindow window in overlayWindows)
            {
                if (currentOverlaySet.ContainsWebcamOverlay(window.OverlayId))
                {
                    string id = "";
                    // overlaySetLock guards currentOverlaySet; the webcam ID lookup is read under the same lock used by the
                    // other currentOverlaySet accessors.
                    lock (overlaySetLock)
                    {
                        id = currentOverlaySet.GetWebcamIDForOverlayID(window.OverlayId);
                    }

                    bool stillExisting = false;
                    OverlayPresenter correspondingCameraPresenter = null;

                    // This is a linear search on Id where the first match wins, so with duplicate
                    // Ids the earliest presenter in the list is used.
                    foreach (OverlayPresenter op in webcamPresenters)
                    {
                        if (op.Id == id)
                        {
                            stillExisting = true;
                            correspondingCameraPresenter = op;
                            break;
                        }
                    }

                    // A window whose camera still exists but which already shows video
                    // (IsEmptyWindowForEditing false) fails every branch and is left as it is.
                    if (stillExisting && window.IsEmptyWindowForEditing && null != correspondingCameraPresenter)
                    {
                        createVideoOverlay(window, correspondingCameraPresenter);
                    }
                    else if (false == stillExisting && webcamPresenters.Count > 0)
                    {
                        if (window.IsEmptyWindowForEditing == true)
                        {
                            // remap the camera
                            createVideoOverlay(window, webcamPresenters[0]);
                        }
                    }
                    else if (false == stillExisting)
                    {
                        // Reached only when the camera is gone and webcamPresenters is empty. The
                        // reset is queued on the control's thread, and errors inside it are
                        // ignored.
                        BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                window.D3DImage = null;
                                window.overlayPresenter = null;
                                window.IsEmptyWindowForEditing = true;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same reset that SetD3DImagesForOverlayWindows queues when a camera
        /// disappears: no image, no presenter, empty-editing mode. Exceptions are ignored.
        /// </summary>
        void OverlayWindow_Remove(GameCapture.Controls.WPF.OverlayWindow window)
        {
            try
            {
                window.D3DImage = null;
                window.overlayPresenter = null;
                window.IsEmptyWindowForEditing = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The reported ID is passed to the delegate installed by StartWebcamPresenter. Overlay
        /// editing is re-enabled when edit mode is active. The ID is then saved as the selected
        /// webcam, which happens even when no delegate is set.
        /// </summary>
        void WebcamFormatChanged(OverlayPresenter presenter, VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE response)
        {
            if (presenter.WebcamStartedDelegate != null)
                presenter.WebcamStartedDelegate(response.uniqueId);

            if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                EnableOverlayEditing(true);

            Game.Settings.Webcam_SelectedDeviceId = response.uniqueId;
        }

        /// <summary>
        /// On success, the files in directory are imported into the selected scene's slot, and the
        /// windows are rebuilt on the UI thread. The directory is deleted on both success and
        /// failure.
        /// </summary>
        void ImportScene_Completed(bool ret, string directory)
        {
            if (ret)
            {
                // Captured in a local so the deferred delegate reloads and thumbnails the same
                // scene that was imported, even if selectedSceneIndex changes before it runs.
                int sceneNameNumber = selectedSceneIndex;

                Obvoto.VideoCapture.COverlayManager.ImportScene(sceneNameNumber, directory);

                this.BeginInvoke((MethodInvoker)delegate
                {
                    // Keeps the previous overlay set in undoOverlaySet and clears currentOverlaySet before windows are
                    // removed and the scene reloads.
                    undoOverlaySet = currentOverlaySet;
                    currentOverlaySet = null;

                    if (overlayWindows != null)
                    {
                        // Copies overlayWindows first because RemoveOverlayWindow is called per window, and
                        // removing from the collection while enumerating it would invalidate the
                        // enumerator.
                        List<GameCapture.Controls.WPF.OverlayWindow> windows = new List<GameCapture.Controls.WPF.OverlayWindow>();
                        foreach (GameCapture.Controls.WPF.OverlayWindow window in overlayWindows)
                            windows.Add(window);

                        foreach (GameCapture.Controls.WPF.OverlayWindow window in windows)
                            RemoveOverlayWindow(window);
                    }

                    // Because the list is emptied before the reload, any windows in it afterwards
                    // come from Overlays_LoadScene.
                    overlayWindows.Clear();
                    Overlays_LoadScene(sceneNameNumber, true, false);

                    // Each reloaded window is marked dirty before the panel is shown and the
                    // thumbnail is built.
                    for (int i = 0; i < overlayWindows.Count; i++)
                        overlayWindows[i].IsDirty = true;

                    Game.UiManager.MainForm.ShowOverlayPanel(true, this.overlayWindows);

                    CreateOverlayThumbnail(sceneNameNumber);
                });
            }

            Obvoto.BaseClasses.Common.SafeDeleteDirectory(directory);
        }

        /// <summary>
        /// If Initialize fails, nothing is started and no delegate is installed. The settings start
        /// from default, so unset fields are zero. The presenter Id serves as both the webcam ID
        /// and the overlay's unique ID. Preview is tied to the main form's handle with the
        /// configured delay offset.
        /// </summary>
        void StartWebcamPresenter(OverlayPresenter webcamPresenter, uint overlayId, StringDelegate webcamStarted)
        {
            if (webcamPresenter.Initialize() == false)
                return;

            VIDEO_CAPTURE_WEBCAM_SETTINGS webcamSettings = default(VIDEO_CAPTURE_WEBCAM_SETTINGS);
            webcamSettings.webcamId = webcamPresenter.Id;
            webcamSettings.overlaySettings.uniqueId = webcamPresenter.Id;
            webcamSettings.overlaySettings.previewWindow = Game.UiManager.MainForm.Handle;
            webcamSettings.overlaySettings.customPresenter = webcamPresenter.CustomPresenterInterface;
            webcamSettings.overlaySettings.delayOffsetMs = Game.Settings.Webcam_DelayOffsetMs;
            webcamSettings.overlaySettings.overlayId = overlayId;
            Game.VideoCaptureApi.Webcam_Start(ref webcamSettings);

            // Installed only after Webcam_Start returns. When called, it first forwards the ID to
            // webcamStarted. Then, under overlaySetLock, it sets live preview to match
            // overlayEditModeActive, but only if the current set contains a webcam.
            webcamPresenter.WebcamStartedDelegate = delegate(string _webcamId)
            {
                if (webcamStarted != null)
                    webcamStarted(_webcamId);

                lock (overlaySetLock)
                {
                    if (currentOverlaySet != null && currentOverlaySet.ContainsWebcam())
                        Game.VideoCaptureApi.Webcam_EnableLivePreview(overlayEditModeActive);
                }
            };
        }

        /// <summary>
        /// Creates a webcam overlay and a window for presenter; a null or empty uniqueId aborts.
        /// The window is added to overlayWindows, to overlayPanel and to MainForm.OverlayPanel.
        /// windowCreated runs before live preview is enabled. Errors are traced, and the COverlay
        /// is disposed because the window keeps only its ID.
        /// </summary>
        void Overlays_CreateVideoOverlayFromPresenter(OverlayPresenter presenter, GameCapture.Controls.WPF.OverlayPanel overlayPanel, OverlayWindowDelegate windowCreated, string uniqueId)
        {
            if (uniqueId == null || uniqueId.Length == 0)
                return;

            COverlay wOverlay = null;
            // The saved geometry is used unless all four values hold -1. Location (-1,-1) with
            // size (-1,-1) takes the default overload. Width 200 with everything else -1 uses the
            // saved values, and so does x 10 with width -1.
            if (!(webcamOverlayLocation.x == -1d && webcamOverlayLocation.y == -1d && webcamOverlaySize.height == -1d) || !(webcamOverlaySize.width == -1d))
                wOverlay = Overlays_CreateWebcamOverlay(presenter, webcamOverlayLocation, webcamOverlaySize, webcamOverlayAspectRatio);
            else
                wOverlay = Overlays_CreateWebcamOverlay(presenter);

            bool wOverlayCreated = wOverlay != null;

            GameCapture.Controls.WPF.OverlayWindow window = null;
            if (wOverlayCreated)
            {
                try
                {
                    window = new GameCapture.Controls.WPF.OverlayWindow(this, wOverlay.GetId(), OverlayWindowClosed, false, false, null, null, null, false);

                    window.IsDirty = true;
                    window.UpdateCurrentOverlaySet();

                    window.D3DImage = presenter.D3DImage;
                    window.overlayPresenter = presenter;

                    overlayWindows.Add(window);

                    overlayPanel.AddOverlay(window);

                    if (windowCreated != null)
                        windowCreated(window);

                    // finally, let our presenter know its ready to draw.
                    presenter.LivePreviewEnabled = true;

                    MainForm.OverlayPanel.AddOverlay(window);
                }
                catch (Exception exc)
                {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, exc.Message);
                    wOverlayCreated = false;
                }
            }
            // Runs whether or not the window was built. If Overlays_CreateWebcamOverlay returned
            // null, there is nothing to dispose.
            if (wOverlay != null)
                wOverlay.Dispose();
            wOverlay = null;
        }

        static void SetSceneThumbnail(SceneControl cv, Image thumbnail)
        {
            cv.Thumbnail = thumbnail;
        }

        /// <summary>
        /// The success flag is ignored, so onSaveComplete runs after a failed save as well,
        /// provided it is not null.
        /// </summary>
        static void OnSaveSceneComplete(bool success, VoidDelegate onSaveComplete)
        {
            if (onSaveComplete != null)
                onSaveComplete();
        }

        /// <summary>
        /// Builds a window for the overlay that currentOverlaySet maps to webcamId.
        /// currentOverlaySet is checked again inside the lock in case it changed after the outer
        /// check. The window's placement is saved into the webcamOverlay fields, which
        /// Overlays_CreateVideoOverlayFromPresenter later reuses.
        /// </summary>
        void CreateWebcamOverlayWindow(string webcamId, BoolDelegate onComplete)
        {
            if (webcamId != null && webcamId.Length > 0 && currentOverlaySet != null)
            {
                COverlay overlay = new COverlay();
                lock (overlaySetLock)
                {
                    if (currentOverlaySet != null)
                    {
                        Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, gi.csi(49930));
                        currentOverlaySet.GetOverlayByID(currentOverlaySet.GetOverlayIDForWebcam(webcamId), overlay);
                    }
                }

                COverlaySource source = overlay.GetOverlaySourceForUI();

                if (webcamPresenters.Count > 0)
                {
                    //--------------------------------------------------
                    // Find our presenter for this overlay
                    //--------------------------------------------------
                    OverlayPresenter presenter = null;
                    bool found = false;
                    foreach (OverlayPresenter op in webcamPresenters)
                    {
                        if (op.Id == source.mWebcamId)
                        {
                            presenter = op;
                            found = true;
                            break;
                        }
                    }

                    // With no Id match, the first presenter is used. When ONEWEBCAMONLY is set,
                    // the source's webcam ID is also rewritten to that presenter's Id.
                    if (!found)
                    {
                        presenter = webcamPresenters[0];
                        Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Warning, gi.csi(49998));
                        if (ONEWEBCAMONLY)
                        {
                            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Warning, gi.csi(50052) + webcamPresenters[0].Name);
                            source.mWebcamId = webcamPresenters[0].Id;
                        }
                    }

                    GameCapture.Controls.WPF.OverlayWindow window = new GameCapture.Controls.WPF.OverlayWindow(this, overlay.GetId(), OverlayWindowClosed, false, false, null, null, null, false);
                    if (window != null)
                    {
                        if (presenter != null)
                        {
                            window.D3DImage = presenter.D3DImage;
                            presenter.LivePreviewEnabled = true;
                            window.overlayPresenter = presenter;
                        }

                        overlayWindows.Add(window);
                        window.UpdateCurrentOverlaySet();
                        MainForm.OverlayPanel.AddOverlay(window);

                        webcamOverlayWindow = window;
                        if (webcamOverlayWindow != null)
                        {
                            // These values feed the -1 sentinel test in
                            // Overlays_CreateVideoOverlayFromPresenter, so a recreated webcam
                            // overlay takes this window's cropped location, size and aspect ratio.
                            webcamOverlayLocation = webcamOverlayWindow.OverlayLocationWithCropping;
                            webcamOverlaySize = webcamOverlayWindow.OverlaySize;
                            webcamOverlayAspectRatio = webcamOverlayWindow.OverlayAspectRatio;
                        }
                    }
                }
                else
                {
                    // With no presenters at all, an empty placeholder window is created instead;
                    // it is added to overlayWindows but not to the main overlay panel.
                    GameCapture.Controls.WPF.OverlayWindow emptyWindow = new GameCapture.Controls.WPF.OverlayWindow(this, overlay.GetId(), OverlayWindowClosed, true, false, null, null, null, false);
                    if (emptyWindow != null)
                    {
                        overlayWindows.Add(emptyWindow);
                        emptyWindow.UpdateCurrentOverlaySet();
                        webcamOverlayWindow = emptyWindow;
                    }
                }

                // Both are released once the windows exist, because each window was given only
                // overlay.GetId().
                source.Dispose();
                overlay.Dispose();
                source = null;
                overlay = null;

                // Reports true even when no presenter was bound. False is reported only for an
                // empty ID or a null currentOverlaySet.
                if (onComplete != null)
                    onComplete(true);
                return;
            }

            if (onComplete != null)
                onComplete(false);
        }

        /// <summary>
        /// Adds the selected scene's overlays to overlayTimeline at a time position, then pushes
        /// the timeline to the capture API. With emptyScene the scene is not loaded, so an empty
        /// set with only a friendly name is added. With atStart the event is placed at time 0.
        /// </summary>
        void AddOverlayTimelineEvent(bool emptyScene, bool atStart)
        {
            // timelineEventPending gates a single timeline event: it is cleared after a successful add, so a later
            // call does nothing until timelineEventPending is set again.
            if (timelineEventPending == false)
                return;

            try
            {
                Obvoto.VideoCapture.COverlaySet set = new Obvoto.VideoCapture.COverlaySet();
                // The scene is loaded at the output video size taken from outputFormat.
                if (!emptyScene)
                    Obvoto.VideoCapture.COverlayManager.LoadScene(selectedSceneIndex, new Obvoto.VideoCapture.EGCSize(outputFormat.videoWidth, outputFormat.videoHeight), set, false);

                set.mFriendlyName = string.Format(gi.csi(50106), selectedSceneIndex);

                // Example: with timeshift off, durationMs 12000 and offset 500, the event lands at
                // 12500; with offset -1 it lands at 12000.
                long time = 0L;
                // Events not at the start are timestamped from the timeshift position when
                // timeshift is on, otherwise from recordingStatistics.durationMs. The overlayTimelineOffsetMs offset is added unless it holds
                // the -1 sentinel.
                if (!atStart)
                {
                    if (Game.Settings.Application_EnableTimeshift)
                        time = currentPositionMs;
                    else
                        time = (long)recordingStatistics.durationMs;

                    if (overlayTimelineOffsetMs != -1L)
                        time += overlayTimelineOffsetMs;
                }

                overlayTimeline.AddEventWithoutBrowsers(set, time);

                // For an empty scene the traced count is 0, and the set is not queried.
                uint count = emptyScene ? 0u : set.GetCount();
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, string.Format(gi.csi(50092), count, currentPositionMs, maxPositionMs));

                set.Dispose();
                set = null;

                // Cleared only after the event has been added, so if anything above throws, the
                // flag stays set and a later call tries again.
                timelineEventPending = false;
                Game.VideoCaptureApi.UpdateOverlayTimeline(overlayTimeline);
            }
            catch (Exception exc)
            {
                // Exceptions are dumped rather than rethrown, so callers never see a failed add.
                Game.DumpException(exc, false, true);
            }
        }

        /// <summary>
        /// Always sleeps, even for a delay of 0, which only yields the time slice. Then it
        /// refreshes every browser overlay that has a native handle.
        /// </summary>
        void RefreshAllBrowserOverlays(int delayMs)
        {
            Thread.Sleep(delayMs);

            foreach (BrowserOverlaySourceInfo browser in browserOverlaySourceInfos.Where(element => element.handle != IntPtr.Zero))
                Game.VideoCaptureApi.BrowserOverlay_Refresh(browser.handle);
        }

        /// <summary>
        /// Works on a list supplied by the caller and sleeps only for a positive delay. Entries are
        /// matched by ordinal string equality on sourceID, and zero handles are not filtered out.
        /// </summary>
        static void RefreshBrowserOverlays(int delayMs, IEnumerable<BrowserOverlaySourceInfo> browsers, string sourceId)
        {
            if (delayMs > 0)
                Thread.Sleep(delayMs);

            foreach (BrowserOverlaySourceInfo browser in browsers)
            {
                if (sourceId == browser.sourceID)
                    Game.VideoCaptureApi.BrowserOverlay_Refresh(browser.handle);
            }
        }

        /// <summary>
        /// Matches the same way as RefreshBrowserOverlays, but uses browserOverlaySourceInfos,
        /// skips zero handles and calls Reload instead of Refresh.
        /// </summary>
        void ReloadBrowserOverlays(int delayMs, string sourceId)
        {
            if (delayMs > 0)
                Thread.Sleep(delayMs);

            foreach (BrowserOverlaySourceInfo browser in browserOverlaySourceInfos.Where(element => element.handle != IntPtr.Zero))
            {
                if (sourceId == browser.sourceID)
                    Game.VideoCaptureApi.BrowserOverlay_Reload(browser.handle);
            }
        }

        /// <summary>
        /// The status panel shows only when there is at least one viewer. The flow panel also stays
        /// visible while the upload progress bar is shown.
        /// </summary>
        void UpdateStreamingViewers(StreamingStatistics statistics)
        {
            labelStreamingViewers.Text = string.Format(Loc.GetString(gi.csi(52225)), string.Format(gi.csi(52263), statistics.numViews));

            bool visible = statistics.numViews > 0;
            panelStreamingStatus.Visible = visible;
            advancedFlowLayoutPanel1.Visible = visible || progressBarStreaming.Visible;

            // Example: the counts 3, -1 and 5 give a sum of 8 over 2 samples, an average of 4 and
            // a peak of 5.
            int views = statistics.numViews;
            // Negative counts are excluded from the running sum and sample count, so the average
            // concurrentViewersSum / concurrentViewersSamples ignores them. They still take part in the peak check below.
            if (views >= 0)
            {
                concurrentViewersSum = concurrentViewersSum + views;
                concurrentViewersSamples = concurrentViewersSamples + 1;
            }

            if (views > maxConcurrentViewers)
                maxConcurrentViewers = views;
        }

        void UpdateUploadProgress(int maximum, int value)
        {
            // The bar's range is 10% larger than maximum, truncated to an int: a maximum of 100
            // gives 110, so a value of 100 fills about 91% of the bar and values up to 110 are
            // accepted.
            progressBarStreaming.Maximum = (int)(maximum * 1.1);
            progressBarStreaming.Value = value;
        }
    }
}
