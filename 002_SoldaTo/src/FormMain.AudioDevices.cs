/*
 * Fills the audio device pickers, maps the gain dial to decibels, and turns the user's input and
 * output choices into settings and routing requests. GetAudioEndpointsInput and
 * GetAudioEndpointsOutput wrap the API's callback-based enumeration in tasks that yield sorted
 * lists. FillDeviceList puts those lists into combo boxes or into the advanced output panel. A
 * combo box holds a None entry and may hold one automatic entry that stands for the console
 * default, the communication default or the first device matching IsObvotoAudioDevice.
 * SelectAudioInput and SelectAudioOutputs read the controls back, turn the automatic tokens into
 * concrete endpoint ids, and write globalSettings and Program.Settings. Gain updates and
 * default-device changes run on BackgroundWorker threads after the setting is stored, and output
 * routing goes to audioRouterInvoker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Microsoft.Win32;

namespace SoldaTo
{
    public partial class FormMain : Form
    {
        #region Helper Methods

        #region Fill Device Lists

        /// <summary>
        /// Rebuilds one combo box from audioInputs or audioOutputs. Items go in a fixed order: the
        /// None entry, then at most one automatic entry for defaultSelectedId, then every device.
        /// The selection matches selectedId against each item's Id, or else falls back to index 0.
        /// Example: defaultSelectedId is the console token and the stored console default is named
        /// Speakers, so the second entry shows Speakers under the console token id. With a null or
        /// empty device list the box gets a single no-device entry, and both the box and the label
        /// are disabled.
        /// </summary>
        private void FillDeviceList(bool inputs, string selectedId, string defaultSelectedId, ref ImageComboBox comboBox, ref AdvancedLabel label)
        {
            if (comboBox == null) return;
            if (label == null) return;

            // The flag from BeginUpdate goes back to EndUpdate at the end; the early returns above
            // come before it, so they leave no update open.
            bool update = BeginUpdate();

            comboBox.Items.Clear();
            bool enabled = true;
            Object selectedItem = null;

            // inputs picks the capture list; false picks the playback list.
            List<SoldaToApi.EVAD_AUDIO_ENDPOINT> availableDevices = inputs ? audioInputs : audioOutputs;
            if ((availableDevices != null) && (availableDevices.Count > 0))
            {
                comboBox.Items.Add(GetAudioEndpoint(Loc.GetString("FormMain_AudioDeviceNone"), SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE, ""));

                if (!String.IsNullOrEmpty(defaultSelectedId))
                {
                    string defaultInputName = null;
                    string defaultdId = null;

                    // Only the three tokens below add an automatic entry; any other non-empty
                    // defaultSelectedId leaves defaultdId null and adds nothing.
                    if (defaultSelectedId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE)
                    {
                        // The stored default for the console role is looked up with the same
                        // inputs flag, so a capture list shows the capture default; when none is
                        // stored the name stays null and falls back to None below.
                        AppSettings_AudioDeviceEx device = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, inputs);
                        if (device != null) { defaultInputName = device.inputName; }
                        defaultdId = SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE;
                    }
                    else if (defaultSelectedId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION)
                    {
                        AppSettings_AudioDeviceEx device = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleCommunication, inputs);
                        if (device != null) { defaultInputName = device.inputName; }
                        defaultdId = SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION;
                    }
                    else if (defaultSelectedId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE)
                    {
                        // The first device in list order whose name passes IsObvotoAudioDevice
                        // lends its name; the automatic entry keeps the token as its id, not that
                        // device's id.
                        foreach (var device in availableDevices)
                        {
                            if (IsObvotoAudioDevice(device.InputName))
                            {
                                defaultInputName = device.InputName;
                                break;
                            }
                        }
                        defaultdId = SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE;
                    }

                    if (!String.IsNullOrEmpty(defaultdId))
                    {
                        // With no resolved name the automatic entry still appears, labelled with
                        // the None text.
                        if (String.IsNullOrEmpty(defaultInputName)) { defaultInputName = Loc.GetString("FormMain_AudioDeviceNone"); }
                        string helpText = String.Format(Loc.GetString("FormMain_AudioDeviceAutomatic"), defaultInputName);
                        comboBox.Items.Add(GetAudioEndpoint(defaultInputName, defaultdId, helpText));
                    }
                }

                foreach (var device in availableDevices)
                {
                    comboBox.Items.Add(device);
                }

                // An empty selection maps to the None token so the None entry gets selected.
                if (String.IsNullOrEmpty(selectedId)) { selectedId = SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE; }
                // The loop casts every item to EVAD_AUDIO_ENDPOINT, so each item added above must
                // be of that type or the cast throws.
                foreach (SoldaToApi.EVAD_AUDIO_ENDPOINT item in comboBox.Items)
                {
                    if (item.Id == selectedId)
                    {
                        selectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                comboBox.Items.Add(GetAudioEndpoint(Loc.GetString("FormMain_NoAudioDevice"), SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NO_DEVICES, ""));
                enabled = false;
            }

            if (comboBox.Items.Count > 0)
            {
                if (selectedItem != null)
                {
                    comboBox.SelectedItem = selectedItem;
                }
                else
                {
                    // No id matched, for example because a stored device is gone, so index 0 is
                    // chosen: the None entry or the single no-device entry.
                    comboBox.SelectedIndex = 0;
                }
            }

            comboBox.Enabled = enabled;
            label.Enabled = enabled;

            EndUpdate(update);
        }

        /// <summary>
        /// Fills the advanced output panel with one UserControl_AudioOutput per endpoint, in the
        /// given order. A device known to Program.Settings gets its stored enabled state; an
        /// unknown one keeps the control's own default. A null list or a null panel leaves the
        /// panel as it was.
        /// </summary>
        private void FillDeviceList(List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioEndpoints, ref ScrollablePanel scrollablePanel)
        {
            if (audioEndpoints == null) { return; }
            if (scrollablePanel == null) { return; }

            bool update = BeginUpdate();

            scrollablePanel.Items.Clear();
            foreach (var audioDevice in audioEndpoints)
            {
                UserControl_AudioOutput audioOutput = new UserControl_AudioOutput(audioDevice);
                if (Program.Settings != null)
                {
                    if (Program.Settings.OutputDevice_HasDevice(audioDevice.Id)) { audioOutput.Checked = Program.Settings.OutputDevice_GetEnabled(audioDevice.Id); }
                }
                // Rows alternate colors by position: rows added when Count is 0, 2, 4 take
                // PrimaryBackColor, the others SecondaryBackColor.
                audioOutput.UnselectedBackColor = (scrollablePanel.Items.Count % 2 == 0) ? scrollablePanel.PrimaryBackColor : scrollablePanel.SecondaryBackColor;
                // Each row reports check changes through audioOutputControl_CheckedChanged.
                audioOutput.CheckedChanged += audioOutputControl_CheckedChanged;

                scrollablePanel.Items.Add(audioOutput);
            }

            // A throwaway control supplies the row height, which is the same for every row.
            int elementSize = new UserControl_AudioOutput().Size.Height;
            // The visible height is the device count, held between 1 and
            // numberOfAudioElementsMaxHight, times the row height; with a row height of 30 and a
            // cap of 5, 0 devices give 30, 3 give 90, and 8 give 150 with the rest scrolled.
            int numberOfScrollablePanelElements = (int)(Math.Min(Math.Max(1f, audioEndpoints.Count), numberOfAudioElementsMaxHight) * elementSize);
            scrollablePanel.Height = numberOfScrollablePanelElements;

            EndUpdate(update);
        }

        #endregion // Fill Device Lists

        #region Audio Level

        /// <summary>
        /// Maps a decibel level to a bar position by counting down from Maximum by 100 times the
        /// negated TransformFromDecibel result. A level above MAX_VISIBLE_AUDIO_LEVEL_DB pins the
        /// bar to Maximum and one below MIN_VISIBLE_AUDIO_LEVEL_DB pins it to Minimum, overriding
        /// the computed value.
        /// </summary>
        private void UpdateAudioLevelControl(ref ImageProgressBar progressBar, double valueDecibel)
        {
            int newValue = progressBar.Maximum - (int)((-SoldaToGlobals.TransformFromDecibel(valueDecibel)) * 100.0);
            if (valueDecibel > SoldaToGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB)
            {
                newValue = progressBar.Maximum;
            }
            if (valueDecibel < SoldaToGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)
            {
                newValue = progressBar.Minimum;
            }
            // The assignment is skipped when the position is unchanged.
            if (progressBar.Value != newValue) { progressBar.Value = newValue; }
        }

        #endregion // Audio Level

        #region Audio Gain

        /// <summary>
        /// Shows the text label only in TextValue center mode and the picture only in Image mode;
        /// any other mode hides both.
        /// </summary>
        private void UpdateAudioGainControl()
        {
            if (trackBarAudioGain == null) { return; }
            if (labelAudioGain == null) { return; }
            if (pictureBoxAudioGain == null) { return; }

            labelAudioGain.Visible = (trackBarAudioGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.TextValue);

            pictureBoxAudioGain.Visible = (trackBarAudioGain.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.Image);
        }

        /// <summary>
        /// Turns a gain in dB into a dial position. From -60 to -12 dB each 3 dB is one position (1
        /// to 17), above -12 dB each 1 dB adds one position, and below -60 dB the dial is 0.
        /// Examples: -60 gives 1, -59 gives 1 because the cast drops the fraction, -48 gives 5, -12
        /// gives 17, and -9 gives 20.
        /// </summary>
        private long AudioGainFromSetting(double audioGain)
        {
            long result = 0;
            double low = -60;
            double high = -12;

            // steps is the position of high: 48 / 3 + 1 = 17.
            long steps = (long)(Math.Abs((low - high) / 3)) + 1;
            if (audioGain < low)
            {
                result = 0;
            }
            else if (audioGain <= high)
            {
                result = (long)((audioGain - low) / 3) + 1;
            }
            else
            {
                result = steps + (long)(audioGain - high);
            }

            return result;
        }

        /// <summary>
        /// Reverses AudioGainFromSetting: a position of 0 or below gives -61 dB, positions 1 to 17
        /// give -60 plus 3 dB per step, and higher positions add 1 dB each past -12. Examples: 1
        /// gives -60, 5 gives -48, 17 gives -12, 20 gives -9. A dB value inside a 3 dB band maps
        /// back to the lower edge of that band.
        /// </summary>
        private double AudioGainToSetting(double audioGain)
        {
            double result = 0;
            long low = -60;
            long high = -12;

            // Dividing by 3.0 still yields 17, matching AudioGainFromSetting.
            long steps = (long)(Math.Abs((low - high) / 3.0)) + 1;
            if (audioGain < 1)
            {
                // -61 lies below the lowest band, so AudioGainFromSetting turns it back into
                // position 0.
                result = -61;
            }
            else if (audioGain <= steps)
            {
                result = low + ((audioGain - 1) * 3);
            }
            else
            {
                result = high + (audioGain - steps);
            }

            // Rounding removes any fraction that a non-integer dial value would carry.
            return Math.Round(result);
        }

        /// <summary>
        /// Sets the dial tooltip to the mute text when the dial is at 0 or below or its dB value
        /// equals AudioGainOffDb, and otherwise to the value, such as "-48 dB" for position 5.
        /// </summary>
        private void UpdateAudioGainTooltip()
        {
            double audioGain = AudioGainToSetting(trackBarAudioGain.Value);
            if ((trackBarAudioGain.Value <= 0) || (audioGain == AudioGainOffDb))
            {
                audioGain = -1000;

                Program.ToolTips.SetToolTip(trackBarAudioGain, Loc.GetString("FormMain_Tooltip_AudioGainMute"));
            }
            else
            {
                Program.ToolTips.SetToolTip(trackBarAudioGain, audioGain + " dB");
            }
        }

        #endregion // Audio Gain

        #region Select Checkbox

        /// <summary>
        /// Stores the dial's gain in Program.Settings, with -1000 standing for mute under the same
        /// test the tooltip uses. It then calls Program.Api_UpdateAudioGain on a BackgroundWorker
        /// thread, so the UI thread does not wait. The setting is written before the worker starts.
        /// </summary>
        private void SelectAudioGain()
        {
            if (trackBarAudioGain == null) { return; }

            UpdateAudioGainTooltip();

            double audioGain = AudioGainToSetting(trackBarAudioGain.Value);
            if ((trackBarAudioGain.Value <= 0) || (audioGain == AudioGainOffDb))
            {
                audioGain = -1000;
            }

            Program.Settings.Device_GainDb = audioGain;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { Program.Api_UpdateAudioGain(); };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Refreshes which center control is shown and stores the dial's display mode in the
        /// settings.
        /// </summary>
        private void SelectAudioGainDisplayMode()
        {
            if (trackBarAudioGain == null) { return; }

            UpdateAudioGainControl();

            Program.Settings.Device_GainDisplayMode = trackBarAudioGain.DisplayModeCenterDisplay;
        }

        /// <summary>
        /// Stores the checkbox state in SetAsDefaultDeviceFlag and applies it on a BackgroundWorker
        /// thread. The worker reads the flag from the settings when it runs, not from the checkbox,
        /// and touches no form controls.
        /// </summary>
        private void SelectSystemDefaultDevice()
        {
            if (checkBoxSystemDefaultDevice == null) { return; }

            UpdateCheckBoxState(ref checkBoxSystemDefaultDevice);

            Program.Settings.SetAsDefaultDeviceFlag = checkBoxSystemDefaultDevice.Checked;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                if (Program.Settings.SetAsDefaultDeviceFlag)
                {
                    SoldaToApi.TraceLine(TraceLevel.Info, "Set Sound Capture as default device");

                    // This console path passes false; the communication path passes true.
                    SoldaToApi.SetEVADPlaybackDefaultDevice(false);

                    // After the switch, the stored console playback default is kept in
                    // DefaultAudioOutput; RestoreOutputDefaultDevice clears it again.
                    AppSettings_AudioDeviceEx oldDefaultDevice = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, false);
                    if (oldDefaultDevice != null) { globalSettings.DefaultAudioOutput = oldDefaultDevice.id; }
                }
                else
                {
                    SoldaToApi.TraceLine(TraceLevel.Info, "Restore default device");

                    RestoreOutputDefaultDevice();
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Follows the same pattern as SelectSystemDefaultDevice for the communication role, but
        /// neither path writes to globalSettings.
        /// </summary>
        private void SelectSystemDefaultCommunicationDevice()
        {
            if (checkBoxSystemDefaultCommunicationDevice == null) { return; }

            UpdateCheckBoxState(ref checkBoxSystemDefaultCommunicationDevice);

            Program.Settings.SetAsDefaultCommunicationDeviceFlag = checkBoxSystemDefaultCommunicationDevice.Checked;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                if (Program.Settings.SetAsDefaultCommunicationDeviceFlag)
                {
                    SoldaToApi.TraceLine(TraceLevel.Info, "Set Sound Capture as default communication device");

                    SoldaToApi.SetEVADPlaybackDefaultDevice(true);
                }
                else
                {
                    SoldaToApi.TraceLine(TraceLevel.Info, "Restore default communication device");

                    RestoreOutputCommunicationDevice();
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reading the selection and writing SelectedAudioInput happen under audioInputsLock. This
        /// keeps the choice consistent with audioInputs while GetAudioEndpointIdForObvotoDevice
        /// walks that list.
        /// </summary>
        private void SelectAudioInput()
        {
            lock (audioInputsLock)
            {
                ImageComboBox comboBox = null;
                // The first input list wins: the primary combo, then the secondary, then the
                // advanced input combo when advanced settings are on; with none of these the
                // method returns without changes.
                if (CurrentModeDescription.PrimaryDeviceList.Type == AudioEndpointType.Input) { comboBox = comboBoxDeviceList1; }
                else if (CurrentModeDescription.SecondaryDeviceList.Type == AudioEndpointType.Input) { comboBox = comboBoxDeviceList2; }
                else if (CurrentModeDescription.AdvancedSettings.Enabled) { comboBox = comboBoxAdvancedInput; }

                if (comboBox == null) { return; }
                if (comboBox.SelectedItem == null) { return; }

                String selectedDeviceId = "";
                String selectedDeviceName = "";

                // A selected item of another type leaves the id and the name empty.
                if (comboBox.SelectedItem is SoldaToApi.EVAD_AUDIO_ENDPOINT)
                {
                    SoldaToApi.EVAD_AUDIO_ENDPOINT audioDevice = ((SoldaToApi.EVAD_AUDIO_ENDPOINT)(comboBox.SelectedItem));
                    selectedDeviceId = audioDevice.Id;
                    selectedDeviceName = audioDevice.InputName;
                }

                // The raw id, token included, goes to Program.Settings, so the automatic choice is
                // kept there while globalSettings below gets the concrete device.
                if (Program.Settings != null) { Program.Settings.InputDevice = selectedDeviceId; }

                bool isTypeDefault = (selectedDeviceId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE);
                bool isTypeComunication = (selectedDeviceId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION);
                bool isTypeObvoto = (selectedDeviceId == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE);
                // Console and communication tokens resolve to the stored capture default for that
                // role; when none is stored or its id is empty, the token itself stays the id.
                if (isTypeDefault || isTypeComunication)
                {
                    AppSettings_AudioDeviceEx newDevice = null;
                    if (isTypeDefault) { newDevice = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, true); }
                    else { newDevice = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleCommunication, true); }
                    if (newDevice != null)
                    {
                        if (!String.IsNullOrEmpty(newDevice.id))
                        {
                            selectedDeviceId = newDevice.id;
                            selectedDeviceName = newDevice.inputName;
                            globalSettings.DefaultAudioInput = newDevice.id;
                        }
                    }
                }
                else if (isTypeObvoto)
                {
                    // The token resolves to the first matching device in audioInputs, or to empty
                    // strings when none matches.
                    selectedDeviceId = GetAudioEndpointIdForObvotoDevice(ref audioInputs);
                    selectedDeviceName = GetAudioEndpointNameForObvotoDevice(ref audioInputs);
                }

                SoldaToApi.TraceLine(TraceLevel.Info, "Selected audio input = " + selectedDeviceName);

                // An id containing the None token, compared without regard to case, clears the
                // selected input.
                if (!selectedDeviceId.ToUpper().Contains(SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE.ToUpper()))
                {
                    globalSettings.SelectedAudioInput = selectedDeviceId;
                }
                else
                {
                    globalSettings.SelectedAudioInput = "";
                }
            }
        }

        /// <summary>
        /// Gathers every output id the user chose and records enabled and selected flags in
        /// Program.Settings. It then resolves automatic tokens to concrete ids in
        /// enabledApiAudioOutputs and hands that list to audioRouterInvoker.
        /// </summary>
        private void SelectAudioOutputs()
        {
            if ((this == null) || (CurrentModeDescription == null) || (CurrentModeDescription.PrimaryDeviceList == null) || (comboBoxDeviceList1 == null)) { return; }

            List<String> newSelectedAudioOutputs = new List<string>();

            SoldaToApi.TraceLine(TraceLevel.Info, "SelectAudioOutputs(): Filling device lists");

            String usedPrimaryDeviceId = null;
            // The primary combo counts only when its list is an output list and the box is
            // enabled, since a disabled box holds only the no-device entry. Its name also becomes
            // PcGamingSoundOutput.
            if (CurrentModeDescription.PrimaryDeviceList.Type == AudioEndpointType.Output)
            {
                if (comboBoxDeviceList1.Enabled)
                {
                    if ((comboBoxDeviceList1.SelectedItem != null) && (comboBoxDeviceList1.SelectedItem is SoldaToApi.EVAD_AUDIO_ENDPOINT))
                    {
                        SoldaToApi.EVAD_AUDIO_ENDPOINT audioDevice = (SoldaToApi.EVAD_AUDIO_ENDPOINT)(comboBoxDeviceList1.SelectedItem);
                        if (audioDevice.Id != null)
                        {
                            if (audioDevice.InputName != null)
                            {
                                if (!audioDevice.Id.ToUpper().Contains(SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE.ToUpper()))
                                {
                                    newSelectedAudioOutputs.Add(audioDevice.Id);
                                    usedPrimaryDeviceId = audioDevice.Id;

                                    globalSettings.SelectedAudioEndpointName = audioDevice.InputName;
                                    globalSettings.PcGamingSoundOutput = audioDevice.InputName;
                                }
                                else
                                {
                                    globalSettings.SelectedAudioEndpointName = "";
                                    globalSettings.PcGamingSoundOutput = "";
                                }
                            }
                        }
                    }
                }
            }

            String usedSecondaryDeviceId = null;
            // The secondary combo also writes SelectedAudioEndpointName, so when both combos hold
            // a device the secondary name is the one kept.
            if (CurrentModeDescription.SecondaryDeviceList.Type == AudioEndpointType.Output)
            {
                if ((comboBoxDeviceList2 != null) && comboBoxDeviceList2.Enabled)
                {
                    if ((comboBoxDeviceList2.SelectedItem != null) && (comboBoxDeviceList2.SelectedItem is SoldaToApi.EVAD_AUDIO_ENDPOINT))
                    {
                        SoldaToApi.EVAD_AUDIO_ENDPOINT audioDevice = (SoldaToApi.EVAD_AUDIO_ENDPOINT)(comboBoxDeviceList2.SelectedItem);
                        if (audioDevice.Id != null)
                        {
                            if (audioDevice.InputName != null)
                            {
                                if (!audioDevice.Id.ToUpper().Contains(SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE.ToUpper()))
                                {
                                    newSelectedAudioOutputs.Add(audioDevice.Id);
                                    usedSecondaryDeviceId = audioDevice.Id;
                                    globalSettings.SelectedAudioEndpointName = audioDevice.InputName;
                                }
                                else
                                {
                                    globalSettings.SelectedAudioEndpointName = "";
                                }
                            }
                        }
                    }
                }
            }

            // In advanced mode every checked panel row adds its device id too; ids may repeat here
            // and are merged below.
            if (CurrentModeDescription.AdvancedSettings.Enabled)
            {
                foreach (UserControl_AudioOutput audioOutputControl in scrollablePanelAudioOutputs.Items)
                {
                    if (audioOutputControl != null)
                    {
                        if (audioOutputControl.Checked)
                        {
                            if (audioOutputControl.Device.HasValue)
                            {
                                newSelectedAudioOutputs.Add(audioOutputControl.Device.Value.Id);
                            }
                        }
                    }
                }
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "SelectAudioOutputs(): Updating settings");

            if ((audioOutputs != null) && (Program.Settings != null))
            {
                // Each known output with a non-empty id is marked enabled exactly when its id was
                // gathered above; the rest are marked disabled.
                foreach (var outputDevice in audioOutputs.Where(x => !String.IsNullOrEmpty(x.Id)))
                {
                    bool outputEnabled = newSelectedAudioOutputs.Contains(outputDevice.Id);
                    Program.Settings.OutputDevice_SetEnabled(outputDevice.Id, outputEnabled);
                }

                SoldaToApi.TraceLine(TraceLevel.Info, "SelectAudioOutputs(): Updating settings - Primary + Secondary Id");
                // Either id may still be null when its combo gave no device.
                Program.Settings.OutputDevice_SetSelected(usedPrimaryDeviceId, true);
                Program.Settings.OutputDevice_SetSelected(usedSecondaryDeviceId, false);
            }

            // A new list object is built on each call instead of clearing the old one.
            enabledApiAudioOutputs = new List<string>();
            SoldaToApi.TraceLine(TraceLevel.Info, "Output devices");
            SoldaToApi.TraceLine(TraceLevel.Info, "----------------------------------------");
            foreach (var newSelectedAudioOutput in newSelectedAudioOutputs)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, newSelectedAudioOutput);
                // An entry is skipped when that exact string is already in enabledApiAudioOutputs.
                // Console and communication tokens resolve to the stored playback default for that
                // role, and the token checked by isTypeObvoto resolves to the first matching
                // output. A token that resolves to nothing adds no id.
                if (!enabledApiAudioOutputs.Contains(newSelectedAudioOutput))
                {
                    bool isTypeDefault = (newSelectedAudioOutput == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE);
                    bool isTypeComunication = (newSelectedAudioOutput == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION);
                    bool isTypeObvoto = (newSelectedAudioOutput == SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE);
                    if (isTypeDefault || isTypeComunication)
                    {
                        AppSettings_AudioDeviceEx device = null;
                        if (isTypeDefault)
                        {
                            device = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, false);
                        }
                        else
                        {
                            device = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleCommunication, false);
                        }
                        if (device != null)
                        {
                            if (!String.IsNullOrEmpty(device.id)) { enabledApiAudioOutputs.Add(device.id); }
                        }
                    }
                    else if (isTypeObvoto)
                    {
                        string newOutputDeviceId = GetAudioEndpointIdForObvotoDevice(ref audioOutputs);
                        if (!String.IsNullOrEmpty(newOutputDeviceId))
                        {
                            enabledApiAudioOutputs.Add(newOutputDeviceId);
                        }
                    }
                    else
                    {
                        enabledApiAudioOutputs.Add(newSelectedAudioOutput);
                    }
                }
            }
            SoldaToApi.TraceLine(TraceLevel.Info, "----------------------------------------");

            // Queued router commands are removed first, so this list replaces any that have not
            // yet run; the command also receives audioOutputsLock.
            audioRouterInvoker.RemoveAllCommands();
            AudioRouterCommand command = new AudioRouterCommand(enabledApiAudioOutputs, audioOutputsLock);
            audioRouterInvoker.AddCommand(command);
            audioRouterInvoker.CheckForExecution();
        }

        /// <summary>
        /// Puts the stored console playback default back as the system default, then clears
        /// DefaultAudioOutput. The endpoint is marked visible, default and non-capture, and a
        /// stored communication role is changed to console so that the console default is the one
        /// set. Any exception goes to Program.DumpException instead of the caller.
        /// </summary>
        private void RestoreOutputDefaultDevice()
        {
            if (Program.Settings == null) { return; }

            SoldaToApi.TraceIn("FormMain", "RestoreOutputDefaultDevice");
            {
                try
                {
                    AppSettings_AudioDeviceEx originalDefaultDevice = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, false);
                    if (originalDefaultDevice != null)
                    {
                        SoldaToApi.EVAD_AUDIO_ENDPOINT endpoint = Program.Settings.MapSettingsToEndpointInfo(ref originalDefaultDevice);

                        endpoint.Visible = true;
                        endpoint.DefaultDevice = true;
                        endpoint.Capture = false;
                        if (endpoint.Role == SoldaToApi.EVAD_Role.EVAD_RoleCommunication) { endpoint.Role = SoldaToApi.EVAD_Role.EVAD_RoleConsole; }

                        // An endpoint with an empty id is not configured, but DefaultAudioOutput
                        // is still cleared.
                        if (endpoint.Id.Length > 0)
                        {
                            SoldaToApi.TraceLine(TraceLevel.Info, "ConfigureDeviceEndpoint " + endpoint.InputName);
                            SoldaToApi.ConfigureDeviceEndpoint(ref endpoint);
                        }

                        globalSettings.DefaultAudioOutput = "";
                    }
                }
                catch (Exception ex)
                {
                    Program.DumpException(ex, true, true);
                }
            }
            SoldaToApi.TraceOut("FormMain", "RestoreOutputDefaultDevice");
        }

        /// <summary>
        /// Puts the stored communication playback default back, as the console restore does for
        /// its role. It does not clear anything in globalSettings.
        /// </summary>
        private void RestoreOutputCommunicationDevice()
        {
            if (Program.Settings == null) { return; }

            SoldaToApi.TraceIn("FormMain", "RestoreOutputCommunicationDevice");
            {
                try
                {
                    AppSettings_AudioDeviceEx originalCommDevice = Program.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleCommunication, false);
                    if (originalCommDevice != null)
                    {
                        SoldaToApi.EVAD_AUDIO_ENDPOINT endpoint = Program.Settings.MapSettingsToEndpointInfo(ref originalCommDevice);

                        endpoint.Visible = true;
                        endpoint.DefaultDevice = true;
                        endpoint.Capture = false;
                        // The role is forced to communication, whatever role the stored device
                        // had.
                        endpoint.Role = SoldaToApi.EVAD_Role.EVAD_RoleCommunication;

                        if (endpoint.Id.Length > 0)
                        {
                            SoldaToApi.TraceLine(TraceLevel.Info, "ConfigureDeviceEndpoint " + endpoint.InputName);
                            SoldaToApi.ConfigureDeviceEndpoint(ref endpoint);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.DumpException(ex, true, true);
                }
            }
            SoldaToApi.TraceOut("FormMain", "RestoreOutputCommunicationDevice");
        }

        #endregion // Select Checkbox

        #region Enumerate Audio Devices

        /// <summary>
        /// Searches linearly by id with string Equals, which is ordinal and case-sensitive; a null
        /// list gives false.
        /// </summary>
        private bool IsDeviceInList(String deviceId, ref List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioEndpoints)
        {
            if (audioEndpoints != null)
            {
                foreach (var item in audioEndpoints)
                {
                    if (item.Id.Equals(deviceId)) { return true; }
                }
            }

            return false;
        }

        /// <summary>
        /// Order matters: both lists need the same count and the same id at each index, so [A, B]
        /// and [B, A] differ. A null on either side, including both, gives false.
        /// </summary>
        private bool AreDeviceListsIdentical(ref List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioEndpoints1, ref List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioEndpoints2)
        {
            if (audioEndpoints1 == null) { return false; }

            if (audioEndpoints2 == null) { return false; }

            if (audioEndpoints1.Count != audioEndpoints2.Count) { return false; }

            for (int item = 0; item < audioEndpoints1.Count; item++)
            {
                if (audioEndpoints1[item].Id != audioEndpoints2[item].Id) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Uses the same comparison as the endpoint overload, for plain id strings.
        /// </summary>
        private bool AreDeviceListsIdentical(ref List<String> audioEndpoints1, List<String> audioEndpoints2)
        {
            if (audioEndpoints1 == null) { return false; }

            if (audioEndpoints2 == null) { return false; }

            if (audioEndpoints1.Count != audioEndpoints2.Count) { return false; }

            for (int item = 0; item < audioEndpoints1.Count; item++)
            {
                if (audioEndpoints1[item] != audioEndpoints2[item]) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Tests whether the name contains AUDIO_ENDPOINT_OBVOTO_SEARCH_TEXT, ignoring case; a null
        /// or empty name is never a match.
        /// </summary>
        private bool IsObvotoAudioDevice(String name)
        {
            if (String.IsNullOrEmpty(name)) { return false; }

            return name.ToLower().Contains(SoldaToGlobals.AUDIO_ENDPOINT_OBVOTO_SEARCH_TEXT.ToLower());
        }

        /// <summary>
        /// Returns the id of the first matching device in list order, or an empty string when there
        /// is none. GetAudioEndpointNameForObvotoDevice walks the list the same way, so both return
        /// the same device.
        /// </summary>
        private String GetAudioEndpointIdForObvotoDevice(ref List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioDevices)
        {
            if (audioDevices == null) { return ""; }

            foreach (var audioDevice in audioDevices)
            {
                if (IsObvotoAudioDevice(audioDevice.InputName)) { return audioDevice.Id; }
            }

            return "";
        }

        /// <summary>
        /// Returns the name of the first matching device, or an empty string.
        /// </summary>
        private String GetAudioEndpointNameForObvotoDevice(ref List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioDevices)
        {
            if (audioDevices == null) { return ""; }

            foreach (var audioDevice in audioDevices)
            {
                if (IsObvotoAudioDevice(audioDevice.InputName)) { return audioDevice.InputName; }
            }

            return "";
        }

        /// <summary>
        /// Completes with the sorted capture devices, or with null when the enumeration call
        /// reports failure. Each request adds its own callback to audioAddDevicesDelegate and removes
        /// it with the answer for its list.
        /// </summary>
        private static Task<List<SoldaToApi.EVAD_AUDIO_ENDPOINT>> GetAudioEndpointsInput()
        {
            // The task completes when the API calls back, which may be after this method returns.
            var tcs = new TaskCompletionSource<List<SoldaToApi.EVAD_AUDIO_ENDPOINT>>();

            // The handler is declared before it is assigned so the lambda can remove itself.
            SoldaToApi.AudioAddDevicesDelegate handler = null;
            handler = (List<SoldaToApi.EVAD_AUDIO_ENDPOINT> deviceList, bool capture) =>
            {
                // the answer for the other list belongs to another request
                if (!capture) { return; }
                Program.Api.audioAddDevicesDelegate -= handler;
                try
                {
                    if (deviceList == null) { tcs.SetResult(null); }

                    // Sorts the list in place by InputName, using culture-sensitive string
                    // comparison.
                    deviceList.Sort((device1, device2) => device1.InputName.CompareTo(device2.InputName));

                    tcs.SetResult(deviceList);
                }
                catch { }
            };
            // Subscribing before the request means a callback raised during the request is still
            // received.
            Program.Api.audioAddDevicesDelegate += handler;

            // A failed request completes the task with null right away.
            if (!SoldaToApi.GetAudioInputDevices(false)) { tcs.SetResult(null); }

            return tcs.Task;
        }

        /// <summary>
        /// This works like GetAudioEndpointsInput, but it accepts only the non-capture list.
        /// </summary>
        private static Task<List<SoldaToApi.EVAD_AUDIO_ENDPOINT>> GetAudioEndpointsOutput()
        {
            var tcs = new TaskCompletionSource<List<SoldaToApi.EVAD_AUDIO_ENDPOINT>>();

            SoldaToApi.AudioAddDevicesDelegate handler = null;
            handler = (List<SoldaToApi.EVAD_AUDIO_ENDPOINT> deviceList, bool capture) =>
            {
                // the answer for the other list belongs to another request
                if (capture) { return; }
                Program.Api.audioAddDevicesDelegate -= handler;
                try
                {
                    if (deviceList == null) { tcs.SetResult(null); }

                    deviceList.Sort((device1, device2) => device1.InputName.CompareTo(device2.InputName));

                    tcs.SetResult(deviceList);
                }
                catch { }
            };
            // As in GetAudioEndpointsInput, the handler is attached before the request is made.
            Program.Api.audioAddDevicesDelegate += handler;

            // A failed request completes the task with null right away.
            if (!SoldaToApi.GetAudioOutputDevices(false)) { tcs.SetResult(null); }

            return tcs.Task;
        }

        #endregion // Enumerate Audio Devices

        #endregion // Helper Methods
    }
}
