/*
 * Manages overlay scenes and the live overlay windows on the capture control bar. Selecting a
 * scene records it in settings and the scene scroller, resets the cached webcam placement and
 * queues a timeline event. Copying and pasting works on whole scene files and on single overlays
 * held in memory. Removing a window detaches it from the overlay set, the overlay panel and the
 * overlay manager. Most reads and writes of currentOverlaySet take overlaySetLock, and browser
 * refreshes wait on a background thread before calling back to the UI thread. Stream command
 * toggling and streaming control setup are also here.
 */
using System.IO;
using Obvoto.VideoCapture;
using System;
using System.Threading;
using WF = System.Windows.Forms;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using System.Linq;
using WPF = System.Windows.Controls;
using System.Text;
using System.Web;
using GameCapture.Controls;
using Application = System.Windows.Application;
using System.Windows.Media.Effects;
using System.Windows;
using GameCapture.Controls.WPF;
using Microsoft.WindowsAPICodePack.Taskbar;
using Obvoto.BaseClasses;
using System.Management;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.ApplicationInsights;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : WF.UserControl, GameCapture.Controls.IDrawableControl
    {
        public static CustomOverlayTemplateDescriptorVector GetOverlayTemplates()
        {
            // The empty vector is only a placeholder; GetTemplates replaces it. Only the custom
            // templates folder is read, not the folder from GetOverlayTemplatesFolder.
            CustomOverlayTemplateDescriptorVector templates = new CustomOverlayTemplateDescriptorVector();

            string templatesFolder = GetOverlayCustomTemplatesFolder();
            CustomOverlayTemplateManager templateManager = new CustomOverlayTemplateManager(templatesFolder);
            templates = templateManager.GetTemplates(); 

            return templates;
        }

        /// <summary>
        /// Makes idx the current scene in both the scroller and Game.Settings, then drops the
        /// cached webcam window and placement so the next webcam window takes its layout from the
        /// scene. It returns without doing anything if the scroller does not exist yet, if another
        /// selection is still running, or if the UI manager or settings are missing.
        /// </summary>
        private void SelectScene(int idx, bool isEmptyScene, bool scrollToSelection = false)
        {
            if (scrollablePanelScenes == null) return;            
            // selectingScene is set for the whole body, so a call that arrives while a selection
            // is running returns at once.
            if (selectingScene) return;
            if (Game.UiManager != null && Game.Settings != null)
            {
                Game.VideoCaptureApi.TraceIn(this.Name, "SelectScene");
                selectingScene = true;
                selectedSceneIndex = idx;
                SetLivePosition();
                Game.Settings.OverlayImages_SelectedScene = idx;
                // The scroller's ScrollToSelection flag is saved and restored around the index
                // change. A forced scroll then applies only to this selection and leaves the
                // user's setting as it was.
                bool scrollState = scrollablePanelScenes.ScrollToSelection;
                if(scrollToSelection) scrollablePanelScenes.ScrollToSelection = true;
                scrollablePanelScenes.SelectedIndex = idx;
                if(scrollToSelection) scrollablePanelScenes.ScrollToSelection = scrollState;
                // -1 in location, size and aspect ratio means no stored webcam placement.
                // SelectNewWebcam and OverlayWindowClosed fill these fields from a live window.
                webcamOverlayWindow = null;
                webcamOverlayLocation = new EGCPoint(-1, -1);
                webcamOverlaySize = new EGCSize(-1, -1);
                webcamOverlayAspectRatio = -1;
                //trace timeline
                StoreOverlayTimelineEvent(idx < 0 | isEmptyScene, false);
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, String.Format("Scene {0} selected at {1} milliseconds", idx, currentPositionMs));
                selectingScene = false;
                Game.VideoCaptureApi.TraceOut(this.Name, "SelectScene");
            }
        }

        private void ReloadScene()
        {
            // BeginInvoke posts the work to the UI thread and returns at once. The reload
            // therefore runs after the caller, for example PasteScene, has finished copying files.
            // Nothing happens if no scene is selected (index -1).
            this.BeginInvoke((MethodInvoker)(() => {
                if(selectedSceneIndex > -1)
                {
                    // The scene is reselected before Overlays_LoadScene reloads it, so the
                    // selection state and webcam cache are reset before the new scene content
                    // arrives.
                    SelectScene(selectedSceneIndex, false, false);
                    Overlays_LoadScene(selectedSceneIndex, true, false);
                } 
            })); 
        }

        private void StoreOverlayTimelineEvent(bool isEmptyScene, bool newTimeline)
        {
            {
                // With timeshift enabled, the timestamp arrives later through a playback state
                // request. The pending flag marks that an event is still waiting for that answer.
                timelineEventPending = true;
                //get timestamp from capture implementation
                if (Game.Settings.Application_EnableTimeshift)
                {
                    Game.VideoCaptureApi.Player_GetPlaybackState(-1 /*video*/, true /*getTime*/);
                    //we finalize the operation when we get the message log confirming that we have an updated timestamp
                }
                // The delegate is only built and stored in storeTimeLineDelegate here; another
                // part of the class invokes it. When it runs it takes overlaySetLock and logs each
                // missing piece of context by name.
                VoidDelegate d = () =>
                {
                    lock (overlaySetLock)
                    {
                        if (scrollablePanelScenes == null) LogEvent(Game.VideoCaptureApi, LogLevelType.log_Error, 0, "sceneScrollerPanel null");
                        if (Game.UiManager == null) LogEvent(Game.VideoCaptureApi, LogLevelType.log_Error, 0, "ApplicationManager.Instance null");
                        if (Game.Settings == null) LogEvent(Game.VideoCaptureApi, LogLevelType.log_Error, 0, "ApplicationManager.Instance.OverlayImages null");
                        if (currentOverlaySet == null) LogEvent(Game.VideoCaptureApi, LogLevelType.log_Error, 0, "overlaySetForWebcamsInLivePreview null");
                        bool contextOK = scrollablePanelScenes != null && Game.UiManager != null && Game.Settings != null && currentOverlaySet != null;
                        // The timestamp request is not sent again while an earlier event is still
                        // pending or while the context is incomplete.
                        bool reallyIgnore = timelineEventPending;
                        if (!contextOK) reallyIgnore = true;
                        if (!reallyIgnore)
                        {
                            timelineEventPending = true;
                            if (Game.Settings.Application_EnableTimeshift)
                            {
                                Game.VideoCaptureApi.Player_GetPlaybackState(-1 /*video*/, true /*getTime*/);
                            }
                        }
                    }
                };
                storeTimeLineDelegate = new VoidDelegate(d);
            }
        }

        private void CreateOverlayThumbnail(int idx)
        {
            // A failure to build the thumbnail is only traced by its message. The exception does
            // not reach the caller, so scene handling goes on without the thumbnail.
            try
            {
                Game.VideoCaptureApi.Preview_CreateOverlayThumbnail(idx);
            }
            catch (Exception e)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
            }
        }

        private void CreateAllOverlayThumbnails()
        {
            try
            {
                // Asks the capture API for thumbnails of scenes up to
                // GameCaptureGlobals.OVERLAYS_MAX_SCENES. Errors are traced and swallowed, as in
                // CreateOverlayThumbnail.
                Game.VideoCaptureApi.Preview_CreateAllOverlayThumbnails(GameCaptureGlobals.OVERLAYS_MAX_SCENES);                
            }
            catch (Exception e)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
            }
        }

        /// <summary>
        /// Takes an overlay window fully out of use: it leaves the current overlay set (when one
        /// exists), the overlay panel, COverlayManager and overlayWindows, and is then disposed. A
        /// null window is ignored, so callers can pass a lookup result without checking it.
        /// </summary>
        private void RemoveOverlayWindow(GameCapture.Controls.WPF.OverlayWindow overlayWindow)
        {
            if (overlayWindow != null)
            {
                if (currentOverlaySet != null) currentOverlaySet.Remove(overlayWindow.OverlayId);
                // Detaches the window from this control bar before it leaves the panel and overlay
                // manager, then it is hidden, dropped from overlayWindows, its browser stopped, and only last
                // disposed, so no step runs on a disposed window.
                overlayWindow.ResetParentControlBar(null);
                //remove this overlay from overlaypanel
                GameCapture.Controls.WPF.OverlayPanel p = Game.UiManager.MainForm.OverlayPanel;
                if(p != null) p.RemoveOverlay(overlayWindow);
                COverlayManager.RemoveOverlay(overlayWindow.OverlayId);
                overlayWindow.Visibility = System.Windows.Visibility.Collapsed;
                overlayWindows.Remove(overlayWindow);
                StopBrowserForOverlayWindow(overlayWindow);
                overlayWindow.Dispose();
            }
        }

        /// <summary>
        /// For each webcam presenter, looks up its overlay id in the current set, turns off its
        /// live preview and removes the matching window from the overlay panel. If the panel is
        /// missing, the presenters keep their preview state. A presenter with no window gets a null
        /// lookup, and RemoveOverlayWindow ignores it.
        /// </summary>
        private void RemoveAllWebcamOverlayWindows()
        {
            if (currentOverlaySet == null) return;

            foreach (OverlayPresenter webcam in webcamPresenters)
            {
                //remove window for overlay from current presenter list
                uint overlayID = currentOverlaySet.GetOverlayIDForWebcam(webcam.Id);
                {
                    GameCapture.Controls.WPF.OverlayPanel p = Game.UiManager.MainForm.OverlayPanel;
                    if (p != null)
                    {
                        webcam.LivePreviewEnabled = false;
                        GameCapture.Controls.WPF.OverlayWindow w = p.GetOverlayForId(overlayID);
                        RemoveOverlayWindow(w);
                    }
                }
            }
        }

        /// <summary>
        /// Returns DialogResult.None when the scene has no edits, so no dialog is shown. Otherwise
        /// the main form is activated first, so the yes/no/cancel prompt opens over it, and the
        /// user's choice is returned.
        /// </summary>
        private System.Windows.Forms.DialogResult SceneUnsavedChangesAlert()
        {
            DialogResult result = System.Windows.Forms.DialogResult.None;
            if (IsSceneEdited())
            {
                Game.UiManager.MainForm.Activate();
                String firstThreeButtonLabels = Loc.GetString("s_002003");
                String sceneName = Loc.GetString("s_002003");
                result = Game.UiManager.MainForm.ShowYesNoCancel("", firstThreeButtonLabels,
                    sceneName, Loc.GetString("s_000G0M"), Loc.GetString("s_006D13"), Loc.GetString("s_000GQ2"), MessageBoxIcon.Question, true, "s_002003");
            }
            return result;
        }        

        private void EnableOverlayEditing(bool enable)
        {
            // The editing controls are only toggled when overlayEditingAllowed is set; otherwise their Enabled state
            // is left untouched.
            if (overlayEditingAllowed)
            {
                labelEditMode.Enabled = enable;
                buttonEditOverlaySet.Enabled = enable;
                buttonAddOverlayToScene.Enabled = enable;
                buttonNewScenes.Enabled = enable;
            }
        }
        /// <summary>
        /// Shows or hides the stream command controls and switches the canvas to match. Hiding
        /// saves the selected scene, empties the canvas, collapses the bar and stops the webcam.
        /// Showing restores the saved scene and asks for the output format again, which reloads the
        /// scene.
        /// </summary>
        public void EnableStreamCommandUI(bool show, bool initial = false)
        {
            // The initial call always applies the state, even if streamCommandUIShown already matches, so the
            // controls are set at least once at startup.
            if (streamCommandUIShown == show && !initial)
            {
                return;
            }
            streamCommandUIShown = show;
            buttonTitleBarCollapse.Visible = show;
            advancedLabel3.Visible = show;
            buttonEditOverlaySet.Visible = show;
            labelEditMode.Visible = show;
            if (!show)
            {
                // Remembers the selected scene before the canvas is emptied, so turning the stream
                // command back on restores it; -1 in savedSelectedScene means nothing is stored.
                savedSelectedScene = Game.Settings.OverlayImages_SelectedScene;
                // Scene index -1 loads no scene, so the canvas is empty while the stream command
                // is off.
                Overlays_LoadScene(-1, true);//empty canvas
                Game.Settings.Application_EnableStreamCommand = false;
                Game.UiManager.MainForm.CollapseControlBar(true);
                Game.UiManager.MainForm.ShowEditor(Game.UiManager.MainForm.CaptureSidebarActive ? BottomBar.ControlBar : BottomBar.Editor, true);
                StopWebcam(false);
            }
            else
            {
                if (!initial)
                {//by default scene and collapse flags are set in config file. Adjust them to the expected new state only in user driven changes of capture.
                    Game.Settings.Application_EnableStreamCommand = true;
                    if(savedSelectedScene != -1)
                    {
                        Game.Settings.OverlayImages_SelectedScene = savedSelectedScene;
                        selectedSceneIndex = savedSelectedScene;
                        savedSelectedScene = -1;
                    }
                    // initialSceneLoaded is cleared before Capture_GetOutputFormat, so the output
                    // format answer is handled as a first load and brings the restored scene back
                    // in.
                    initialSceneLoaded = false;
                    //force the refresh of output capture format (which in turn loads the scene)
                    Game.VideoCaptureApi.Capture_GetOutputFormat();
                    Game.UiManager.MainForm.CollapseControlBar(Game.Settings.Application_ControlBarCollpased);
                    Game.UiManager.MainForm.ShowEditor(Game.UiManager.MainForm.CaptureSidebarActive ? BottomBar.ControlBar : BottomBar.Editor, true);
                }                
            }
        }

        /// <summary>
        /// Joins extensions into a pattern list. Each entry adds "*.", the extension and ", ", and
        /// then only the final space is cut. For ["png", "jpg"] the result is "*.png, *.jpg,", and
        /// an empty list gives "".
        /// </summary>
        public static string GetExtensionsFromStringList(List<string> extensions)
        {
            string extension = "";
            foreach (string ext in extensions)
                extension = extension + "*." + ext + ", ";
            if (extension.Length > 0)
                extension = extension.Substring(0, extension.Length - 1);
            return extension;
        }

        /// <summary>
        /// Applies a new aspect ratio to the canvas and the game area of the current scene. If
        /// either one changed, it saves the scene, disposes every overlay window and reselects the
        /// scene to build new windows. It does nothing when there is no overlay set or no selected
        /// scene.
        /// </summary>
        private void AdjustAspectRatio(double newAspectRatio)
        {
            lock (overlaySetLock)
            {
                if (currentOverlaySet != null && selectedSceneIndex > -1)
                {
                    double oldGameAspectRatio = currentOverlaySet.GetGameAspectRatio();
                    double oldCanvasAspectRatio = currentOverlaySet.GetCanvasAspectRatio();

                    Boolean changed = false;

                    // Ratios are compared after truncating to thousandths. For example, 1.7777 and
                    // 1.7779 both give 1777 and count as equal, while 1.7777 and 1.7789 give 1777
                    // and 1778 and count as changed.
                    if((int)(oldCanvasAspectRatio * 1000) != (int)(newAspectRatio * 1000))
                    {
                        changed = true;
                        // Nested lock on overlaySetLock is already held by this thread; Monitor is
                        // re-entrant, so this does not deadlock.
                        lock (overlaySetLock)
                        {
                            currentOverlaySet.SetCanvasAspectRatio(newAspectRatio);
                        }
                    }

                    // The game ratio is checked separately from the canvas ratio. When only one of
                    // them differs from the new value, only that one is updated, but changed still
                    // triggers the full save and rebuild.
                    if ((int)(oldGameAspectRatio* 1000) != (int)(newAspectRatio * 1000))
                    {
                        changed = true;
                        currentOverlaySet.SetGameAspectRatio(newAspectRatio);
                    }

                    if (changed) 
                    {
                        // The scene is saved before its windows are disposed, so the positions and
                        // sizes the user set are written while the windows still exist.
                        Overlays_SaveScene(selectedSceneIndex, false); //the user may have changed the position/aspect ratio...
                        foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
                        {
                            StopBrowserForOverlayWindow(ow);
                            ow.Dispose();
                        }
                        overlayWindows.Clear();
                        // Reselecting the same index rebuilds the overlay windows cleared above;
                        // it runs inside the overlaySetLock lock, so SelectScene must not wait on another
                        // thread that needs overlaySetLock.
                        SelectScene(selectedSceneIndex, false);//force a refresh of current scene
                    }
                    // Stored even when nothing changed, so lastRequestedAspectRatio always holds the last requested
                    // ratio once a scene is loaded.
                    lastRequestedAspectRatio = newAspectRatio;
                }
            }
        }

        /// <summary>
        /// Replaces the webcam preview window with one for the given presenter. The old window's
        /// cropped location, size and aspect ratio are copied into the cached fields first, so the
        /// new window opens where the old one was.
        /// </summary>
        private void SelectNewWebcam(OverlayPresenter webcam)
        {
            if (webcamOverlayWindow != null)
            {
                //reflect the state in the current scene former overlay window in ControlBar, prior to destroying it, so that
                //the next cam preview can assume the new position.
                webcamOverlayLocation = webcamOverlayWindow.OverlayLocationWithCropping;
                webcamOverlaySize = webcamOverlayWindow.OverlaySize;
                webcamOverlayAspectRatio = webcamOverlayWindow.OverlayAspectRatio;
                RemoveOverlayWindow(webcamOverlayWindow);
            }
            // Removes every other webcam window, so at most one webcam preview stays on the panel
            // after the new one is created.
            RemoveAllWebcamOverlayWindows();
            if (!webcam.IsStarted)
            {
                // Overlay editing is turned off while the selected webcam is not started. When the
                // flag overlayEditingAllowed is false, this call changes nothing.
                EnableOverlayEditing(false);
            }
            NewWebcamOverlayWindow(webcam, ow =>
            {
                // webcamOverlayWindow is set in the callback, so it stays null until the new window has actually
                // been created.
                webcamOverlayWindow = ow;
            });
        }

        /// <summary>
        /// Handles a closed overlay window. Every closed overlay has its browser stopped and is
        /// taken out of the current set under overlaySetLock. Webcam overlays, when ONEWEBCAMONLY
        /// is set, also save the window's placement and turn off live preview for the presenter
        /// with the matching webcam id. Nothing happens at all when there is no current set.
        /// </summary>
        private void OverlayWindowClosed(uint overlayId, string browserID = "")
        {
            if (currentOverlaySet != null)
            {
                if (currentOverlaySet.ContainsWebcamOverlay(overlayId))
                {
                    if (ONEWEBCAMONLY)
                    {
                        if (webcamOverlayWindow != null)
                        {//if window closing is in the overlaySet, it was created by the scene machinery, not by the user.
                            //reflect the state in the current scene former overlay window in ControlBar, prior to destroying it, so that
                            //the next cam preview can assume the new position.
                            webcamOverlayWindow.OverlayAspectRatio = -1;
                            //save overlay state permanently, not only as it was prior to dragging it around
                            webcamOverlayLocation = webcamOverlayWindow.OverlayLocationWithCropping;
                            webcamOverlaySize = webcamOverlayWindow.OverlaySize;
                            webcamOverlayAspectRatio = webcamOverlayWindow.OverlayAspectRatio;
                            webcamOverlayWindow = null;
                        }
                        //when this webcam is needed again, it will be the one displayed in the editor, by overlayPanel setup
                        webcamOverlayAspectRatio = -1;  //next time this cam is selected, will load from preset configuration

                        string webcamID = currentOverlaySet.GetWebcamIDForOverlayID(overlayId);
                        foreach (OverlayPresenter camera in webcamPresenters)
                        {
                            if (camera.Id == webcamID)
                                camera.LivePreviewEnabled = false;
                        }
                    }
                }
                // browserID defaults to an empty string for overlays that have no browser;
                // StopBrowserWithID receives it unchanged.
                StopBrowserWithID(browserID);
                lock (overlaySetLock)
                {
                    currentOverlaySet.Remove(overlayId);
                }
            }
        }
        
        /// <summary>
        /// Time since the last recording was started.
        /// </summary>
        private TimeSpan TimeSpanSinceLastCapture()
        {
            return DateTime.Now - recordingStatistics.recordingStarted;
        }

        /// <summary>
        /// Waits on a new background thread and then brings the app to the front once. The wait
        /// comes from the seconds part of the time since recording started: 65 s gives 5 and waits
        /// 1000 ms, while 60 s gives 0 and waits 500 ms.
        /// </summary>
        private void RefreshAllWindows()
        {
            {
                int numberSeconds = 1000;
                var t = new Thread(() => { 
                    DateTime d = new DateTime(1, 1, 1).Add(TimeSpanSinceLastCapture());
                    // numberSeconds / 1000 is 1 at this point, so the shorter wait happens only
                    // when the seconds part is 0.
                    if (d.Second < numberSeconds / 1000) { numberSeconds = 500;}
                    Thread.Sleep(numberSeconds);                    
                   Game.UiManager.MainForm.BringAppToFrontShort();   
                });//attempting to focus the app with multiple throttled Show commands and a refresh at the end
                //fails with the exception of fixed height captures.
                t.Start();
            }
        }

        /// <summary>
        /// Waits delayMs on a new thread, then on the UI thread recaptures the browser of every
        /// overlay window whose source id equals id. The loop over windows runs once for each
        /// browser source that has a non-zero handle. With two such sources, each matching window
        /// is recaptured twice; with none, nothing is recaptured.
        /// </summary>
        public void RefreshBrowser(int delayMs, String id)
        {
            {
                // The filter is lazy and runs on the UI thread after the delay, so it sees browserOverlaySourceInfos
                // as it is then, not at call time.
                IEnumerable<BrowserOverlaySourceInfo> filteredinfos = browserOverlaySourceInfos.Where(element => element.handle != IntPtr.Zero);
                var t = new Thread(() =>
                {
                    Thread.Sleep(delayMs);
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                    foreach (BrowserOverlaySourceInfo info in filteredinfos)
                    {//refresh all instances of this page
                        foreach (GameCapture.Controls.WPF.OverlayWindow w in overlayWindows)
                        {
                            // Runs on the UI thread; only the delay is spent on the background
                            // thread.
                            if(w.overlaySourceInfoID == id)
                                w.RecaptureHWNChromeBrowser();
                        }
                    }
                    }));
                });
                t.Start();
            }
        }

        /// <summary>
        /// ReloadBrowserOverlays runs on a new background thread, so the delay inside it does not
        /// block the caller.
        /// </summary>
        public void ReloadBrowser(int delayMs, String id)
        {
            {
                var t = new Thread(() =>
                {
                    ReloadBrowserOverlays(delayMs, id);
                });
                t.Start();
            }
        }

        /// <summary>
        /// The change is made under overlaySetLock like the other overlay set accesses. It does
        /// nothing when no scene set is loaded.
        /// </summary>
        public void MoveOverlayOneTowardsFront(uint overlayID)
        {
            lock (overlaySetLock)
            {
                if (currentOverlaySet != null)
                {
                    currentOverlaySet.MoveOverlayOneTowardsFront(overlayID);
                }
            }
        }
        /// <summary>
        /// Same as MoveOverlayOneTowardsFront but in the other direction; it does nothing without a
        /// set.
        /// </summary>
        public void MoveOverlayOneTowardsBack(uint overlayID)
        {
            lock (overlaySetLock)
            {
                if (currentOverlaySet != null)
                {
                    currentOverlaySet.MoveOverlayOneTowardsBack(overlayID);
                }
            }
        }

        /// <summary>
        /// Reads size and ratio under one lock, so both come from the same set. Without a set it
        /// returns false with -1 values in both outputs.
        /// </summary>
        public bool GetCanvasSizeAndAspectRatio(out EGCSize canvasSize, out double canvasAspectRatio)
        {
            lock (overlaySetLock)
            {
                if (currentOverlaySet != null)
                {
                    canvasSize = currentOverlaySet.GetCanvasSize();
                    canvasAspectRatio = currentOverlaySet.GetCanvasAspectRatio();
                    return true;
                }
                else
                {
                    canvasSize = new EGCSize(-1,-1);
                    canvasAspectRatio = -1;
                    return false;
                }
            }
        }
        /// <summary>
        /// With a set, overlay is always a new COverlay, even when the id is not found. The return
        /// value from the set is the only sign of success. Without a set, overlay is null and the
        /// result is false.
        /// </summary>
        public bool GetOverlayByID(uint overlayID, out COverlay overlay)
        {
            lock (overlaySetLock)
            {
                if (currentOverlaySet != null)
                {
                    overlay = new COverlay();
                    return currentOverlaySet.GetOverlayByID(overlayID, overlay);
                }
                else
                {
                    overlay = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the path as the overlays folder, then the web templates folder, then the
        /// templates folder. GetOverlayCustomTemplatesFolder differs only in the last part.
        /// </summary>
        public static string GetOverlayTemplatesFolder()
        {
            return Path.Combine(Game.GetOverlaysFolder(), GameCaptureGlobals.OVERLAY_TEMPLATES_WEB_FOLDER, GameCaptureGlobals.OVERLAY_TEMPLATES_FOLDER);
        }

        public static string GetOverlayCustomTemplatesFolder()
        {
            return Path.Combine(Game.GetOverlaysFolder(), GameCaptureGlobals.OVERLAY_TEMPLATES_WEB_FOLDER, GameCaptureGlobals.OVERLAY_TEMPLATES_CUSTOM_FOLDER);
        }

        public void SaveScene(bool doNotLoadSceneAfterSave = false)
        {
            // UpdateOverlayWindows runs before the save. The save always targets
            // selectedSceneIndex, and the flag is passed on to Overlays_SaveScene.
            UpdateOverlayWindows();
            Overlays_SaveScene(selectedSceneIndex, doNotLoadSceneAfterSave);
        }

        /// <summary>
        /// Copies the scene file and its polygons file, which has the same name with
        /// POLYGONS_EXTENSION, to fixed copy names in the same folder, overwriting any earlier
        /// copy. Any exception, such as a failed copy, is swallowed before sceneCopied is set, so
        /// the paste items stay as they were.
        /// </summary>
        public void CopyScene(int index)
        {
            try
            {
                //copy the edsx and polxml file to retain copy-paste buffer
                string source_edsx = COverlayManager.GetSceneFilename(index);
                string source_polxml = Path.ChangeExtension(source_edsx, GameCaptureGlobals.POLYGONS_EXTENSION);
                string target_folder = Path.GetDirectoryName(source_edsx);
                string target_edsx = Path.Combine(target_folder, GameCaptureGlobals.COPIED_OVERLAY_FILENAME);
                string target_polxml = Path.Combine(target_folder, GameCaptureGlobals.COPIED_OVERLAY_POLYGONS_FILENAME);
                // A missing source file is skipped, so a scene without polygons copies only its
                // scene file.
                if (File.Exists(source_edsx)) File.Copy(source_edsx, target_edsx, true);
                if (File.Exists(source_polxml)) File.Copy(source_polxml, target_polxml, true);
                sceneCopied = true;
                foreach (WF.ToolStripMenuItem wf in pasteSceneMenuItems)
                {
                    wf.Enabled = sceneCopied;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the fixed copy files back over the scene at index, which is the reverse of
        /// CopyScene. When that scene is the selected one, edit mode is turned off before the files
        /// change, and the scene is reloaded afterwards on the UI thread.
        /// </summary>
        public void PasteScene(int index)
        {
            try
            {
                bool reloadScene = (selectedSceneIndex == index);
                if (reloadScene) ActivateEditMode(false, false, true);
                string source_edsx = COverlayManager.GetSceneFilename(index);
                string source_polxml = Path.ChangeExtension(source_edsx, GameCaptureGlobals.POLYGONS_EXTENSION);
                string target_folder = Path.GetDirectoryName(source_edsx);
                string target_edsx = Path.Combine(target_folder, GameCaptureGlobals.COPIED_OVERLAY_FILENAME);
                string target_polxml = Path.Combine(target_folder, GameCaptureGlobals.COPIED_OVERLAY_POLYGONS_FILENAME);
                if (File.Exists(target_edsx)) File.Copy(target_edsx, source_edsx, true);
                if (File.Exists(target_polxml)) File.Copy(target_polxml, source_polxml, true);
                // The thumbnail is reloaded for every paste, whether or not the scene is selected,
                // so the scroller shows the pasted content.
                LoadOVThumbnail(index);
                if (selectedSceneIndex == index) ReloadScene();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stores the overlay of the active window with the given id as the copy buffer and enables
        /// Paste on every window's menu. The panel's context menu and the registered paste items
        /// are only set up once a copied overlay exists.
        /// </summary>
        public void CopySingleOverlay(uint overlayId)
        {
            foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
            {
                if(ow.IsActiveOverlay)
                {
                    if (ow.OverlayId == overlayId)
                        copiedOverlay = ow.GetCurrentOverlay();
                }
                // Paste is enabled on every window even when no overlay matched the id and copiedOverlay
                // stays unset from before.
                ow.miPaste.IsEnabled = true;
            }
            if (!IsCopiedOverlayAvailable()) return;

            AddPasteOverlayToOverlayPanel();
            foreach (WF.ToolStripMenuItem wf in pasteOverlayMenuItems)
            {
                wf.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a copy of the buffered overlay to the current set and opens a window for it based
        /// on its source type. Image overlays, the listed browser kinds and webcams get a window;
        /// other types are only added to the set. Errors are swallowed.
        /// </summary>
        public void PasteSingleOverlay()
        {
            try
            {
                if (IsCopiedOverlayAvailable())
                {
                    // Built from the copied overlay rather than reusing copiedOverlay, so repeated pastes
                    // each add a separate overlay.
                    COverlay newOverlay = new COverlay(copiedOverlay, true);

                    if (currentOverlaySet != null ) 
                    {
                        lock (overlaySetLock)
                        {                            
                            currentOverlaySet.Add(newOverlay);                            
                        }
                    }
                    // The window is created even when currentOverlaySet is null; in that case the
                    // overlay exists only as a window.
                    OverlayType currentSourceType = newOverlay.GetOverlaySourceForUI().mType;
                    if (currentSourceType == OverlayType.VideoImageOverlay)
                        AddOverlayWindowImage(newOverlay);
                    else if (currentSourceType == OverlayType.Video)
                    {
                        VideoOverlayType vType = newOverlay.GetOverlaySourceForUI().mVideoType;
                        if (vType == VideoOverlayType.LBrowserWindow || vType == VideoOverlayType.LBrowserPage || vType == VideoOverlayType.ACEFBrowserPage || vType == VideoOverlayType.ChromaBrowserPage
                            || vType == VideoOverlayType.SysBrowserPage)
                            AddOverlayWindowBrowser(newOverlay,true, true);
                        else if (vType == VideoOverlayType.WebCam) AddOverlayWindowWebcam(newOverlay, null); 
                    }
                    // Edit mode is turned off and then on with the same flags, so the editor picks
                    // up the newly added window.
                    ActivateEditMode(false, true, true);
                    ActivateEditMode(true, true, true);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Replaces the overlay panel's context menu with a new menu holding a single item. Any
        /// earlier menu on the panel is dropped each time this runs. OverlayPanelMenuItem_Click
        /// handles the item.
        /// </summary>
        private void AddPasteOverlayToOverlayPanel()
        {
            Game.UiManager.MainForm.OverlayPanel.ContextMenu = new WPF.ContextMenu() { };
            System.Windows.Controls.MenuItem undo = new System.Windows.Controls.MenuItem() { };
            undo.Header = Loc.GetString("s_009P51");
            undo.Click += new System.Windows.RoutedEventHandler(OverlayPanelMenuItem_Click);
            Game.UiManager.MainForm.OverlayPanel.ContextMenu.Items.Add(undo);
        }
        /// <summary>
        /// Items registered here are enabled by CopyScene once a scene has been copied.
        /// </summary>
        public void AddPasteSceneMenuItemToList(WF.ToolStripMenuItem item)
        {
            pasteSceneMenuItems.Add(item);
        }

        public void AddPasteOverlayMenuItemToList(WF.ToolStripMenuItem item)
        {
            pasteOverlayMenuItems.Add(item);
        }

        /// <summary>
        /// The copy buffer is filled only by CopySingleOverlay, so this is false until an overlay
        /// has been copied.
        /// </summary>
        public bool IsCopiedOverlayAvailable()
        {
            if (copiedOverlay == null) return false;
            return true;
        }

        /// <summary>
        /// Loads the scene only when it differs from the current one; passing the selected index
        /// does nothing. Unlike the private overload, selection here goes through
        /// Overlays_LoadScene.
        /// </summary>
        public void SelectScene(int sceneIndex)
        {
            if (sceneIndex != selectedSceneIndex)
            {
                Overlays_LoadScene(sceneIndex, true);
            }
        }

        public bool SpinnerVisible
        {
            get { return buttonStreamingToggle.LoadingIconEnabled; }
        }
        
        public bool StreamingProgressVisible
        {
            get { return progressBarStreaming.Visible; }
        }
        public int StreamingProgressValue
        {
            get { return progressBarStreaming.Value; }
        }

        /// <summary>
        /// Returns false before the toggle button exists, instead of throwing.
        /// </summary>
        public bool ToggleStreamingEnabled
        {
            get
            {
                if (buttonStreamingToggle == null) return false;
                return buttonStreamingToggle.Enabled;
            }
        }

        /// <summary>
        /// Creates the streaming statistics timer and the LED pulse timer (100 ms) in a disabled
        /// state, plus a cancellable background worker for streaming transitions. It then sets
        /// tooltips and runs UpdateControls_Streaming, so the timers and worker exist before any
        /// handler can use them.
        /// </summary>
        private void InitControls_Streaming()
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "InitControls_Streaming");

            timerStreamingStatistics = new System.Windows.Forms.Timer();
            timerStreamingStatistics.Tick += new System.EventHandler(this.timerStreamingStatistics_Tick);
            timerStreamingStatistics.Enabled = false;
            timerStreamingStatistics.Interval = streamingStatisticsIntervalMs;

            backgroundWorkerStreamingTransition = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerStreamingTransition.WorkerSupportsCancellation = true;
            backgroundWorkerStreamingTransition.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStreamingTransition_DoWork);

            timerPulsingLed = new System.Windows.Forms.Timer();
            timerPulsingLed.Tick += new System.EventHandler(this.timerPulsingLed_Tick);
            timerPulsingLed.Enabled = false;
            timerPulsingLed.Interval = 100; // millisecs

            labelStreamingProblem.AutoEllipsis = false;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Streaming Button Mouse Down Event Handler");

            Game.ToolTips.SetToolTip(buttonStreamingToggle, Loc.GetString("s_009P53"));
            Game.ToolTips.SetToolTip(labelStreamingViewers, Loc.GetString("s_009P54"));
            Game.ToolTips.SetToolTip(labelStreamingProblem, Loc.GetString("s_009P55"));
            
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Init UI buttons states");
            UpdateControls_Streaming();
            Game.VideoCaptureApi.TraceOut(this.Name, "InitControls_Streaming");
        }
    }
}
