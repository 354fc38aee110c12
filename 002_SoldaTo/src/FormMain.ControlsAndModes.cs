/*
 * Wires the main form's audio controls to the sound capture API and to the mode panel. Device,
 * peak-level and gain callbacks from SoldaToApi update cached endpoint lists or settings, then
 * post the control work to the form's thread through BeginInvoke. Two timers created in
 * InitControls poll the API for peak values and gain, and ReleaseControls disposes them. Choosing
 * a mode runs through SelectMode, which sets widget visibility from a SoundCaptureModeDescription
 * and then refreshes the checkboxes, inputs and outputs. All of this sits inside
 * BeginUpdate/EndUpdate brackets, which share the updatingUI flag so that nested brackets collapse
 * into the outermost one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using SoldaTo.Properties;
namespace SoldaTo
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles every device callback. Add and remove events refresh the cached
        /// audioInputs/audioOutputs lists, a format change requeues an AudioRouterCommand, and a
        /// default-device change is stored in settings. Control updates are posted with BeginInvoke
        /// rather than run here. Because the method is async, the awaits on the endpoint queries
        /// return to the caller before the lists are replaced.
        /// </summary>
        private async void Api_OnDeviceNotification(SoldaToApi.EVAD_AUDIO_ENDPOINT device,
            SoldaToApi.EVAD_CB_Message message)
        {
            bool deviceAdded = SoldaToApi.EVAD_CB_Message.EVAD_DEVICE_ADDED == message;
            bool deviceRemoved = SoldaToApi.EVAD_CB_Message.EVAD_DEVICE_REMOVED == message;
            bool updateDefaultDevices = false;
            if (deviceAdded)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Device added: " + device.InputName);
            }
            if (deviceRemoved)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Device removed: " + device.InputName);
            }
            switch (message)
            {
            case SoldaToApi.EVAD_CB_Message.EVAD_DEVICE_ADDED:
            case SoldaToApi.EVAD_CB_Message.EVAD_DEVICE_REMOVED:
                // The refresh runs only when the cached list's IsDeviceInList answer equals
                // deviceRemoved. For an add, that means IsDeviceInList returned false; for a
                // removal, it means it returned true. Otherwise the inputs are not re-queried.
                if (deviceRemoved == IsDeviceInList(device.Id, ref audioInputs))
                {
                    List<SoldaToApi.EVAD_AUDIO_ENDPOINT> inputs = await GetAudioEndpointsInput();
                    // The cached list is replaced, and the combo boxes rebuilt, only when the
                    // fresh query differs from it, so a duplicate notification causes no UI work.
                    if (!AreDeviceListsIdentical(ref inputs, ref audioInputs))
                    {
                        SoldaToApi.TraceLine(TraceLevel.Info, "Update inputs");
                        audioInputs = inputs;
                        base.BeginInvoke(new MethodInvoker(() =>
                        {
                            UpdateAudioInputs();
                        }));
                    }
                }
                // Same membership test as for inputs, but against audioOutputs. A single add or
                // remove event can therefore refresh both lists.
                if (deviceRemoved == IsDeviceInList(device.Id, ref audioOutputs))
                {
                    List<SoldaToApi.EVAD_AUDIO_ENDPOINT> outputs = await GetAudioEndpointsOutput();
                    if (!AreDeviceListsIdentical(ref outputs, ref audioOutputs))
                    {
                        SoldaToApi.TraceLine(TraceLevel.Info, "Update outputs");
                        audioOutputs = outputs;
                        // Only a change to the output list marks the default devices for
                        // reapplying. An input-only change never sets this flag.
                        updateDefaultDevices = true;
                        base.BeginInvoke(new MethodInvoker(() =>
                        {
                            UpdateAudioOutputs();
                        }));
                    }
                }
                break;
            case SoldaToApi.EVAD_CB_Message.EVAD_DEVICE_FMT_CHANGED:
                // Queued commands are dropped first, so after a format change only this newest
                // routing command is waiting when CheckForExecution runs.
                audioRouterInvoker.RemoveAllCommands();
                AudioRouterCommand command = new AudioRouterCommand(enabledApiAudioOutputs, audioOutputsLock);
                audioRouterInvoker.AddCommand(command);
                audioRouterInvoker.CheckForExecution();
                break;
            case SoldaToApi.EVAD_CB_Message.EVAD_DEFAULT_DEVICE_CHANGED:
                SoldaToApi.TraceLine(TraceLevel.Info, "Default device changed");
                SoldaToApi.TraceLine(TraceLevel.Info, "Store device as last default device");
                // The device is recorded as the last system default before any control update is
                // posted.
                Program.Settings.SystemDefaults_SetDevice(device);
                SoldaToApi.TraceLine(TraceLevel.Info, "Update audio device selection");
                // Capture devices refresh the input controls; all other devices refresh the output
                // controls.
                if (device.Capture)
                {
                    base.BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateAudioInputs();
                    }));
                }
                else
                {
                    base.BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateAudioOutputs();
                    }));
                }
                if (!device.Capture)
                {
                    // For a render device, the defaults are reapplied only when the changed role
                    // matches an enabled flag. A console-role change needs SetAsDefaultDeviceFlag,
                    // and a communication-role change needs SetAsDefaultCommunicationDeviceFlag.
                    if ((device.Role == SoldaToApi.EVAD_Role.EVAD_RoleConsole && Program.Settings.SetAsDefaultDeviceFlag) ||
                        (device.Role == SoldaToApi.EVAD_Role.EVAD_RoleCommunication && Program.Settings.SetAsDefaultCommunicationDeviceFlag))
                    {
                        SoldaToApi.TraceLine(TraceLevel.Info, "Set Sound Capture as default device");
                        updateDefaultDevices = true;
                    }
                }
                break;
            }
            // Both switch branches feed one posted block. The flags are read again when the block
            // runs on the form's thread, so a flag cleared in between skips both selections.
            if (updateDefaultDevices)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Update default device settings");
                base.BeginInvoke(new MethodInvoker(() =>
                {
                    if (Program.Settings.SetAsDefaultDeviceFlag ||
        Program.Settings.SetAsDefaultCommunicationDeviceFlag) {
                        SelectSystemDefaultDevice();
                        SelectSystemDefaultCommunicationDevice();
                    }
                }));
            }
        }
        /// <summary>
        /// Visible is read when the callback arrives, and nothing is posted for a hidden form.
        /// Channel 0 drives the left bar and channel 1 the right bar.
        /// </summary>
        private void Api_OnPeakLevels(SoldaToApi.EVAD_AUDIO_LEVEL peakValues)
        {
            if (Visible)
            {
                base.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateAudioLevelControl(ref imageProgressBarAudioLeft, peakValues.baseAudio[0]);
                    UpdateAudioLevelControl(ref imageProgressBarAudioRight, peakValues.baseAudio[1]);
                }));
            }
        }
        /// <summary>
        /// Only the first channel's value is used for the gain. It is converted by
        /// AudioGainFromSetting and compared before writing, so an unchanged gain causes no
        /// trackbar update or tooltip refresh.
        /// </summary>
        private void Api_OnEndpointLevels(SoldaToApi.EVAD_AUDIO_LEVEL endpointLevels)
        {
            if (Visible)
            {
                base.BeginInvoke(new MethodInvoker(() =>
                {
                    long valueGain = AudioGainFromSetting(endpointLevels.baseAudio[0]);
                    if (trackBarAudioGain.Value != valueGain)
                    {
                        // Setting the value inside an update bracket holds back layout and, when
                        // visible, redraw until the tooltip text also matches the new value.
                        bool update = BeginUpdate();
                        trackBarAudioGain.Value = valueGain;
                        UpdateAudioGainTooltip();
                        EndUpdate(update);
                    }
                }));
            }
        }
        /// <summary>
        /// Each tick only asks the API for peak values; the tick itself changes no control.
        /// </summary>
        private void timerPeakValues_Tick(object sender, EventArgs e)
        {
            SoldaToApi.GetPeakValues();
        }
        /// <summary>
        /// Ticks once per second (interval set in InitControls) and only asks the API for the
        /// current gain.
        /// </summary>
        private void timerAudioGain_Tick(object sender, EventArgs e)
        {
            SoldaToApi.GetGain();
        }


        #region Context Menu
        /**
        * Updates the context menu
        */
        private void UpdateContextMenu()
        {
            // Rebuilds the menu from scratch. Any earlier menu is disposed and nulled first, so
            // repeated calls do not leave old menus behind.
            SoldaToApi.TraceIn("FormMain", "UpdateContextMenu");
            if (contextMenu != null)
            {
                contextMenu.Dispose();
                contextMenu = null;
            }
            contextMenu = new ContextMenuStrip();
            // A failure to create the font is swallowed, and the menu keeps its default font.
            try
            {
                contextMenu.Font = new System.Drawing.Font("Segoe UI", 9f,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            }
            catch { }
            // The menu has three entries: Update, a separator, and About, whose localized text is
            // formatted with the long product name.
            AddContextMenuItem(ref contextMenu, Loc.GetString("FormMain_ContextMenu_Update"), Keys.None,
                ContextMenu_Update_Click);
            contextMenu.Items.Add("-");
            AddContextMenuItem(ref contextMenu, String.Format(Loc.GetString("FormMain_ContextMenu_About"),
                    SoldaTo.SoldaToGlobals.PRODUCT_NAME_LONG), 
                Keys.None, ContextMenu_About_Click);
            SoldaToApi.TraceOut("FormMain", "UpdateContextMenu");
        }
        /// <summary>
        /// Creates one item with the given click handler and shortcut and appends it to the end of
        /// the menu, so the call order sets the item order.
        /// </summary>
        private void AddContextMenuItem(ref ContextMenuStrip menu, string text, Keys shortcutKeys,
            EventHandler eventHandler)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, eventHandler, shortcutKeys);
            item.ShowShortcutKeys = true;
            menu.Items.Add(item);
        }
        private void ContextMenu_Update_Click(object sender, EventArgs e)
        {
            // Clicks are ignored outside the standalone version. When CheckForUpdates returns
            // true, hideFormForUpdate is set before the tray application is closed.
            if (isStandaloneVersion)
            {
                SoldaToApi.TraceIn("FormMain", "ContextMenu_Update_Click");
                SoldaToApi.TraceLine(TraceLevel.Info, "Check for updates");
                if (CheckForUpdates(Program.Settings.Application_CheckForBetaVersions, true, Program.Settings.Application_CheckForUpdates,
                        true))
                {
                    hideFormForUpdate = true;
                    Program.TrayApp.Close();
                }
                SoldaToApi.TraceOut("FormMain", "ContextMenu_Update_Click");
            }
        }
        private void ContextMenu_About_Click(object sender, EventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "ContextMenu_About_Click");
            SoldaToApi.TraceLine(TraceLevel.Info, "Show about dialog");
            ShowAboutWindow();
            SoldaToApi.TraceOut("FormMain", "ContextMenu_About_Click");
        }
        /// <summary>
        /// Shows the about box modally; Dispose runs only after the dialog has been closed.
        /// </summary>
        private void ShowAboutWindow()
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
            formAbout.Dispose();
        }
        #endregion

        /**
        * Initializes the form's controls
        */
        private void InitControls(GameCaptureSoundCaptureLinker.SoundCaptureMode mode, bool persistent = true)
        {
            // The order matters here: timers are released, then mode entries are built, the modes
            // are handed to settings, and the mode is selected. After that the gain and level
            // controls are set up and new timers are started. The whole sequence runs inside one
            // update bracket.
            SoldaToApi.TraceIn("FormMain", "InitControls");
            // the timers of an earlier call are released before new ones are made
            ReleaseControls();
            bool update = BeginUpdate();
            // Panel entries are added in the order GetModeDescriptions returns them. Settings
            // receives the same list before SelectMode, which stores Application_Mode when
            // persistent.
            List<SoundCaptureModeDescription> modeDescriptions = GetModeDescriptions();
            scrollablePanelModes.Items.Clear();
            foreach (var modeDescription in modeDescriptions)
            {
                UserControl_ModeEntry userControl = new UserControl_ModeEntry(modeDescription);
                scrollablePanelModes.Items.Add(userControl);
            }
            Program.Settings.InitializeModes(modeDescriptions);
            SelectMode(mode, persistent);

            // The first family of the loaded resource font is used only when the collection holds
            // at least one family. Otherwise CenterDisplayFont keeps its previous value.
            Common.AddFontToCollection(SoldaTo.Properties.Resources.EGCFont, ref fonts);
            if (fonts != null && fonts.Families != null && fonts.Families.Length > 0)
            {
                trackBarAudioGain.CenterDisplayFont = new System.Drawing.Font(fonts.Families[0],
                    20.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            trackBarAudioGain.DisplayModeCenterDisplay = Program.Settings.Device_GainDisplayMode;
            // The stored decibel gain goes through AudioGainFromSetting before it is assigned, the
            // same conversion the gain callback uses.
            trackBarAudioGain.Value = AudioGainFromSetting(Program.Settings.Device_GainDb);
            UpdateAudioGainControl();
            // Each timer is created disabled, configured, and only then enabled according to
            // Visible, so a hidden form does not start polling.
            timerAudioGain = new Timer();
            timerAudioGain.Enabled = false;
            timerAudioGain.Interval = 1000;
            timerAudioGain.Tick += timerAudioGain_Tick;
            timerAudioGain.Enabled = Visible;
            SelectAudioGain();
            // The bar range is 100 steps per unit of the negated, transformed minimum level plus
            // one. The cast truncates: a transformed value of -60.4 gives (int)61.4 = 61, so
            // Maximum is 6100. Both bars get the same range.
            imageProgressBarAudioLeft.Maximum =
                100 * (int)((-SoldaTo.SoldaToGlobals.TransformFromDecibel(SoldaTo.SoldaToGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)) + 1);
            imageProgressBarAudioRight.Maximum =
                100 * (int)((-SoldaTo.SoldaToGlobals.TransformFromDecibel(SoldaTo.SoldaToGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)) + 1);
            timerPeakValues = new Timer();
            timerPeakValues.Enabled = false;
            // 50 ms gives up to 20 peak requests per second while the form is visible.
            timerPeakValues.Interval = 50;
            timerPeakValues.Tick += timerPeakValues_Tick;
            timerPeakValues.Enabled = Visible;
            EndUpdate(update);
            SoldaToApi.TraceOut("FormMain", "InitControls");
        }
        /**
        * Releases the form's controls
        */
        private void ReleaseControls()
        {
            // Each timer is disabled before disposal and then set to null. A second call therefore
            // does nothing, and InitControls always starts from no timers.
            SoldaToApi.TraceIn("FormMain", "ReleaseControls");
            if (timerAudioGain != null)
            {
                timerAudioGain.Enabled = false;
                timerAudioGain.Dispose();
                timerAudioGain = null;
            }
            if (timerPeakValues != null)
            {
                timerPeakValues.Enabled = false;
                timerPeakValues.Dispose();
                timerPeakValues = null;
            }
            SoldaToApi.TraceOut("FormMain", "ReleaseControls");
        }

        #region Update Methods
        /**
        * Updates the control state of a given checkbox control
        */
        private void UpdateCheckBoxState(ref ImageButton checkBox)
        {
            // A null reference returns without change. The checked state sets ImageChecked, the
            // unchecked state sets ImageRegular, and both set the disabled and pushed images to
            // match.
            if (checkBox == null)
            {
                return;
            }
            if (checkBox.Checked)
            {
                checkBox.ImageChecked = SoldaTo.Properties.Resources.checkbox_checked;
                checkBox.ImageDisabled = SoldaTo.Properties.Resources.checkbox_checkeddisabled;
                checkBox.ImagePushed = SoldaTo.Properties.Resources.checkbox_checkedmousedown;
            }
            else
            {
                checkBox.ImageRegular = SoldaTo.Properties.Resources.checkbox_active;
                checkBox.ImageDisabled = SoldaTo.Properties.Resources.checkbox_disabled;
                checkBox.ImagePushed = SoldaTo.Properties.Resources.checkbox_mousedown;
            }
        }
        /**
        * Updates all checkbox controls
        */
        private void UpdateCheckBoxes(bool persistent = true)
        {
            // Checkbox state is written, and the images refreshed, only where it differs from the
            // settings flags. The default devices are applied only when persistent is true, and
            // after the update bracket has ended.
            if (Program.Settings == null)
            {
                return;
            }
            bool update = BeginUpdate();
            if (checkBoxSystemDefaultDevice.Checked !=
                Program.Settings.SetAsDefaultDeviceFlag)
            {
                checkBoxSystemDefaultDevice.Checked =
                    Program.Settings.SetAsDefaultDeviceFlag;
                UpdateCheckBoxState(ref checkBoxSystemDefaultDevice);
            }
            if (checkBoxSystemDefaultCommunicationDevice.Checked !=
                Program.Settings.SetAsDefaultCommunicationDeviceFlag)
            {
                checkBoxSystemDefaultCommunicationDevice.Checked =
                    Program.Settings.SetAsDefaultCommunicationDeviceFlag;
                UpdateCheckBoxState(ref checkBoxSystemDefaultCommunicationDevice);
            }
            EndUpdate(update);
            if (persistent)
            {
                SelectSystemDefaultDevice();
                SelectSystemDefaultCommunicationDevice();
            }
        }
        /**
        * Updates all audio input control elements
        */
        private void UpdateAudioInputs()
        {
            // Each device-list slot whose type is Input is filled with the stored input device and
            // that slot's default selection. The advanced combo box is filled with an empty
            // default whenever advanced settings are enabled. The input selection is applied after
            // the bracket ends.
            if (Program.Settings == null)
            {
                return;
            }
            SoundCaptureModeDescription modeDescription = CurrentModeDescription;
            if (modeDescription == null)
            {
                return;
            }
            bool update = BeginUpdate();
            if (modeDescription.PrimaryDeviceList != null &&
                modeDescription.PrimaryDeviceList.Type == AudioEndpointType.Input)
            {
                FillDeviceList(true, Program.Settings.InputDevice, 
                    modeDescription.PrimaryDeviceList.DefaultSelection, 
                    ref comboBoxDeviceList1, ref labelDeviceList1);
            }
            if (modeDescription.SecondaryDeviceList != null &&
                modeDescription.SecondaryDeviceList.Type == AudioEndpointType.Input)
            {
                FillDeviceList(true, Program.Settings.InputDevice, 
                    modeDescription.SecondaryDeviceList.DefaultSelection,
                    ref comboBoxDeviceList2, ref labelDeviceList2);
            }
            if (modeDescription.AdvancedSettings != null &&
                modeDescription.AdvancedSettings.Enabled)
            {
                FillDeviceList(true, Program.Settings.InputDevice, "",
                    ref comboBoxAdvancedInput, ref labelInput);
            }
            EndUpdate(update);
            SelectAudioInput();
        }
        /**
        * Updates all audio output control elements
        */
        private void UpdateAudioOutputs()
        {
            // Works like UpdateAudioInputs for Output slots. The primary slot reads
            // OutputDevice_GetSelected(true) and the secondary slot reads
            // OutputDevice_GetSelected(false). Advanced mode fills the scrollable output panel
            // from the cached audioOutputs list.
            if (Program.Settings == null)
            {
                return;
            }
            SoundCaptureModeDescription modeDescription = CurrentModeDescription;
            if (modeDescription == null)
            {
                return;
            }
            bool update = BeginUpdate();
            if (modeDescription.PrimaryDeviceList != null &&
                modeDescription.PrimaryDeviceList.Type == AudioEndpointType.Output)
            {
                FillDeviceList(false, Program.Settings.OutputDevice_GetSelected(true), 
                    modeDescription.PrimaryDeviceList.DefaultSelection,
                    ref comboBoxDeviceList1, ref labelDeviceList1);
            }
            if (modeDescription.SecondaryDeviceList != null &&
                modeDescription.SecondaryDeviceList.Type == AudioEndpointType.Output)
            {
                FillDeviceList(false, Program.Settings.OutputDevice_GetSelected(false), 
                    modeDescription.SecondaryDeviceList.DefaultSelection,
                    ref comboBoxDeviceList2, ref labelDeviceList2);
            }
            if (modeDescription.AdvancedSettings != null &&
                modeDescription.AdvancedSettings.Enabled)
            {
                FillDeviceList(audioOutputs, ref scrollablePanelAudioOutputs);
            }
            EndUpdate(update);
            SelectAudioOutputs();
        }
        /**
        * Sets controls to updating state
        */
        private bool BeginUpdate()
        {
            // Only the outermost caller gets true. For example, SelectMode's BeginUpdate returns
            // true, the BeginUpdate inside UpdateCheckBoxes returns false, its EndUpdate(false)
            // returns at once, and SelectMode's EndUpdate(true) resumes layout. Redraw is
            // suspended only while the form is visible.
            if (updatingUI)
            {
                return false;
            }
            updatingUI = true;
            this.SuspendLayout();
            if (Visible)
            {
                SetRedraw(false);
            }
            return true;
        }
        /**
        * Unsets controls from updating state
        */
        private void EndUpdate(bool update)
        {
            // A false token never ends the bracket, so inner callers cannot resume layout before
            // the outermost one is done.
            if (!update)
            {
                return;
            }
            if (!updatingUI)
            {
                return;
            }
            updatingUI = false;
            this.ResumeLayout();
            if (Visible)
            {
                SetRedraw(true);
            }
        }
        /// <summary>
        /// Sends the same window message to the form's handle with 0 to stop redrawing or 1 to
        /// resume it. Resuming also calls Refresh so that changes made while drawing was off get
        /// painted.
        /// </summary>
        private void SetRedraw(bool enable)
        {
            if (!enable)
            {
                Win32.SendMessage(Handle, 11u, 0, 0);
            }
            else
            {
                Win32.SendMessage(Handle, 11u, 1, 0);
                Refresh();
            }
        }
        /**
        * Restores the form window's position
        */
        private void RestoreWindowPosition()
        {
            // Without settings the current position is kept.
            if (Program.Settings == null)
            {
                return;
            }
            Point point = Program.Settings.Application_Point;
            // Only the top-left corner is checked against the virtual screen. A point outside
            // all monitors centers the form instead.
            if (point.X >= System.Windows.Forms.SystemInformation.VirtualScreen.Left &&
                point.Y >= System.Windows.Forms.SystemInformation.VirtualScreen.Top &&
                point.X < System.Windows.Forms.SystemInformation.VirtualScreen.Right &&
                point.Y < System.Windows.Forms.SystemInformation.VirtualScreen.Bottom)
            {
                Location = point;
            }
            else
            {
                CenterToScreen();
            }
        }
        /**
        * Updates the stored window's position
        */
        private void StoreWindowPosition()
        {
            // Saves the current top-left corner, which RestoreWindowPosition checks against the
            // virtual screen later.
            if (Program.Settings == null)
            {
                return;
            }
            Program.Settings.Application_Point = Location;
        }
        #endregion

        /**
        * Returns the audio endpoint suitable of the given name and id
        */
        private SoldaToApi.EVAD_AUDIO_ENDPOINT GetAudioEndpoint(string inputName, string id,
            string listName = "")
        {
            // Builds a new endpoint value from the given name and id. Only an empty listName falls
            // back to inputName: ("Mic", "id1") gives ListName "Mic", while a null listName is
            // stored as null.
            SoldaToApi.EVAD_AUDIO_ENDPOINT endpoint = new SoldaToApi.EVAD_AUDIO_ENDPOINT();
            endpoint.InputName = inputName;
            endpoint.Id = id;
            if (listName != "")
            {
                endpoint.ListName = listName;
            }
            else
            {
                endpoint.ListName = inputName;
            }
            return endpoint;
        }

        /**
        * Starts special silent behavior
        */
        public void StartSpecialBehavior()
        {
            // The form is made visible without a taskbar button, while the two flags mark the
            // silent start.
            SilentInitializationMode = true;
            visibleTrueButFalse = true;
            ShowInTaskbar = false;
            Visible = true;
        }

        /**
        * Stops special silent behavior
        */
        public void StopSpecialBehavior()
        {
            // The saved position is restored and the taskbar button comes back. Visible and
            // SilentInitializationMode are left as they are.
            RestoreWindowPosition();
            visibleTrueButFalse = false;
            ShowInTaskbar = true;
        }

        /**
        * Selects a given sound capture mode
        */
        private void SelectMode(GameCaptureSoundCaptureLinker.SoundCaptureMode mode,
            bool persistent = true)
        {
            // Without a panel nothing happens. Only the first entry with a matching mode is used,
            // and a mode with no entry changes nothing.
            if (scrollablePanelModes == null)
            {
                return;
            }
            foreach (UserControl_ModeEntry branch in scrollablePanelModes.Items)
            {
                if (branch.ModeDescription.Mode != mode)
                {
                    continue;
                }
                // A non-persistent selection applies the mode's layout but leaves the panel
                // entry's Selected state alone. A persistent one selects the entry first, so that
                // the selection sees it as the current mode.
                if (persistent)
                {
                    branch.Selected = true;
                }
                SelectMode(branch.ModeDescription, persistent);
                break;
            }
        }

        /**
        * Selects a given sound capture mode description
        */
        private void SelectMode(SoundCaptureModeDescription modeDescription, bool persistent = true)
        {
            // A persistent call stores the mode in settings before the layout is changed. The
            // device-settings widget is shown when either device list has a type other than None.
            if (persistent)
            {
                Program.Settings.Application_Mode = modeDescription.Mode;
            }
            bool update = BeginUpdate();
            bool settingsVisible = false;
            if (modeDescription.PrimaryDeviceList.Type != AudioEndpointType.None)
            {
                settingsVisible = true;
            }
            if (modeDescription.SecondaryDeviceList.Type != AudioEndpointType.None)
            {
                settingsVisible = true;
            }
            if (modeDescription.Mode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Off)
            {
                // The previous defaults are given back before the device is hidden, in the order
                // OnHandleDestroyed uses, so hiding it moves no default elsewhere.
                RestoreOutputDefaultDevice();
                RestoreOutputCommunicationDevice();
                // disable audio output(s)
                Program.DisableSoundCaptureDevice(true);
            }
            else
            {
                // Every mode other than Off enables the sound capture device again.
                Program.DisableSoundCaptureDevice(false);
            }
            // update widget visibility
            if (!String.IsNullOrEmpty(modeDescription.ModeSelection.Description))
            {
                labelModeDescriptionText.Text = modeDescription.ModeSelection.Description;
                labelModeDescriptionText.Visible = true;
            }
            else
            {
                labelModeDescriptionText.Visible = false;
            }
            if (!String.IsNullOrEmpty(modeDescription.ModeSelection.AdditionalHelpText))
            {
                // The link area is cleared first, so a link range from the previous mode's text
                // cannot carry over to this text.
                labelAdditionalHelp.LinkArea = new LinkArea(0, 0);
                labelAdditionalHelp.Text = modeDescription.ModeSelection.AdditionalHelpText;
                if (modeDescription.ModeSelection.AdditionalHelpLink != HelpLinkType.NotSet)
                {
                    string skypeLinkArea = Loc.GetString("ModeDescription_TeamChat_Description_TextSkypeLinkArea");
                    labelAdditionalHelp.Cursor = Cursors.Hand;
                    // The localized link text is searched case-sensitively first, then after
                    // lowercasing both strings. For example, text "Use Skype here" with link text
                    // "skype" misses the exact search, the lowercase search finds index 4, and the
                    // area becomes (4, 5). If neither search finds it, the area stays empty even
                    // though the cursor is a hand.
                    int testidx = labelAdditionalHelp.Text.IndexOf(skypeLinkArea);
                    if (testidx < 0)
                    {
                        testidx = labelAdditionalHelp.Text.ToLower().IndexOf(skypeLinkArea.ToLower());
                    }
                    if (testidx >= 0)
                    {
                        labelAdditionalHelp.LinkArea = new LinkArea(testidx, skypeLinkArea.Length);
                    }
                }
                else
                {
                    labelAdditionalHelp.Cursor = Cursors.Default;
                }
                labelAdditionalHelp.Visible = true;
            }
            else
            {
                labelAdditionalHelp.Visible = false;
            }
            // The level widget is shown whenever either device list or the advanced settings are
            // active. It is hidden only for a mode with neither.
            if (settingsVisible || modeDescription.AdvancedSettings.Enabled)
            {
                widgetLevel.Visible = true;
            }
            else
            {
                widgetLevel.Visible = false;
            }
            // Each label and combo-box pair is shown or hidden from its own list type. The label
            // text comes from the description only when the pair is shown.
            if (settingsVisible)
            {
                if (modeDescription.PrimaryDeviceList.Type != AudioEndpointType.None)
                {
                    labelDeviceList1.Text = modeDescription.PrimaryDeviceList.LabelText;
                    labelDeviceList1.Visible = true;
                    comboBoxDeviceList1.Visible = true;
                }
                else
                {
                    labelDeviceList1.Visible = false;
                    comboBoxDeviceList1.Visible = false;
                }
                if (modeDescription.SecondaryDeviceList.Type != AudioEndpointType.None)
                {
                    labelDeviceList2.Text = modeDescription.SecondaryDeviceList.LabelText;
                    labelDeviceList2.Visible = true;
                    comboBoxDeviceList2.Visible = true;
                }
                else
                {
                    labelDeviceList2.Visible = false;
                    comboBoxDeviceList2.Visible = false;
                }
                widgetSettings.Visible = true;
            }
            else
            {
                widgetSettings.Visible = false;
            }
            if (modeDescription.AdvancedSettings.Enabled)
            {
                widgetAdvancedSettings.Visible = true;
            }
            else
            {
                widgetAdvancedSettings.Visible = false;
            }
            // update checkbox control state
            UpdateCheckBoxes(persistent);
            // update audio input control
            UpdateAudioInputs();
            // update audio output control
            UpdateAudioOutputs();
            EndUpdate(update);

            // The selected mode is passed on only when globalSettings exists. Show and
            // UpdateStyles run after the bracket has ended, so the form is shown with redraw
            // already back on.
            if (globalSettings != null)
                globalSettings.SelectedMode = modeDescription.Mode;
            base.Show();
            UpdateStyles();
        }
        /**
        * Returns all available mode descriptions
        */
        private List<SoundCaptureModeDescription> GetModeDescriptions()
        {
            // Builds a new list on each call, re-reading the localized strings, with five modes in
            // panel order: Off, TeamChat, Music, PcGameAudio and Advanced. TeamChat pairs a
            // microphone input with a chat output, both defaulting to the communication token.
            // Music has one output on the console token. PcGameAudio pairs a console output with
            // an output defaulting to the capture device's token. Off and Advanced set no device
            // lists, and only Advanced enables the advanced settings.
            return new List<SoundCaptureModeDescription>()
            {
                new SoundCaptureModeDescription() { Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.Off,
                    ModeSelection = new SoundCaptureModeSelection()
                    {
                        Title = Loc.GetString("ModeDescription_Off_Name"),
                        Description = String.Format(Loc.GetString("ModeDescription_Off_Description_Text"), SoldaTo.SoldaToGlobals.PRODUCT_NAME_LONG),
                        AdditionalHelpText = Loc.GetString("ModeDescription_Off_Description_TextGetStarted"),
                        AdditionalHelpLink = HelpLinkType.NotSet,
                        MoreInfoLink = HelpLinkType.MoreInfoOff,
                        ImageRegular = SoldaTo.Properties.Resources.icon_mode_off_default_active,
                        ImageSelected = SoldaTo.Properties.Resources.icon_mode_off_selected_active
                    },
                    AdvancedSettings = new SoundCaptureAdvancedSettings()
                    {
                        Enabled = false,
                        SetDefaultDevice = false,
                        SetDefaultCommunicationDevice = false
                    }
                },
                new SoundCaptureModeDescription() { Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.TeamChat,
                    ModeSelection = new SoundCaptureModeSelection()
                    {
                        Title = Loc.GetString("ModeDescription_TeamChat_Name"),
                        Description = Loc.GetString("ModeDescription_TeamChat_Description_Text"),
                        AdditionalHelpText = Loc.GetString("ModeDescription_TeamChat_Description_TextSkype"),
                        AdditionalHelpLink = HelpLinkType.AdditionalHelpSkype,
                        MoreInfoLink = HelpLinkType.MoreInfoTeamChat,
                        ImageRegular = SoldaTo.Properties.Resources.icon_mode_team_chat_default_active,
                        ImageSelected = SoldaTo.Properties.Resources.icon_mode_team_chat_selected_active
                    },
                    PrimaryDeviceList = new SoundCaptureDeviceList()
                    {
                        Type = AudioEndpointType.Input,
                        LabelText = Loc.GetString("FormMain_labelMicrophone"),
                        DefaultSelection = SoldaTo.SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION
                    },
                    SecondaryDeviceList = new SoundCaptureDeviceList()
                    {
                        Type = AudioEndpointType.Output,
                        LabelText = Loc.GetString("FormMain_labelChatOutput"),
                        DefaultSelection = SoldaTo.SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION
                    },
                    AdvancedSettings = new SoundCaptureAdvancedSettings()
                    {
                        Enabled = false,
                        SetDefaultDevice = false,
                        SetDefaultCommunicationDevice = true
                    }
                },
                new SoundCaptureModeDescription() { Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.Music,
                    ModeSelection = new SoundCaptureModeSelection()
                    {
                        Title = Loc.GetString("ModeDescription_Music_Name"),
                        Description = Loc.GetString("ModeDescription_Music_Description_Text"),
                        MoreInfoLink = HelpLinkType.MoreInfoMusic,
                        ImageRegular = SoldaTo.Properties.Resources.icon_mode_music_default_active,
                        ImageSelected = SoldaTo.Properties.Resources.icon_mode_music_selected_active
                    },
                    PrimaryDeviceList = new SoundCaptureDeviceList()
                    {
                        Type = AudioEndpointType.Output,
                        LabelText = Loc.GetString("FormMain_labelMusicOutput"),
                        DefaultSelection = SoldaTo.SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE
                    },
                    AdvancedSettings = new SoundCaptureAdvancedSettings()
                    {
                        Enabled = false,
                        SetDefaultDevice = true,
                        SetDefaultCommunicationDevice = false
                    }
                },
                new SoundCaptureModeDescription() { Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.PcGameAudio,
                    ModeSelection = new SoundCaptureModeSelection()
                    {
                        Title = Loc.GetString("ModeDescription_PcGameAudio_Name"),
                        Description = Loc.GetString("ModeDescription_PcGameAudio_Description_Text"),
                        MoreInfoLink = HelpLinkType.MoreInfoPcGameAudio,
                        ImageRegular = SoldaTo.Properties.Resources.icon_mode_pc_game_default_active,
                        ImageSelected = SoldaTo.Properties.Resources.icon_mode_pc_game_selected_active
                    },
                    PrimaryDeviceList = new SoundCaptureDeviceList()
                    {
                        Type = AudioEndpointType.Output,
                        LabelText = Loc.GetString("FormMain_labelPcGameAudioOutput"),
                        DefaultSelection = SoldaTo.SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE
                    },
                    SecondaryDeviceList = new SoundCaptureDeviceList()
                    {
                        Type = AudioEndpointType.Output,
                        LabelText = Loc.GetString("FormMain_labelOutputToGameCaptureDevice"),
                        DefaultSelection = SoldaTo.SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE
                    },
                    AdvancedSettings = new SoundCaptureAdvancedSettings()
                    {
                        Enabled = false,
                        SetDefaultDevice = true,
                        SetDefaultCommunicationDevice = false
                    }
                },
                new SoundCaptureModeDescription() { Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.Advanced,
                    ModeSelection = new SoundCaptureModeSelection()
                    {
                        Title = Loc.GetString("ModeDescription_Advanced_Name"),
                        Description = Loc.GetString("ModeDescription_Advanced_Description_Text"),
                        MoreInfoLink = HelpLinkType.MoreInfoAdvanced,
                        ImageRegular = SoldaTo.Properties.Resources.icon_mode_user_default_active,
                        ImageSelected = SoldaTo.Properties.Resources.icon_mode_user_selected_active
                    },
                    AdvancedSettings = new SoundCaptureAdvancedSettings()
                    {
                        Enabled = true,
                        SetDefaultDevice = true,
                        SetDefaultCommunicationDevice = true
                    }
                }
            };
        }
    }
}
