/*
 * Stores the application's settings as an indented XML file under the user's roaming
 * application-data folder, and listens on a local named pipe for one-line numeric commands from
 * another process. EVAD_External_Controller starts a low-priority background thread in its
 * constructor. That thread polls for the pipe, connects, reads a single line and raises
 * OnCommandReceived for values inside the accepted range. SettingsContainer wraps an AppSettings
 * tree, and Initialize must succeed before its accessors are used; the setters then change the
 * tree and set settingsChanged, and SaveSettings or Dispose writes it back. Per-mode device
 * choices are found by matching Application.mode against the Modes list. Saving moves the old file
 * to a .bak copy, writes, reloads to verify, and restores the backup on failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace SoldaTo
{
    /// <summary>
    /// Receives commands from another process over a local named pipe on its own thread.
    /// Subscribers get each command through OnCommandReceived, which is raised on that listener
    /// thread and not on the thread that created the object.
    /// </summary>
    public class EVAD_External_Controller
    {
        /// <summary>
        /// Win32 WaitNamedPipe returns nonzero when an instance of the pipe can be connected within
        /// the timeout and zero otherwise. SetLastError lets the caller read the reason afterward
        /// with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WaitNamedPipe", SetLastError = true)]
        private static extern int WaitNamedPipe(string lpNamedPipeName, uint nTimeOut);

        /// <summary>
        /// Values arrive over the pipe as decimal text. DoNothing and DoNothingMaxOp are exclusive
        /// bounds of the accepted range, so with these members only 1 (Maximize) is ever raised. A
        /// new operation has to sit below DoNothingMaxOp, and that bound has to move up to make
        /// room for it.
        /// </summary>
        public enum ControlOperation
        {
            DoNothing = 0,
            Maximize = 1,
            DoNothingMaxOp = 2,
        }

        public delegate void PassOperation(ControlOperation op);

        /// <summary>
        /// Handlers run on the background listener thread. Any command that arrives while no
        /// handler is attached is dropped.
        /// </summary>
        public event PassOperation OnCommandReceived;

        /// <summary>
        /// Bare pipe name. NamedPipeDoesNotExist adds the \\.\pipe\ prefix itself, and the sending
        /// process must create a server pipe with exactly this name.
        /// </summary>
        public const string EVAD_EXTERNAL_CONTROLLER_TOKEN = "evad_control_pipe";

        /// <summary>
        /// Kept as a field but never joined. Because it is a background thread, it does not keep
        /// the process alive at exit.
        /// </summary>
        Thread listenerThread;

        public EVAD_External_Controller()
        {
            // The watcher starts running as soon as the object is constructed, so a command can
            // arrive before any handler has subscribed.
            listenerThread = new Thread(EVAD_CommandWatcher);
            listenerThread.IsBackground = true;
            // Lowest priority, because the loop spends most of its time sleeping or waiting on the
            // pipe.
            listenerThread.Priority = ThreadPriority.Lowest;
            listenerThread.Start();
        }

        /// <summary>
        /// Loops forever. Each pass first checks for an available pipe instance, waiting up to 150
        /// ms. If there is none, it sleeps another 150 ms and retries. Otherwise it connects, reads
        /// one line, dispatches it and closes the client before waiting for the next server
        /// instance. Each connection carries exactly one command.
        /// </summary>
        public void EVAD_CommandWatcher()
        {
            while (true)
            {
                // Each pass is wrapped so that an IOException, such as a broken or timed-out
                // connection, just starts the next pass. Other exception types are not caught here
                // and would end the listener thread.
                try
                {
                    // Connecting only after this check keeps the thread from parking in Connect
                    // while no server exists.
                    if(NamedPipeDoesNotExist(EVAD_EXTERNAL_CONTROLLER_TOKEN))
                    {
                        Thread.Sleep(150);
                        continue;
                    }

                    // Opened in read-only direction, since this side only reads the command and
                    // never replies.
                    NamedPipeClientStream pipeClient =
                        new NamedPipeClientStream(".", EVAD_EXTERNAL_CONTROLLER_TOKEN,
                            PipeDirection.In);

                    // Connect without a timeout argument waits until a server instance is
                    // available.
                    pipeClient.Connect();

                    // Reads only the first line. ReadLine gives null when the server closes
                    // without sending anything, and the null check below handles that case.
                    // Example: the text "1" parses to 1 and is raised as Maximize.
                    var opString = new StreamReader(pipeClient).ReadLine();
                    {
                        int opInt;
                        // Non-numeric text such as "max" fails TryParse and is dropped silently.
                        if (opString != null && Int32.TryParse(opString, out opInt))
                        {
                            // Both ends are exclusive: 0, 2, negative numbers and anything larger
                            // are ignored, which leaves 1 as the only value that reaches
                            // subscribers.
                            if (opInt > (int)ControlOperation.DoNothing &&
                                opInt < (int)ControlOperation.DoNothingMaxOp)
                            {
                                // With no subscriber at this moment the command is discarded, not
                                // queued.
                                if (OnCommandReceived != null)
                                {
                                    OnCommandReceived((ControlOperation)opInt);
                                }
                            }
                        }
                    }
                    // Releases this client connection before the loop waits for the next server
                    // instance.
                    pipeClient.Close();
                }
                catch (System.IO.IOException e)
                {
                    // ignore since we assume it was a timeout of the client
                }
            }
        }

        /// <summary>
        /// Returns true when WaitNamedPipe returns 0 with last error 0 or 2, when it returns 121,
        /// or when any exception is thrown. Every other result gives false and lets the watcher
        /// connect. That includes a return of 1, any other nonzero return, and a 0 return with some
        /// other error code. Example: with no server running, the call returns 0 with error 2, so
        /// the method returns true.
        /// </summary>
        public static bool NamedPipeDoesNotExist(string pipeName)
        {
            try
            {
                // wait for 150ms for pipe to open, then try- else inf wait on open()
                uint timeout = 150;

                // The timeout is in milliseconds. An exception thrown while building the path or
                // making the call lands in the catch and counts as no pipe.
                int binResult = WaitNamedPipe(Path.GetFullPath(string.Format(@"\\.\pipe\{0}", pipeName)), timeout);
                switch (binResult)
                {
                    // named pipe exists
                    case 1:
                        return false;

                    // named pipe does not exist
                    case 0:

                        // Read straight after the native call, before any other call that could
                        // overwrite the thread's last-error value.
                        int err = Marshal.GetLastWin32Error();

                        if (err == 0)
                        {
                            // pipe not found within timeout
                            return true;
                        }
                        else if (err == 2)
                        {
                            // The system cannot find the file specified.
                            return true;
                        }
                        // Any other error code breaks out of the switch and reaches the final
                        // return false, so the pipe is treated as present.
                        break;

                    case 121:
                        // (121): the semaphore timeout period has expired.
                        return true;

                }
            }
            catch (Exception ex)
            {
                // Any exception counts as a missing pipe, so the watcher sleeps and retries
                // instead of trying to connect.
                return true;
            }
            // Reached for nonzero results other than 1 and 121, and for the zero-with-other-error
            // case above.
            return false;
        }
    }

    /// <summary>
    /// Owns the single in-memory AppSettings tree and the paths to its files. Every setter compares
    /// the new value with the stored one before assigning, so settingsChanged is raised only for
    /// real changes. Most accessors dereference settings without a null check, so Initialize must
    /// succeed before they are used.
    /// </summary>
    public class SettingsContainer
    {
        /// <summary>
        /// Null until Initialize runs. Initialize fills it with the loaded or a new tree, and
        /// ResetSettings swaps it for a fresh one.
        /// </summary>
        private AppSettings settings = null;

        /// <summary>
        /// Both paths are filled by Initialize through GetSettingsPath and stay empty until then.
        /// </summary>
        private string settingsFilePath = "";
        private string logFilePath = "";

        /// <summary>
        /// Dirty flag. Every mutator sets it; a successful save clears it, and so does Initialize.
        /// SaveSettings() skips the write while it is false. The field is public, so outside code
        /// can also set or clear it.
        /// </summary>
        public bool settingsChanged = false;

        /// <summary>
        /// The getter returns language only while overwriteLanguage is true and defaultLanguage
        /// otherwise. The setter compares against language and writes it without touching
        /// overwriteLanguage, so a newly set value is read back only once that flag is true.
        /// </summary>
        public string Application_Language
        {
            get { return (settings.Application.overwriteLanguage ? settings.Application.language : settings.Application.defaultLanguage); }
            set
            {
                if (value == settings.Application.language)
                    return;

                settings.Application.language = value;
                settingsChanged = true;
            }
        }

        public bool Application_EnableToolTips
        {
            get { return settings.Application.enableToolTips; }
            set
            {
                if (value == settings.Application.enableToolTips)
                    return;

                settings.Application.enableToolTips = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Changing the mode switches which Modes entry every mode-specific accessor below reads
        /// and writes. While the mode is None, those accessors return defaults and ignore writes.
        /// </summary>
        public Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode Application_Mode
        {
            get { return settings.Application.mode; }
            set
            {
                if (value == settings.Application.mode)
                    return;

                settings.Application.mode = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// System.Drawing.Point compares by X and Y, so setting the same coordinates again is not
        /// counted as a change.
        /// </summary>
        public System.Drawing.Point Application_Point
        {
            get
            {
                return settings.Application.point;
            }
            set
            {
                if (value == settings.Application.point)
                    return;

                settings.Application.point = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// DateTime equality compares ticks, so any later time counts as a change and marks the
        /// settings dirty.
        /// </summary>
        public DateTime Application_LastCrashReport
        {
            get { return settings.Application.Application_LastCrashReport; }
            set
            {
                if (value == settings.Application.Application_LastCrashReport)
                    return;

                settings.Application.Application_LastCrashReport = value;
                settingsChanged = true;
            }
        }

        public string Application_LastSkippedUpdate
        {
            get { return settings.Application.lastSkippedUpdate; }
            set
            {
                if (value == settings.Application.lastSkippedUpdate)
                    return;

                settings.Application.lastSkippedUpdate = value;
                settingsChanged = true;
            }
        }

        public bool Application_CheckForUpdates
        {
            get { return settings.Application.checkForUpdates; }
            set
            {
                if (value == settings.Application.checkForUpdates)
                    return;

                settings.Application.checkForUpdates = value;
                settingsChanged = true;
            }
        }

        public bool Application_CheckForBetaVersions
        {
            get { return settings.Application.checkForBetaVersions; }
            set
            {
                if (value == settings.Application.checkForBetaVersions)
                    return;

                settings.Application.checkForBetaVersions = value;
                settingsChanged = true;
            }
        }



        /// <summary>
        /// Copies an endpoint into one of four stored slots, chosen by direction (Capture) and
        /// Role. Every role other than console goes to the communication slot. The flag is set even
        /// when the target slot is null and nothing was copied. Example: a capture endpoint with
        /// EVAD_RoleCommunication fills inputDeviceCommunication.
        /// </summary>
        public void SystemDefaults_SetDevice(SoldaToApi.EVAD_AUDIO_ENDPOINT endpointInfo)
        {
            if(endpointInfo.Capture)
            {
                switch(endpointInfo.Role)
                {
                    case SoldaToApi.EVAD_Role.EVAD_RoleConsole:
                        // MapEndpointInfoToSetting only mutates the object already in the slot; it
                        // never replaces a null slot with a new one.
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.inputDeviceConsole);
                        break;
                    case SoldaToApi.EVAD_Role.EVAD_RoleCommunication:
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.inputDeviceCommunication);
                        break;
                    // Roles other than console and communication share the communication slot.
                    default:
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.inputDeviceCommunication);
                        break;
                }
            }
            else
            {
                switch (endpointInfo.Role)
                {
                    case SoldaToApi.EVAD_Role.EVAD_RoleConsole:
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.outputDeviceConsole);
                        break;
                    case SoldaToApi.EVAD_Role.EVAD_RoleCommunication:
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.outputDeviceCommunication);
                        break;
                    default:
                        MapEndpointInfoToSetting(ref endpointInfo, ref settings.SystemDefaults.outputDeviceCommunication);
                        break;
                }
            }

            settingsChanged = true;
        }

        /// <summary>
        /// For the console role, the console slot is used only if its id is non-empty; otherwise
        /// the method falls back to the communication slot of the same direction. The communication
        /// role uses only its own slot. Other roles, and a null settings tree, give null. Because
        /// the slots start as empty objects, the result can be a device whose id is empty, so
        /// callers still need to check the id.
        /// </summary>
        public AppSettings_AudioDeviceEx SystemDefaults_GetDevice(SoldaToApi.EVAD_Role role, bool input)
        {
            if (settings == null)
                return null;

            switch (role)
            {
                case SoldaToApi.EVAD_Role.EVAD_RoleConsole:
                    {
                        AppSettings_AudioDeviceEx deviceFirst = (input ? settings.SystemDefaults.inputDeviceConsole : settings.SystemDefaults.outputDeviceConsole);
                        // An empty id means this slot was never filled from an endpoint, so the
                        // console lookup moves on to the communication slot.
                        if (deviceFirst != null && !string.IsNullOrEmpty(deviceFirst.id))
                            return deviceFirst;

                        AppSettings_AudioDeviceEx deviceSecond = (input ? settings.SystemDefaults.inputDeviceCommunication : settings.SystemDefaults.outputDeviceCommunication);
                        if (deviceSecond != null)
                            return deviceSecond;
                    }
                    return null;
                case SoldaToApi.EVAD_Role.EVAD_RoleCommunication:
                    {
                        AppSettings_AudioDeviceEx deviceSecond = (input ? settings.SystemDefaults.inputDeviceCommunication : settings.SystemDefaults.outputDeviceCommunication);
                        if (deviceSecond != null)
                            return deviceSecond;
                    }
                    return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Replaces all four slots with fresh empty objects rather than null. After this,
        /// SystemDefaults_GetDevice returns empty-id devices for the console and communication
        /// roles instead of null.
        /// </summary>
        public void SystemDefaults_Clear()
        {
            settings.SystemDefaults.inputDeviceConsole = new AppSettings_AudioDeviceEx();
            settings.SystemDefaults.inputDeviceCommunication = new AppSettings_AudioDeviceEx();
            settings.SystemDefaults.outputDeviceConsole = new AppSettings_AudioDeviceEx();
            settings.SystemDefaults.outputDeviceCommunication = new AppSettings_AudioDeviceEx();
            settingsChanged = true;
        }

        /// <summary>
        /// The setter does no range check. Values outside -90 to 0 dB are stored as given and are
        /// clamped only by AppSettings_Device.Validate when the settings are next initialized.
        /// </summary>
        public double Device_GainDb
        {
            get { return settings.Device.gainDb; }
            set
            {
                if (value == settings.Device.gainDb)
                    return;

                settings.Device.gainDb = value;
                settingsChanged = true;
            }
        }

        public Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode Device_GainDisplayMode
        {
            get { return settings.Device.gainDisplayMode; }
            set
            {
                if (value == settings.Device.gainDisplayMode)
                    return;

                settings.Device.gainDisplayMode = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Milliseconds. The 0 to 1000 range is enforced only by AppSettings_Device.Validate during
        /// Initialize, not by this setter.
        /// </summary>
        public int Device_AddAudioBuffer
        {
            get { return settings.Device.additionalAudioBufferMs; }
            set
            {
                if (value == settings.Device.additionalAudioBufferMs)
                    return;

                settings.Device.additionalAudioBufferMs = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Adds a Modes entry for each described mode that has none yet, seeded from the
        /// description's default selections. Existing entries are left as they are, so earlier
        /// choices survive. A description listed twice adds only one entry, and duplicates already
        /// in Modes stay. The method does nothing before Initialize.
        /// </summary>
        public void InitializeModes(List<SoundCaptureModeDescription> modeDescriptions)
        {
            if (settings == null)
                return;

            if (settings.Modes == null)
                settings.Modes = new List<AppSettings_Mode>();

            foreach (SoundCaptureModeDescription modeDescription in modeDescriptions)
            {
                bool foundMode = false;
                foreach (AppSettings_Mode modeSetting in settings.Modes)
                {
                    if (modeSetting.mode == modeDescription.Mode)
                    {
                        foundMode = true;
                        break;
                    }
                }

                if (!foundMode)
                {
                    AppSettings_Mode newModeSetting = new AppSettings_Mode();
                    newModeSetting.mode = modeDescription.Mode;

                    // When both lists are input lists, the primary list wins. If neither list is
                    // an input list, inputDevice keeps its empty default.
                    if (modeDescription.PrimaryDeviceList.Type == AudioEndpointType.Input)
                        newModeSetting.inputDevice = modeDescription.PrimaryDeviceList.DefaultSelection;
                    else if (modeDescription.SecondaryDeviceList.Type == AudioEndpointType.Input)
                        newModeSetting.inputDevice = modeDescription.SecondaryDeviceList.DefaultSelection;

                    // An output primary list and an output secondary list each add a separate
                    // entry, even when both default selections name the same id. Neither entry is
                    // marked enabled.
                    if (modeDescription.PrimaryDeviceList.Type == AudioEndpointType.Output)
                    {
                        AppSettings_AudioDevice outputDevice = new AppSettings_AudioDevice();
                        outputDevice.id = modeDescription.PrimaryDeviceList.DefaultSelection;
                        outputDevice.selectedAsPrimary = true;
                        newModeSetting.outputDevices.Add(outputDevice);
                    }

                    if (modeDescription.SecondaryDeviceList.Type == AudioEndpointType.Output)
                    {
                        AppSettings_AudioDevice outputDevice = new AppSettings_AudioDevice();
                        outputDevice.id = modeDescription.SecondaryDeviceList.DefaultSelection;
                        outputDevice.selectedAsSecondary = true;
                        newModeSetting.outputDevices.Add(outputDevice);
                    }

                    // Without AdvancedSettings, both default flags keep the AppSettings_Mode
                    // default of true.
                    if(modeDescription.AdvancedSettings != null)
                    {
                        newModeSetting.setAsDefaultDevice = modeDescription.AdvancedSettings.SetDefaultDevice;
                        newModeSetting.setAsDefaultCommunicationDevice = modeDescription.AdvancedSettings.SetDefaultCommunicationDevice;
                    }

                    settings.Modes.Add(newModeSetting);
                    settingsChanged = true;
                }
            }
        }

        /// <summary>
        /// Reads and writes the flag on the current mode's entry. With no current entry, the getter
        /// reports false and the setter does nothing.
        /// </summary>
        public bool SetAsDefaultDeviceFlag
        {
            get
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();
                return (modeSettings != null ? modeSettings.setAsDefaultDevice : false);
            }
            set
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();

                if (modeSettings == null)
                    return;

                if (value == modeSettings.setAsDefaultDevice)
                    return;

                modeSettings.setAsDefaultDevice = value;
                // modeSettings is already the object held in Modes. The write-back puts the same
                // reference in its slot, and its effect that matters is setting settingsChanged.
                SetCurrentModeSettings(modeSettings);
            }
        }

        /// <summary>
        /// Same pattern as SetAsDefaultDeviceFlag, applied to the communication flag.
        /// </summary>
        public bool SetAsDefaultCommunicationDeviceFlag
        {
            get
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();
                return (modeSettings != null ? modeSettings.setAsDefaultCommunicationDevice : false);
            }
            set
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();

                if (modeSettings == null)
                    return;

                if (value == modeSettings.setAsDefaultCommunicationDevice)
                    return;

                modeSettings.setAsDefaultCommunicationDevice = value;
                SetCurrentModeSettings(modeSettings);
            }
        }

        /// <summary>
        /// Returns null when there is no current mode entry. This differs from an entry that exists
        /// but has no input device chosen, which returns the empty-string default.
        /// </summary>
        public string InputDevice
        {
            get
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();
                return (modeSettings != null ? modeSettings.inputDevice : null);
            }
            set
            {
                AppSettings_Mode modeSettings = GetCurrentModeSettings();

                if (modeSettings == null)
                    return;

                if (value == modeSettings.inputDevice)
                    return;

                modeSettings.inputDevice = value;
                SetCurrentModeSettings(modeSettings);
            }
        }

        /// <summary>
        /// Updates the first entry whose id matches, or else appends a new entry with that id that
        /// is neither primary nor secondary. A null id is accepted and matches, or creates, an
        /// entry with a null id. settingsChanged is raised even when the value was already the
        /// same.
        /// </summary>
        public void OutputDevice_SetEnabled(string id, bool enabled)
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return;

            // Starts true, meaning no match yet; the loop clears it on the first hit.
            bool deviceAdded = true;
            foreach (AppSettings_AudioDevice outputDevice in modeSettings.outputDevices)
            {
                if (id == outputDevice.id)
                {
                    outputDevice.enabled = enabled;
                    deviceAdded = false;
                    break;
                }
            }

            if (deviceAdded)
            {
                AppSettings_AudioDevice outputDevice = new AppSettings_AudioDevice();
                outputDevice.id = id;
                outputDevice.enabled = enabled;
                modeSettings.outputDevices.Add(outputDevice);
            }

            SetCurrentModeSettings(modeSettings);
        }

        /// <summary>
        /// An unknown id, or no current mode entry, reports false.
        /// </summary>
        public bool OutputDevice_GetEnabled(string id)
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return false;

            foreach (AppSettings_AudioDevice outputDevice in modeSettings.outputDevices)
            {
                if (id == outputDevice.id)
                    return outputDevice.enabled;
            }

            return false;
        }

        /// <summary>
        /// Selection is exclusive within the slot: the matching id gets the flag and every other
        /// entry loses it. The selected entry is also enabled. A null id is ignored.
        /// </summary>
        public void OutputDevice_SetSelected(string id, bool primary)
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return;

            if (id == null)
                return;

            // Visits every non-null entry, so the flag is also cleared on each entry that does not
            // match. If the id appears more than once, every copy becomes selected. Example:
            // entries A (primary) and B, then a call with "B" and primary true leaves A not
            // primary and B primary and enabled.
            bool deviceAdded = true;
            foreach (AppSettings_AudioDevice outputDevice in
                modeSettings.outputDevices.Where(x => x != null))
            {
                bool selected = false;
                if (id == outputDevice.id)
                {
                    selected = true;
                    deviceAdded = false;
                }

                // Only the requested slot's flag is rewritten and the other slot's flag is kept,
                // so one entry can be primary and secondary at the same time.
                if (primary)
                    outputDevice.selectedAsPrimary = selected;
                else
                    outputDevice.selectedAsSecondary = selected;

                // selecting a device also enables it
                if (selected)
                    outputDevice.enabled = true;
            }

            // No entry had this id, so a new one is appended carrying the selection and enabled.
            if (deviceAdded)
            {
                AppSettings_AudioDevice outputDevice = new AppSettings_AudioDevice();
                outputDevice.id = id;

                if (primary)
                    outputDevice.selectedAsPrimary = true;
                else
                    outputDevice.selectedAsSecondary = true;

                // selecting a device also enables it
                outputDevice.enabled = true;

                modeSettings.outputDevices.Add(outputDevice);
            }

            SetCurrentModeSettings(modeSettings);
        }

        /// <summary>
        /// Returns the id of the first entry with the requested flag, in list order. If several are
        /// flagged, for example after hand-editing the file, the earliest one wins. Returns null
        /// when none is flagged or there is no current mode entry.
        /// </summary>
        public string OutputDevice_GetSelected(bool primary)
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return null;

            foreach (AppSettings_AudioDevice outputDevice in modeSettings.outputDevices)
            {
                if (primary && outputDevice.selectedAsPrimary)
                    return outputDevice.id;

                if (!primary && outputDevice.selectedAsSecondary)
                    return outputDevice.id;
            }

            return null;
        }

        /// <summary>
        /// Compares ids exactly, so ids differing only in case count as different devices.
        /// </summary>
        public bool OutputDevice_HasDevice(string id)
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return false;

            foreach (AppSettings_AudioDevice outputDevice in modeSettings.outputDevices)
            {
                if (id == outputDevice.id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Empties the current mode's output list. The count check avoids raising settingsChanged
        /// when the list is already empty.
        /// </summary>
        public void OutputDevices_Clear()
        {
            AppSettings_Mode modeSettings = GetCurrentModeSettings();
            if (modeSettings == null)
                return;

            if (modeSettings.outputDevices.Count <= 0)
                return;

            modeSettings.outputDevices.Clear();
            SetCurrentModeSettings(modeSettings);
        }

        /// <summary>
        /// Empty before Initialize, and it stays empty if the log folder could not be created.
        /// </summary>
        public string LogFilePath
        {
            get { return logFilePath; }
        }

        /// <summary>
        /// Stored as an int and cast to System.Diagnostics.TraceLevel, whose values run from 0
        /// (Off) to 4 (Verbose). That is the range AppSettings_Debug.Validate clamps to; the setter
        /// itself does not clamp.
        /// </summary>
        public System.Diagnostics.TraceLevel Debug_TraceLevel
        {
            get { return (System.Diagnostics.TraceLevel)settings.Debug.traceLevel; }
            set
            {
                if ((int)value == settings.Debug.traceLevel)
                    return;

                settings.Debug.traceLevel = (int)value;
                settingsChanged = true;
            }
        }

        public SettingsContainer()
        {
        }

        /// <summary>
        /// Resolves both paths, then loads the file. It falls back to a fresh AppSettings when the
        /// file is missing or unreadable, clears the dirty flag and runs Validate. If either folder
        /// cannot be created, it returns false and settings stays null.
        /// </summary>
        public bool Initialize()
        {
            if (!GetSettingsPath(out settingsFilePath, out logFilePath))
                return false;

            settings = LoadSettings(settingsFilePath);
            if (settings == null)
                settings = new AppSettings();

            // Cleared before Validate, so corrections Validate makes are not marked as changes.
            // For example, a stored gain of 5 dB is clamped to 0, but the file still says 5 until
            // something else changes or a forced save runs.
            settingsChanged = false;

            settings.Validate();

            return true;
        }

        /// <summary>
        /// Not an IDisposable implementation. With saveSettings true, it writes regardless of the
        /// dirty flag and clears the flag only on success. With false, it clears the flag without
        /// writing.
        /// </summary>
        public void Dispose(bool saveSettings)
        {
            bool saveSucceeded = true;

            if (saveSettings)
                saveSucceeded = SaveSettings(settings, settingsFilePath);

            if (saveSucceeded)
                settingsChanged = false;
        }

        /// <summary>
        /// Returns null for a missing file and for any read or deserialization error. Both
        /// Initialize and the check after saving treat null as no usable file. The deserializer
        /// skips the XML comments in the file.
        /// </summary>
        private static AppSettings LoadSettings(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
                return null;

            System.IO.StreamReader reader = null;
            AppSettings settings = null;
            try
            {
                reader = new System.IO.StreamReader(filePath);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AppSettings));
                settings = (AppSettings)serializer.Deserialize(reader);
            }
            catch (System.Exception)
            {
            }

            // The reader is closed after the catch, so the file is released whether or not
            // deserialization threw.
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
                reader = null;
            }

            return settings;
        }

        /// <summary>
        /// Skips the write and reports success when nothing has changed, unless force is true.
        /// </summary>
        public bool SaveSettings(bool force = false)
        {
            if (!force &&
                !settingsChanged)
                return true;

            bool saveSucceeded = SaveSettings(settings, settingsFilePath);
            if (saveSucceeded)
                settingsChanged = false;
            return saveSucceeded;
        }

        /// <summary>
        /// Moves the current file to a .bak sibling, serializes to the original path and reloads it
        /// to verify. On success it deletes the backup; on failure it deletes the new file and
        /// moves the backup back. A null tree, or a failure while making the backup, returns false
        /// before anything is written. Example: a.xml becomes a.bak, a new a.xml is written and
        /// reloaded, then a.bak is deleted.
        /// </summary>
        private static bool SaveSettings(AppSettings settings, string filePath)
        {
            if (settings == null)
                return false;

            // ChangeExtension replaces the existing extension, or appends .bak when the path has
            // none.
            string backupPath = System.IO.Path.ChangeExtension(filePath, ".bak");
            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    // Any old backup is removed first, because File.Move throws when the
                    // destination already exists.
                    Obvoto.BaseClasses.Common.SafeDeleteFile(backupPath);
                    System.IO.File.Move(filePath, backupPath);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }

            bool succeeded = true;
            try
            {
                System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath);

                System.Xml.XmlWriterSettings xmlSettings = new System.Xml.XmlWriterSettings();
                xmlSettings.Indent = true;
                // Entitize writes newline characters inside values as character references, so
                // they survive being read back.
                xmlSettings.NewLineHandling = System.Xml.NewLineHandling.Entitize;

                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(writer, xmlSettings);

                // The header comments go after the XML declaration and before the root element.
                xmlWriter.WriteStartDocument();
                if (settings.Comments != null)
                {
                    foreach (string comment in settings.Comments)
                    {
                        xmlWriter.WriteComment(comment);
                    }
                }

                // Serializes using the runtime type of the object.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(settings.GetType());
                serializer.Serialize(xmlWriter, settings);

                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();

                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                    writer = null;
                }
            }
            catch (System.Exception)
            {
                succeeded = false;
            }

            if (succeeded)
            {
                // do a sanity check and reload the file to check if it's corrupt

                AppSettings reloadedSettings = LoadSettings(filePath);
                // Only checks that the file deserializes, not that the values match what was
                // written.
                succeeded = (reloadedSettings != null ? true : false);
            }

            if (succeeded)
            {
                Obvoto.BaseClasses.Common.SafeDeleteFile(backupPath);
            }
            else
            {
                // Removes the possibly partial new file before restoring the previous one.
                Obvoto.BaseClasses.Common.SafeDeleteFile(filePath);

                if (System.IO.File.Exists(backupPath))
                {
                    try
                    {
                        System.IO.File.Move(backupPath, filePath);
                    }
                    catch (System.Exception)
                    {
                        // If the backup cannot be moved back, the method returns false and the
                        // backup stays at its .bak path.
                        return false;
                    }
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Builds ApplicationData\COMPANY_NAME_SHORT\PRODUCT_NAME_SHORT, creating it if needed, and
        /// then a LOG_FOLDER subfolder inside it. settingsFilePath is set as soon as the main
        /// folder exists. If the log folder then fails, logFilePath stays empty and the method
        /// returns false. The out parameters shadow the fields of the same names, and Initialize
        /// passes those fields.
        /// </summary>
        public bool GetSettingsPath(out string settingsFilePath, out string logFilePath)
        {
            bool succeeded = true;

            settingsFilePath = "";
            logFilePath = "";

            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            folderPath = System.IO.Path.Combine(folderPath, SoldaToGlobals.COMPANY_NAME_SHORT);
            folderPath = System.IO.Path.Combine(folderPath, SoldaToGlobals.PRODUCT_NAME_SHORT);

            try
            {
                if (!System.IO.Directory.Exists(folderPath))
                    System.IO.Directory.CreateDirectory(folderPath);
            }
            catch
            {
                succeeded = false;
            }

            if (succeeded)
                settingsFilePath = System.IO.Path.Combine(folderPath, SoldaToGlobals.SETTINGS_FILENAME);
            else
                return false;

            folderPath = System.IO.Path.Combine(folderPath, SoldaToGlobals.LOG_FOLDER);

            try
            {
                if (!System.IO.Directory.Exists(folderPath))
                    System.IO.Directory.CreateDirectory(folderPath);
            }
            catch
            {
                succeeded = false;
            }

            if (succeeded)
                logFilePath = System.IO.Path.Combine(folderPath, SoldaToGlobals.LOG_FILENAME);

            return succeeded;
        }

        /// <summary>
        /// Uses the same base folder plus a Dumps subfolder. It only builds the path and does not
        /// create the folder.
        /// </summary>
        public static string GetDumpPath()
        {
            return System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                                                                                         SoldaToGlobals.COMPANY_NAME_SHORT),
                                                                 SoldaToGlobals.PRODUCT_NAME_SHORT),
                                          "Dumps");
        }

        /// <summary>
        /// Returns the live first entry in Modes whose mode equals Application.mode. Returns null
        /// if anything on the way is missing or the mode is None. Callers modify the returned
        /// object in place.
        /// </summary>
        private AppSettings_Mode GetCurrentModeSettings()
        {
            if (settings == null)
                return null;

            if (settings.Modes == null)
                return null;

            if (settings.Application == null)
                return null;

            if (settings.Application.mode == Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode.None)
                return null;

            foreach (AppSettings_Mode modeSettings in settings.Modes)
            {
                if (modeSettings.mode == settings.Application.mode)
                    return modeSettings;
            }

            return null;
        }

        /// <summary>
        /// Replaces the first matching entry and raises settingsChanged. If no entry matches, it
        /// returns false and changes nothing, so a mode that never got an entry cannot be edited.
        /// </summary>
        private bool SetCurrentModeSettings(AppSettings_Mode newModeSettings)
        {
            if (settings == null)
                return false;

            if (settings.Modes == null)
                return false;

            if (settings.Application == null)
                return false;

            if (settings.Application.mode == Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode.None)
                return false;

            for (int modeIndex = 0; modeIndex < settings.Modes.Count; modeIndex++)
            {
                AppSettings_Mode modeSettings = settings.Modes[modeIndex];
                if (modeSettings.mode == settings.Application.mode)
                {
                    settings.Modes[modeIndex] = newModeSettings;
                    settingsChanged = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces everything with defaults except SystemDefaults, which is carried over, and then
        /// forces a save. The new tree is not validated, and Modes starts empty, so mode-specific
        /// accessors return defaults until InitializeModes runs again. This needs a prior
        /// successful Initialize, because it reads oldSettings.SystemDefaults.
        /// </summary>
        public void ResetSettings()
        {
            AppSettings oldSettings = settings;
            settings = new AppSettings();
            settings.SystemDefaults = oldSettings.SystemDefaults;

            SaveSettings(true);
        }

        /// <summary>
        /// Copies the identity and format fields onto the existing object, storing Role as its int
        /// value. A null slot is left untouched. Default and the inherited enabled and selection
        /// flags are not changed.
        /// </summary>
        private void MapEndpointInfoToSetting(ref SoldaToApi.EVAD_AUDIO_ENDPOINT endpointInfo, ref AppSettings_AudioDeviceEx audioDeviceSetting)
        {
            if (audioDeviceSetting != null)
            {
                audioDeviceSetting.id = endpointInfo.Id;
                audioDeviceSetting.deviceName = endpointInfo.DeviceName;
                audioDeviceSetting.inputName = endpointInfo.InputName;
                audioDeviceSetting.role = (int)endpointInfo.Role;

                audioDeviceSetting.deviceFormat.sampleRate = endpointInfo.DeviceFormat.SampleRate;
                audioDeviceSetting.deviceFormat.bitsPerSample = endpointInfo.DeviceFormat.BitsPerSample;
                audioDeviceSetting.deviceFormat.channelMask = endpointInfo.DeviceFormat.ChannelMask;
                audioDeviceSetting.deviceFormat.channels = endpointInfo.DeviceFormat.Channels;
            }
        }

        /// <summary>
        /// Inverse of MapEndpointInfoToSetting. A null setting yields a freshly constructed
        /// endpoint with nothing copied into it.
        /// </summary>
        public SoldaToApi.EVAD_AUDIO_ENDPOINT MapSettingsToEndpointInfo(ref AppSettings_AudioDeviceEx audioDeviceSetting)
        {
            SoldaToApi.EVAD_AUDIO_ENDPOINT endpointInfo = new SoldaToApi.EVAD_AUDIO_ENDPOINT();
            if (audioDeviceSetting != null)
            {
                endpointInfo.Id = audioDeviceSetting.id;
                endpointInfo.DeviceName = audioDeviceSetting.deviceName;
                endpointInfo.InputName = audioDeviceSetting.inputName;
                // Casts the stored int back to EVAD_Role. Any stored number is accepted, including
                // one with no named member.
                endpointInfo.Role = (SoldaToApi.EVAD_Role)audioDeviceSetting.role;
                
                endpointInfo.DeviceFormat.SampleRate = audioDeviceSetting.deviceFormat.sampleRate;
                endpointInfo.DeviceFormat.BitsPerSample = audioDeviceSetting.deviceFormat.bitsPerSample;
                endpointInfo.DeviceFormat.ChannelMask = audioDeviceSetting.deviceFormat.channelMask;
                endpointInfo.DeviceFormat.Channels = audioDeviceSetting.deviceFormat.channels;
            }
            return endpointInfo;
        }
    }

    /// <summary>
    /// Root of the file, serialized as the Settings element. The sub-objects are created by field
    /// initializers, so elements missing from an older file keep these defaults after
    /// deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("Settings")]
    public class AppSettings
    {
        /// <summary>
        /// Not stored as data. SaveSettings writes each string as an XML comment before the root
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string[] Comments = null;

        public AppSettings_Application Application = new AppSettings_Application();
        public AppSettings_Device Device = new AppSettings_Device();
        public AppSettings_Debug Debug = new AppSettings_Debug();
        public AppSettings_SystemDefaults SystemDefaults = new AppSettings_SystemDefaults();

        /// <summary>
        /// Each list item is written as a Mode element inside the Modes element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("Mode")]
        public List<AppSettings_Mode> Modes = new List<AppSettings_Mode>();

        /// <summary>
        /// Also runs when the serializer creates the object during loading, so Comments always
        /// holds these lines.
        /// </summary>
        public AppSettings()
        {
            Comments = new string[] {
                " ================================================================= ",
                " Description                                                       ",
                " ================================================================= ",
                " ================================================================= "
            };
        }

        /// <summary>
        /// Cascades into each section. The SystemDefaults and output-device validators are empty,
        /// so only language, gain, buffer size and trace level are ever corrected.
        /// </summary>
        public void Validate()
        {
            Application.Validate();
            Device.Validate();
            Debug.Validate();
            SystemDefaults.Validate();

            foreach (AppSettings_Mode modeSettings in Modes)
                modeSettings.Validate();
        }
    }

    [System.Xml.Serialization.XmlRoot("Application")]
    public class AppSettings_Application : IAppSettingsStruct
    {
        /// <summary>
        /// Chooses between language and defaultLanguage in SettingsContainer.Application_Language.
        /// </summary>
        [System.Xml.Serialization.XmlElement("OverwriteLanguage")]
        public bool overwriteLanguage = false;

        [System.Xml.Serialization.XmlElement("Language")]
        public string language = "";

        /// <summary>
        /// Never stored in the file. It is recomputed from Loc.GetLanguage each time the object is
        /// constructed, including during loading.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string defaultLanguage = "";

        [System.Xml.Serialization.XmlElement("EnableToolTips")]
        public bool enableToolTips = true;

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value until a file or setter changes
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Mode")]
        public Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode mode;

        /// <summary>
        /// The default sits one pixel above and left of the virtual screen's top-left corner, which
        /// is outside every monitor. It is evaluated at construction, so it reflects the monitor
        /// layout at that moment.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Point")]
        public System.Drawing.Point point = new System.Drawing.Point(System.Windows.Forms.SystemInformation.VirtualScreen.Left - 1, System.Windows.Forms.SystemInformation.VirtualScreen.Top - 1);

        /// <summary>
        /// Set at construction, so a fresh settings tree records its creation time.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LastCrashReport")]
        public DateTime Application_LastCrashReport = DateTime.Now;

        [System.Xml.Serialization.XmlElement("LastSkippedUpdate")]
        public string lastSkippedUpdate = "";

        [System.Xml.Serialization.XmlElement("CheckForUpdates")]
        public bool checkForUpdates = true;
        [System.Xml.Serialization.XmlElement("CheckForBetaVersions")]
        public bool checkForBetaVersions = true;


        /// <summary>
        /// language starts equal to defaultLanguage; a Language element in the file then overwrites
        /// it.
        /// </summary>
        public AppSettings_Application()
        {
            defaultLanguage = Obvoto.BaseClasses.Localization.Loc.GetLanguage();
            language = defaultLanguage;
        }

        /// <summary>
        /// First maps the exact string "Portuguese" to defaultLanguage, then forces any name not in
        /// the list to English. Matching is case-sensitive. Example: "Portuguese" with a default of
        /// "German" becomes German, and "Polish" becomes English. If defaultLanguage itself is not
        /// listed, "Portuguese" also ends up as English.
        /// </summary>
        public void Validate()
        {
            if ("Portuguese".Equals(language))
                language = defaultLanguage;

            string[] allLanguages = new string[] {
                "Arabic", "Chinese (Simplified)", "Chinese (Traditional)", "Danish", "Dutch", "English", "German", "French", "Italian", "Spanish", "Japanese", "Portuguese (Portugal)", "Portuguese (Brazil)", "Russian", "Swedish"
            };

            bool supportedLanguage = false;
            foreach (string supportedLanguageName in allLanguages)
                if (language == supportedLanguageName)
                {
                    supportedLanguage = true;
                    break;
                }

            if (!supportedLanguage)
                language = "English";
        }
    }

    /// <summary>
    /// Holds the four system-default endpoint slots, indexed by direction and role. Validate checks
    /// nothing.
    /// </summary>
    public class AppSettings_SystemDefaults : IAppSettingsStruct
    {
        [System.Xml.Serialization.XmlElement("InputDeviceConsole")]
        public AppSettings_AudioDeviceEx inputDeviceConsole = new AppSettings_AudioDeviceEx();

        [System.Xml.Serialization.XmlElement("InputDeviceCommunication")]
        public AppSettings_AudioDeviceEx inputDeviceCommunication = new AppSettings_AudioDeviceEx();

        [System.Xml.Serialization.XmlElement("OutputDeviceConsole")]
        public AppSettings_AudioDeviceEx outputDeviceConsole = new AppSettings_AudioDeviceEx();

        [System.Xml.Serialization.XmlElement("OutputDeviceCommunication")]
        public AppSettings_AudioDeviceEx outputDeviceCommunication = new AppSettings_AudioDeviceEx();

        public AppSettings_SystemDefaults()
        {
        }

        public void Validate()
        {
        }
    }

    public class AppSettings_Device : IAppSettingsStruct
    {
        [System.Xml.Serialization.XmlElement("GainDb")]
        public double gainDb = 0;

        [System.Xml.Serialization.XmlElement("GainDisplayMode")]
        public Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode gainDisplayMode = Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode.PeakLeft;

        [System.Xml.Serialization.XmlElement("AdditionalAudioBuffer")]
        public int additionalAudioBufferMs = 60;

        public AppSettings_Device()
        {
        }

        /// <summary>
        /// Clamps gain to the range -90 to 0, while an out-of-range buffer resets to 60 instead of
        /// the nearest bound. Example: a gain of 3 becomes 0 and -120 becomes -90; a buffer of 1500
        /// or -5 becomes 60.
        /// </summary>
        public void Validate()
        {
            if (gainDb > 0.0)
                gainDb = 0.0;
            if (gainDb < -90)
                gainDb = -90;
            
            if (additionalAudioBufferMs < 0 || additionalAudioBufferMs > 1000)
                additionalAudioBufferMs = 60;
        }
    }

    /// <summary>
    /// Per-mode choices. SettingsContainer reads and writes these only through the entry matching
    /// Application.mode.
    /// </summary>
    public class AppSettings_Mode : IAppSettingsStruct
    {
        [System.Xml.Serialization.XmlElement("Mode")]
        public Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode mode = Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode.None;

        [System.Xml.Serialization.XmlElement("SetAsDefaultDevice")]
        public bool setAsDefaultDevice = true;

        [System.Xml.Serialization.XmlElement("SetAsDefaultCommunicationDevice")]
        public bool setAsDefaultCommunicationDevice = true;
        
        /// <summary>
        /// Holds a device id string; it is empty when no input device is chosen.
        /// </summary>
        [System.Xml.Serialization.XmlElement("InputDevice")]
        public string inputDevice = "";

        /// <summary>
        /// Serialized as an outputDevices element containing OutputDevice items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("OutputDevice")]
        public List<AppSettings_AudioDevice> outputDevices = new List<AppSettings_AudioDevice>();

        public AppSettings_Mode()
        {
        }

        public void Validate()
        {
            foreach(AppSettings_AudioDevice audioDevice in outputDevices)
            {
                audioDevice.Validate();
            }
        }
    }

    /// <summary>
    /// One output device entry, keyed by id, with an enabled flag and independent primary and
    /// secondary selection flags.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("AudioDevice")]
    public class AppSettings_AudioDevice : IAppSettingsStruct
    {
        [System.Xml.Serialization.XmlElement("Enabled")]
        public bool enabled = false;

        [System.Xml.Serialization.XmlElement("SelectedAsPrimary")]
        public bool selectedAsPrimary = false;

        [System.Xml.Serialization.XmlElement("SelectedAsSecondary")]
        public bool selectedAsSecondary = false;

        [System.Xml.Serialization.XmlElement("Id")]
        public string id = "";
        
        public AppSettings_AudioDevice()
        {
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Extends a device entry with identity, role and format fields, for the system-default slots
    /// filled from endpoints.
    /// </summary>
    public class AppSettings_AudioDeviceEx : AppSettings_AudioDevice
    {
        /// <summary>
        /// Not set by MapEndpointInfoToSetting; it keeps false unless it is set elsewhere or read
        /// from the file.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Default")]
        public bool Default = false;

        /// <summary>
        /// Holds the integer value of EVAD_Role.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Role")]
        public int role = 0;

        [System.Xml.Serialization.XmlElement("DeviceName")]
        public string deviceName = "";

        [System.Xml.Serialization.XmlElement("InputName")]
        public string inputName = "";

        /// <summary>
        /// Defaults are 2 channels, 48000 Hz, 16 bits per sample and a channel mask of 0.
        /// </summary>
        public class DeviceFormat
        {
            [System.Xml.Serialization.XmlElement("ChannelMask")]
            public int channelMask = 0;

            [System.Xml.Serialization.XmlElement("Channels")]
            public int channels = 2;

            [System.Xml.Serialization.XmlElement("SampleRate")]
            public int sampleRate = 48000;

            [System.Xml.Serialization.XmlElement("BitsPerSample")]
            public int bitsPerSample = 16;

            public DeviceFormat()
            {
            }
        }

        [System.Xml.Serialization.XmlElement("DeviceFormat")]
        public DeviceFormat deviceFormat = new DeviceFormat();

        public AppSettings_AudioDeviceEx()
        {
        }
    }

    [System.Xml.Serialization.XmlRoot("Debug")]
    public class AppSettings_Debug : IAppSettingsStruct
    {
        /// <summary>
        /// Clamps to the 0 to 4 range; for example, 7 becomes 4 and -1 becomes 0.
        /// </summary>
        public void Validate()
        {
            if (traceLevel > 4)
                traceLevel = 4;
            if (traceLevel < 0)
                traceLevel = 0;
        }

        /// <summary>
        /// The default of 4 is the top of the allowed range.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TraceLevel")]
        public int traceLevel = 4;

        public AppSettings_Debug()
        {
        }
    }
}
