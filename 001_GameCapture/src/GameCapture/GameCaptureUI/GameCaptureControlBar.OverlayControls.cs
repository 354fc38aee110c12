/*
 * Connects the control bar's scene strip and overlay editing to the video capture API.
 * InitControls_Overlays and InitApi_Overlays subscribe to API events and build one SceneControl
 * per scene slot. ReleaseControls_Overlays and ReleaseApi_Overlays remove those same handlers.
 * Selecting a scene can prompt about unsaved changes, rotate the ".prev" backup files, load the
 * scene and log usage statistics. Webcam and browser frame events are routed to the matching
 * OverlayPresenter, which receives get and release callbacks it uses to fetch and free a surface.
 * In stream-command mode the output-format handler loads the saved scene once after the preview
 * has started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using Microsoft.Win32;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        #region Init/Update/Show/Hide/Destroy

        /// <summary>
        /// Builds the scene strip and subscribes to the preview-level events. When
        /// scrollablePanelScenes is null it returns before subscribing anything.
        /// </summary>
        void InitControls_Overlays()
        {
			if (scrollablePanelScenes == null)
				return;

			Game.VideoCaptureApi.PreviewStarted += Api_PreviewStarted;
			Game.VideoCaptureApi.PreviewStopped += Api_PreviewStopped;
			Game.VideoCaptureApi.PreviewAspectRatioChanged += Api_PreviewAspectRatioChanged;
			Game.VideoCaptureApi.WebcamNewPreviewFrame += Api_WebcamNewPreviewFrame;
			Game.VideoCaptureApi.BrowserOverlayNewPreviewFrame += Api_BrowserOverlayNewPreviewFrame;

			// csConfig is created only to measure a SceneControl. Each scroll step moves half an
			// item width using integer division, so a 121-pixel item scrolls by 60.
			SceneControl csConfig = new SceneControl(this);
			scrollablePanelScenes.ScrollSize = csConfig.Width / 2;
			// Overlays stay hidden until Api_PreviewStarted or the first output-format event shows
			// them.
			Game.VideoCaptureApi.Preview_ShowOverlays(false);

			// Slot i gets Id i+1, so Ids are 1-based. selectedSceneIndex and thumbnail indices are
			// 0-based, and handlers subtract 1 to map back. Only the slot equal to
			// selectedSceneIndex starts selected.
			for (int i = 0; i < GameCaptureGlobals.OVERLAYS_MAX_SCENES; i++)
			{
				SceneControl csImage = new SceneControl(this);
				csImage.Id = i+1;
				csImage.LabelText = (i + 1).ToString();
				csImage.Selected = (i == selectedSceneIndex);
				scrollablePanelScenes.Items.Add(csImage);
				LoadOVThumbnail(i);
			}
			
			// Thumbnails are regenerated unless saved preview images are used. Results arrive
			// through the thumbnail events subscribed in InitApi_Overlays, which reload the
			// images.
			if (!GameCaptureFormMain.UseSavedMediaPreviewImages)
				CreateAllOverlayThumbnails();

            // lastCropping is the baseline that Api_VideoGetInputFormat compares against to decide
            // whether to reload the scene.
            lastCropping = Game.Settings.CurrentCropping;
        }

        /// <summary>
        /// Syncs tooltips, labels and enabled states with the capture state. It does nothing if
        /// either overlay button has not been created yet.
        /// </summary>
        public void UpdateControls_Overlays()
        {
			if (buttonEditOverlaySet == null)
				return;

			if (buttonAddOverlayToScene == null)
				return;

            bool editModeActive = Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode);

            // While edit mode is on, the title bar cannot be collapsed.
            if (editModeActive)
            {
                Game.ToolTips.SetToolTip(buttonEditOverlaySet, Loc.GetString("TP_OverlayMode"));
                labelEditMode.Text = Loc.GetString("TP_OverlayMode");
                buttonTitleBarCollapse.Enabled = false;
            }
            else
            {
                // Leaving edit mode while overlayEditModeActive is set turns that state off through ActivateEditMode
                // before the tooltips are set.
                if (overlayEditModeActive)
                    ActivateEditMode(false, true, false);
                Game.ToolTips.SetToolTip(buttonEditOverlaySet, Loc.GetString("TP_EditMode"));
                labelEditMode.Text = Loc.GetString("TP_EditMode");
                buttonTitleBarCollapse.Enabled = true;
            }

            buttonAddOverlayToScene.EnableBlend = false;
            buttonEditOverlaySet.EnableBlend = false;
            scrollablePanelScenes.SelectedIndex = selectedSceneIndex;

            // The scene strip, edit button, label and add button are usable only while the preview
            // runs. overlayEditingAllowed follows the same flag.
            bool previewRunning = Game.CaptureStateManager.HasState(StateCapture.PreviewRunning);
            scrollablePanelScenes.Enabled = previewRunning;
            buttonEditOverlaySet.Enabled = previewRunning;
            labelEditMode.Enabled = previewRunning;
            overlayEditingAllowed = previewRunning;
            buttonAddOverlayToScene.Enabled = previewRunning;

			// The new-scenes button depends only on edit mode, not on the preview.
			buttonNewScenes.Enabled = editModeActive;
            buttonAddOverlayToScene.EnableBlend = true;
            buttonEditOverlaySet.EnableBlend = true;

            // With no device initialized the webcam is stopped and initialSceneLoaded cleared, so the next
            // output-format event reloads the scene.
            if (!Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized))
            {
                StopWebcam(false);
                initialSceneLoaded = false;
            }


            // A positive count from scene import shows the button with that number, for example
            // "3", and a tooltip formatted with it. A count of zero hides the button and leaves
            // its text and tooltip as they were.
            if (mainForm != null && mainForm.SceneImport != null)
            {
                int newScenes = mainForm.SceneImport.GetNumNewScenes_Popover();
                if (newScenes > 0)
                {
                    buttonNewScenes.Text = newScenes.ToString();
                    Game.ToolTips.SetToolTip(buttonNewScenes, string.Format(Loc.GetString("TP_OverlayMode_ImportScenes"), newScenes));
                }
                buttonNewScenes.Visible = newScenes > 0;
            }
		}

		/// <summary>
		/// Turns off live preview on every webcam presenter before Webcam_Stop. Then it removes the
		/// handlers added in InitControls_Overlays and disposes and clears the presenters.
		/// </summary>
		void ReleaseControls_Overlays()
		{
			//stop webcam capture
			foreach (OverlayPresenter presenter in webcamPresenters)
				presenter.LivePreviewEnabled = false;

			Game.VideoCaptureApi.Webcam_Stop();
			Game.VideoCaptureApi.PreviewStarted -= Api_PreviewStarted;
            Game.VideoCaptureApi.PreviewStopped -= Api_PreviewStopped;
			Game.VideoCaptureApi.PreviewAspectRatioChanged -= Api_PreviewAspectRatioChanged;
			Game.VideoCaptureApi.WebcamNewPreviewFrame -= Api_WebcamNewPreviewFrame;
			Game.VideoCaptureApi.BrowserOverlayNewPreviewFrame -= Api_BrowserOverlayNewPreviewFrame;

            foreach (OverlayPresenter presenter in webcamPresenters)
                presenter.Dispose();
			webcamPresenters.Clear();
			
			// restore the current device's scene
			if (!Game.Settings.Application_EnableStreamCommand && savedSelectedScene != -1)
				Game.Settings.OverlayImages_SelectedScene = savedSelectedScene;
		}

        /// <summary>
        /// Subscribes to device, webcam, browser and thumbnail events, then requests the webcam
        /// list. The subscriptions come first so the Api_WebcamGetDevices reply has a handler.
        /// </summary>
        void InitApi_Overlays()
        {
            Game.VideoCaptureApi.CaptureGetOutputFormat += Api_CaptureGetOutputFormat;
			Game.VideoCaptureApi.VideoGetInputFormat += Api_VideoGetInputFormat;
			Game.VideoCaptureApi.WebcamGetDevices += Api_WebcamGetDevices;
			Game.VideoCaptureApi.WebcamStarted += Api_WebcamStarted;
			Game.VideoCaptureApi.WebcamStopped += Api_WebcamStopped;
			Game.VideoCaptureApi.WebcamDeviceAdded += Api_WebcamDeviceAdded;
			Game.VideoCaptureApi.WebcamDeviceRemoved += Api_WebcamDeviceRemoved;
			Game.VideoCaptureApi.WebcamFormatChanged += Api_WebcamFormatChanged;
			Game.VideoCaptureApi.BrowserOverlayStarted += Api_BrowserOverlayStarted;
			Game.VideoCaptureApi.PreviewOverlayThumbnailCreated += Api_PreviewOverlayThumbnailCreated;
			Game.VideoCaptureApi.PreviewAllOverlayThumbnailsCreated += Api_PreviewAllOverlayThumbnailsCreated;
		
			Game.VideoCaptureApi.Webcam_GetDevices(Game.Settings.Webcam_EnableSoftwareDevices);
        }

        /// <summary>
        /// Only a successful reply with a changed crop reloads the scene. lastCropping is updated
        /// before ReloadScene, so a later reply with the same crop does not reload again.
        /// </summary>
        void Api_VideoGetInputFormat(VideoCapture_VideoFormatResponse response)
        {
            if (response.success)
            {
                if (lastCropping != Game.Settings.CurrentCropping)
                {
                    // Cropping has changed. Reload scene now!
                    lastCropping = Game.Settings.CurrentCropping;
                    ReloadScene();
                }
            }
        }
		
		/// <summary>
		/// Removes the handlers that InitApi_Overlays added.
		/// </summary>
		void ReleaseApi_Overlays()
        {
			Game.VideoCaptureApi.CaptureGetOutputFormat -= Api_CaptureGetOutputFormat;
			Game.VideoCaptureApi.WebcamGetDevices -= Api_WebcamGetDevices;
			Game.VideoCaptureApi.WebcamStarted -= Api_WebcamStarted;
			Game.VideoCaptureApi.WebcamStopped -= Api_WebcamStopped;
			Game.VideoCaptureApi.WebcamDeviceAdded -= Api_WebcamDeviceAdded;
			Game.VideoCaptureApi.WebcamDeviceRemoved -= Api_WebcamDeviceRemoved;
			Game.VideoCaptureApi.WebcamFormatChanged -= Api_WebcamFormatChanged;
			Game.VideoCaptureApi.VideoGetInputFormat -= Api_VideoGetInputFormat;
			Game.VideoCaptureApi.BrowserOverlayStarted -= Api_BrowserOverlayStarted;
			Game.VideoCaptureApi.PreviewOverlayThumbnailCreated -= Api_PreviewOverlayThumbnailCreated;
			Game.VideoCaptureApi.PreviewAllOverlayThumbnailsCreated -= Api_PreviewAllOverlayThumbnailsCreated;
        }
        #endregion

        #region handler methods

        /// <summary>
        /// Only left clicks toggle edit mode.
        /// </summary>
        private void buttonEditOverlaySet_MouseClick(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button)
                return;

            ToggleEditModeButtonPressed();
        }

        /// <summary>
        /// The target state is the inverse of the current OverlayEditMode state. Leaving edit mode
        /// also refreshes all windows, and the scene strip gets focus in both directions.
        /// </summary>
        private void ToggleEditModeButtonPressed()
        {
            bool activateEditMode = !Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode);

            ActivateEditMode(activateEditMode, false, true);

            if (scrollablePanelScenes != null)
                scrollablePanelScenes.Focus();

            if (!activateEditMode)
            {
                RefreshAllWindows();
            }
        }

        /// <summary>
        /// Opens the add-overlay popover, first switching edit mode on if it is off. It returns
        /// early on a non-left click or a missing button, settings or API object.
        /// </summary>
        private void buttonAddOverlayToScene_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (buttonAddOverlayToScene == null)
                return;

            if (Game.Settings == null)
                return;

            if (Game.VideoCaptureApi == null)
                return;

            if (!Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                ToggleEditModeButtonPressed();

            // vid, pid and str describe the current capture device. With a negative device index
            // str stays empty, and no presenter is filtered out by name.
            ushort vid = 0;
            ushort pid = 0;
            var str = new StringBuilder(256);
            if (Game.Settings.CurrentDeviceIndex >= 0)
                Game.VideoCaptureApi.Device_GetId(Game.Settings.CurrentDeviceIndex, out vid, out pid, str, str.Capacity);

            // popoverWindow is declared before the loop so every action closure sees the window
            // assigned further down. The null check covers an action run before that assignment.
            PopoverWindow popoverWindow = null;

            var overlays = new List<OverlaySourcesListElement>();
            foreach (OverlayPresenter temp in webcamPresenters)
            {
                // Presenters whose Id contains the device text are left out of the webcam list.
                if (str.Length > 0 && temp.Id.Contains(str.ToString()))
                {
                    continue;
                }

                bool addedAlready = false;
                if (currentOverlaySet != null) 
                    addedAlready = currentOverlaySet.ContainsWebcam(temp.Id);

                // temp is the foreach variable, which C# gives a fresh copy per iteration, so each
                // action selects its own presenter.
                VoidDelegate action = delegate()
                {
                    if (popoverWindow != null)
                        popoverWindow.Close();

                    SelectNewWebcam(temp);
                };

                OverlaySourcesListElement overlayListElement = new OverlaySourcesListElement(temp.Name, addedAlready, action, "");
                overlays.Add(overlayListElement);

                // If webcam is running, then we need to stop it so preview window doesn't lock on webcam
                if (addedAlready)
                    temp.IsStarted = false;
            }

            // Opening the popover is reported to scene import, and the following update refreshes
            // the new-scenes badge.
            if (mainForm != null && mainForm.SceneImport != null)
            {
                mainForm.SceneImport.NotifyPopoverOpened();
                UpdateControls_Overlays();
            }

            // The popover receives the webcam entries plus one callback per overlay kind it can
            // add or import.
            var popoverCtrl = new GameCapture.Controls.WPF.PopoverAddOverlayToScene(overlays, AddImageToScene, AddSavedImageToScene, AddBrowserOverlayToScene, AddSavedBrowserOverlayToScene, ImportOverlayScene, AddTextOverlayToScene, AddSavedTextOverlayToScene, AddVideoOverlayToScene, AddSavedVideoOverlayToScene, AddCustomOverlayToScene);
            popoverWindow = new PopoverWindow(popoverCtrl, null);
            popoverWindow.Show(buttonAddOverlayToScene, null);
        }

        /// <summary>
        /// Raised for both selection and deselection of a scene item. selectingScene suppresses it
        /// while code is selecting a scene itself.
        /// </summary>
        private void scrollablePanelScenes_ItemSelectionChanged(ISelectableUserControl sender, bool selected)
        {
            if (selectingScene)
                return;

            // Check whether the executing code is the results of the selectedindex being set to the cancelled index.
            if (revertingSceneSelection)
            {
                revertingSceneSelection = false;
                return;
            }

            SceneControl item = sender as SceneControl;
            if (item != null)
            {
                // Converts the 1-based item Id to a 0-based index, so Id 3 becomes 2.
                int selectedId = item.Id - 1;
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Scene " + selectedId + ((selected) ? " selected" : " deselected"));
                bool changed = false;

                if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                {
                    // In edit mode a deselection re-selects the current scene and returns. The
                    // strip then reports the newly selected item in a separate event.
                    if (!selected)
                    {
                        //the one we are dehighlighting is the one we actually care about, so set the index of what is selected back to that
                        //the scrollable panel will immediately fire another event for what the actual item selected now is
                        SelectScene(selectedSceneIndex, false, false); // No Progressive Loading
                        return;
                    }
                    else if (selectedId != selectedSceneIndex)
                    {
                        // When user selects a DIFFERENT scene, make sure to save the current changes BEFORE switching!
                        DialogResult diagResult = SceneUnsavedChangesAlert();
                        if (diagResult == DialogResult.Cancel)
                        {
                            revertingSceneSelection = true;
                            scrollablePanelScenes.SelectedIndex = selectedSceneIndex;
                            return;
                        }
                        else if (diagResult == DialogResult.Yes)
                        {
                            UpdateOverlayWindows();
                            Overlays_SaveScene(selectedSceneIndex, false);
                            undoOverlaySet = null;
                        }
                        else if (diagResult == DialogResult.No)
                        {
                            if (undoOverlaySet != null && selectedSceneIndex >= 0)
                            {
                                Overlays_SaveScene(selectedSceneIndex, undoOverlaySet, false);
                                undoOverlaySet = null;
                            }
                        }

                        // Now copy the selected scene file to a new backup file
                        string backupFile = COverlayManager.GetSceneFilename(selectedSceneIndex) + ".prev";
                        string oFile = COverlayManager.GetSceneFilename(selectedId);
                        Common.SafeCopyFile(oFile, oFile + ".prev", true);
                        Common.SafeDeleteFile(backupFile);

                        changed = true;
                        // The overlay panel is cleared before loading and refilled from
                        // overlayWindows afterwards, but only when the scene actually changed.
                        mainForm.OverlayPanel.Clear();
                    }
                }

                // set our selected scene (or deselect)
                if (selected)
                    selectedSceneIndex = selectedId;
                else
                    selectedSceneIndex = -1;

                Overlays_LoadScene(selectedSceneIndex, true, false); // No Progressive Loading

                if (changed)
                    mainForm.OverlayPanel.UpdateOverlays(overlayWindows);

                // In edit mode the paste menu item is shown only on the item whose index matches
                // the selected scene.
                if (overlayEditModeActive)
                {
					foreach (SceneControl sc in scrollablePanelScenes.Items)
					{
						sc.ShowPasteOverlayMenuItem(sc.Id - 1 == selectedSceneIndex);
					}
				}
            }

            // After loading, the last requested aspect ratio is reapplied if one has been recorded
            // as a positive value.
            if (lastRequestedAspectRatio > 0.0)
                AdjustAspectRatio(lastRequestedAspectRatio);

            // On selection the overlays are counted for statistics. The copy is taken under
            // overlaySetLock, and counting runs outside the lock on that copy.
            if (selected && Game.VideoCaptureApi != null)
            {
				int nAllSourceCount = 0;
				int numWebcams = 0;
				int numChromakeyWebcams = 0;
				int numImages = 0;
				int numTexts = 0;
				int numVideos = 0;
                int numBrowsers = 0;
                int numChromakeyBrowsers = 0;
                int numCustomSources = 0;

                List<string> Services = new List<string>();

                COverlayVector overCopy;
                lock (overlaySetLock)
                {
                    overCopy = currentOverlaySet.GetCopyOfOverlaysForUI();
                }

                foreach (COverlay overlay in overCopy)
                {
					// Canvas and game overlays are skipped and do not count towards the total.
					if (overlay.IsCanvas())
						continue;

					if (overlay.IsGame())
						continue;

					// The order of checks decides the category: webcam, then image, text, video,
					// browser, and otherwise custom. Chroma key adds a second count only for
					// webcams and browsers. For example, a chroma-keyed webcam, two images and one
					// browser give a total of 4, with 1 webcam, 1 chroma webcam, 2 images and 1
					// browser.
					if (overlay.IsWebcam())
					{
						numWebcams++;
						if (overlay.mUseChromaKey) numChromakeyWebcams++;
					}
					else if (overlay.GetOverlaySourceVideoType() == VideoOverlayType.eVideoOverlayTypeImage || overlay.GetOverlaySourceVideoType() == VideoOverlayType.eVideoOverlayTypeImageMedia)
						numImages++;
					else if (overlay.GetOverlaySourceVideoType() == VideoOverlayType.eVideoOverlayTypeText)
						numTexts++;
					else if (overlay.GetOverlaySourceVideoType() == VideoOverlayType.eVideoOverlayTypeVideoMedia)
						numVideos++;
					else if (overlay.IsBrowser())
					{
						numBrowsers++;
                        if (overlay.mUseChromaKey) numChromakeyBrowsers++;
                        // Each browser overlay adds the service name derived from its resource
                        // path. The names are later joined into one sorted string.
                        var UriSource = overlay.GetOverlaySourceForUI().GetResourcePath();
                        Services.Add(GetServiceNameOfWebAddress(UriSource));
					}
					else
						numCustomSources++;

					nAllSourceCount++;
                }

                // The copy is disposed once counting is finished.
                overCopy.Dispose();

                String listOfServices = Obvoto.VideoCapture.UsageStatistics.Utils.CreateSortedItemListString(ref Services);

                string s_SceneGridName = currentOverlaySet.mFriendlyName;
                // The scene index is logged 1-based.
                int n_SelectedSceneIndex = selectedSceneIndex + 1;

                Game.UserStatistics.LogSceneSelected(nAllSourceCount, numCustomSources, numWebcams, numChromakeyWebcams, numBrowsers, numChromakeyBrowsers, listOfServices, numImages, numTexts, numVideos, s_SceneGridName, n_SelectedSceneIndex);
			}
        }

        private void OverlayPanelMenuItem_Click(object sender, EventArgs e)
        {
            PasteSingleOverlay();
        }

        #endregion

        #region API event handlers
        /// <summary>
        /// Ignores failed starts. The queued UI work shows overlays and, only with
        /// Debug_ShowStatistics, enables the sidebar statistics overlay.
        /// </summary>
        void Api_PreviewStarted(Obvoto.VideoCapture.VideoCapture_PreviewStartedResponse response)
        {
            if (!response.success)
                return;

            // previewStarted is set on the API thread, before the UI update is queued; the output-format
            // handler checks it before loading any scene.
            previewStarted = true;

            BeginInvoke((MethodInvoker)delegate
            {
                Game.VideoCaptureApi.Preview_ShowOverlays(true);
                if (!Game.Settings.Debug_ShowStatistics)
                    return;

                if (mainForm?.SidebarCapture != null)
                {
                    mainForm.SidebarCapture.EnableStatisticsOverlay(true);
                }
            });

            // UpdatePreviewDecoding runs directly on the calling thread, not inside the queued
            // delegate.
            UpdatePreviewDecoding();
        }

        /// <summary>
        /// Queues the UI-thread work that hides overlays, turns off the statistics overlay and
        /// resets the preview decoding state to Uninitialized.
        /// </summary>
        void Api_PreviewStopped(bool value)
        {
			BeginInvoke((MethodInvoker)delegate
			{
				Game.VideoCaptureApi.Preview_ShowOverlays(false);
				mainForm.SidebarCapture.EnableStatisticsOverlay(false);
				currentPreviewDecoding = PreviewDecoding.Uninitialized;
			});
        }

        /// <summary>
        /// Converts the size to a ratio, so 1920×1080 gives about 1.778. This is floating-point
        /// division, so a zero height yields Infinity or NaN rather than an exception.
        /// </summary>
        void Api_PreviewAspectRatioChanged(System.Drawing.Size aspectRatio)
        {
            double ar = (double)aspectRatio.Width / (double)aspectRatio.Height;
            AdjustAspectRatio(ar);
        }

        /// <summary>
        /// Reloads one thumbnail per successful response. Api_PreviewAllOverlayThumbnailsCreated
        /// reloads every slot whatever its success flag.
        /// </summary>
        void Api_PreviewOverlayThumbnailCreated(Obvoto.VideoCapture.VideoCapture_PreviewOvThumbnailResponse response)
        {
            if (!response.success)
                return;

            LoadOVThumbnail(response.index);
        }

        void Api_PreviewAllOverlayThumbnailsCreated(bool success)
        {
            for (int i = 0; i < GameCaptureGlobals.OVERLAYS_MAX_SCENES; i++)
                LoadOVThumbnail(i);
        }

        /// <summary>
        /// Sends the frame to the first started webcam presenter, if it has a custom presenter. Any
        /// exception from the lookup is caught and treated as no presenter. The presenter receives
        /// IntPtr.Zero as the overlay and the two webcam callbacks.
        /// </summary>
        void Api_WebcamNewPreviewFrame()
        {
            OverlayPresenter presenter = null;
            try
            {
                presenter = webcamPresenters.Find(element => element.IsStarted);
            }
            catch { }

            if (presenter == null)
                return;
            if (presenter.InternalCustomPresenter == null)
                return;

            presenter.InternalCustomPresenter.OnApiNewSurfaceArrived(IntPtr.Zero, WebcamGetPreviewFrame, WebcamReleasePreviewFrame);
        }

        /// <summary>
        /// Looks up the started presenter again at call time, then passes its crop, auto-aspect and
        /// effect settings to the API to fetch the surface. Without a started presenter it returns
        /// false and surface stays IntPtr.Zero.
        /// </summary>
        private bool WebcamGetPreviewFrame(IntPtr overlay, out IntPtr surface)
        {
            surface = IntPtr.Zero;
            OverlayPresenter presenter = null;

            try
            {
                presenter = webcamPresenters.Find(element => element.IsStarted);
            }
            catch { }

            if (presenter == null)
                return false;

            VideoCapture_NormalizedRect tmpCrop;
            bool tmpAutoAspect;
            VideoCapture_OverlayEffects tmpOverlayEffects;
            Overlay_GetEffectSettings(presenter, out tmpCrop, out tmpAutoAspect, out tmpOverlayEffects);
            return Game.VideoCaptureApi.Webcam_GetPreviewFrame(out surface, ref tmpCrop, tmpAutoAspect, ref tmpOverlayEffects);
        }

        /// <summary>
        /// The release counterpart passed with WebcamGetPreviewFrame.
        /// </summary>
        private void WebcamReleasePreviewFrame(IntPtr overlay)
        {
            Game.VideoCaptureApi.Webcam_ReleasePreviewFrame();
        }

        /// <summary>
        /// Browser frames are matched to a presenter through the native handle in
        /// browserOverlaySourceInfos. The same handle is passed on, so the callbacks fetch and
        /// release that overlay's surface.
        /// </summary>
        void Api_BrowserOverlayNewPreviewFrame(IntPtr overlay, bool success)
        {
            OverlayPresenter presenter = null;
            try
            {
                BrowserOverlaySourceInfo info = browserOverlaySourceInfos.Find((x) => { return x.handle == overlay; });
                if (info != null)
                    presenter = info.oPresenter;
            }
            catch { }

            if (presenter == null)
                return;
            if (presenter.InternalCustomPresenter == null)
                return;

            presenter.InternalCustomPresenter.OnApiNewSurfaceArrived(overlay, BrowserOverlayGetPreviewFrame, BrowserOverlayReleasePreviewFrame);

        }

        /// <summary>
        /// Like WebcamGetPreviewFrame, but the presenter is resolved by handle and the surface
        /// comes from that browser overlay.
        /// </summary>
        private bool BrowserOverlayGetPreviewFrame(IntPtr overlay, out IntPtr surface)
        {

            surface = IntPtr.Zero;
            OverlayPresenter presenter = null;

            try
            {
                BrowserOverlaySourceInfo info = browserOverlaySourceInfos.Find((x) => { return x.handle == overlay; });
                if (info != null)
                    presenter = info.oPresenter;
            }
            catch { }

            if (presenter == null)
                return false;

            VideoCapture_NormalizedRect tmpCrop;
            bool tmpAutoAspect;
            VideoCapture_OverlayEffects tmpOverlayEffects;
            Overlay_GetEffectSettings(presenter, out tmpCrop, out tmpAutoAspect, out tmpOverlayEffects);
            return Game.VideoCaptureApi.BrowserOverlay_GetPreviewFrame(overlay, out surface, ref tmpCrop, tmpAutoAspect, ref tmpOverlayEffects);

        }

        /// <summary>
        /// Releases the surface of the overlay identified by the handle.
        /// </summary>
        private void BrowserOverlayReleasePreviewFrame(IntPtr overlay)
        {
            Game.VideoCaptureApi.BrowserOverlay_ReleasePreviewFrame(overlay);
        }

        /// <summary>
        /// A successful reply always updates outputFormat. Scene loading below happens only in
        /// stream-command mode.
        /// </summary>
        void Api_CaptureGetOutputFormat(Obvoto.VideoCapture.VideoCapture_VideoFormatResponse response)
        {
            if (!response.success)
                return;

            outputFormat = response.format;

            if (!Game.Settings.Application_EnableStreamCommand)
                return;

            BeginInvoke((MethodInvoker)delegate
            {
                // The UI-thread delegate does nothing until Api_PreviewStarted has set
                // previewStarted.
                if (!previewStarted)
                    return;

                // On the first format event after the preview starts, the scene is loaded once;
                // later events reset the scene if fewer overlays than the two internal ones are left.
                lock (sceneLoadLock)
                {
                    if (!initialSceneLoaded)
                    {
                        initialSceneLoaded = true;
                        Game.VideoCaptureApi.Preview_ShowOverlays(true);
                        Overlays_LoadScene(Game.Settings.OverlayImages_SelectedScene, true, false);
                    }
                    else if (OverlayHelper.GetNumOverlays(false) < OverlayHelper.MAX_INTERNAL_OVERLAYS_COUNT)
                    {
                        // Looks like we lost all of our overlays, but we shouldn't have - reset the scene.
                        Overlays_ResetScene();
                    }
                }
            });
        }
        #endregion
    }


}
