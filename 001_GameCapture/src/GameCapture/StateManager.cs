using Obvoto.BaseClasses;
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameCapture
{
    /// <summary>
    /// This class encapsulates state management of our app. State can be represented by bit flags, which we can OR together to get a composite
    /// state. Example:
    ///       VLC is opened | Video is playing | closed captioning disabled
    /// Other classes can listen to state changed events fired whenever states bits get changed.
    /// </summary>
    internal sealed class StateManager
    {
        // Which group of state bits this instance encapsulates.
        private StateManagerType managerType = StateManagerType.Capture;

        // Keep track of all application state as a 64 bit number.
        private Int64 state = 0;

        // User defined function to be fired whenever any state bits change.
        private StateChangedDelegate stateChanged = null;

        #region Constructor / Destructor / Init

        // Constructor accepting type of state bits we are encapsulating. State can be shared by various classes and we need
        // to make sure only logically related bits are grouped together.
        public StateManager(StateManagerType type)
        {
            // The type chooses which enum is used to interpret the bits for logging and for the
            // dependency rules in SetState.
            managerType = type;
        }

        #endregion Constructor / Destructor / Init

        #region Public Methods

        #region State Management Functions

        /// <summary>
        /// Set or clear a bit flag that represents some state
        /// </summary>
        /// <param name="flag">Flag to OR with our state</param>
        /// <param name="add">true to set the flag, false to clear it</param>
        /// <param name="force">publish even if the state did not change</param>
        private void SetState(Int64 flag, bool add, bool force)
        {
            // Clearing works by setting the flag and then masking it out. A multi-bit flag is set
            // or cleared as a whole.
            Int64 newState = state | flag;
            if (!add)
                newState &= ~flag;

            // With force, listeners are notified even when no bit changed.
            if (!force)
            {
                // Don't re-publish the same state
                if (newState == state)
                    return;
            }

            state = newState;

            // Write debug trace for us (give hex value)
            if (managerType == StateManagerType.Capture)
            {
                // A combination of bits with no matching enum name formats as a number, so it is
                // logged in hex.
                String capture = ((StateCapture)flag).ToString();
                Int32 captureNum = 0;
                if (Int32.TryParse(capture, out captureNum))
                    capture = String.Format("0x{0:X}", captureNum);

                Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Info, String.Format("State manager capture state {0} {1}", add ? "added" : "removed", capture));

                // Some states are inherited by child states, so if the parent is cleared, we need to remove the child too
                if (!HasState(StateCapture.SidebarInitialized))
                    state = state & ~((Int32)StateCapture.GamePreview);

                // The order matters. Clearing DevicePresent clears DeviceInitialized first, and
                // the check below then clears that flag's dependents in the same pass.
                if (!HasState(StateCapture.DevicePresent))
                    state = state & ~((Int32)StateCapture.DeviceInitialized);

                if (!HasState(StateCapture.DeviceInitialized))
                {
                    state = state & ~((Int32)StateCapture.DeviceFirmwareUpdateNeeded);
                    state = state & ~((Int32)StateCapture.Paging);
                    state = state & ~((Int32)StateCapture.BoundaryOverlayEnabled);
                    state = state & ~((Int32)StateCapture.FreezeframeOverlay);
                    state = state & ~((Int32)StateCapture.FileTooLargeForYouTube);
                    state = state & ~((Int32)StateCapture.CDVOverlay);
                    state = state & ~((Int32)StateCapture.CDVReady);
                    state = state & ~((Int32)StateCapture.LogoTVOverlay);
                    state = state & ~((Int32)StateCapture.FreezeframePaused);
                }

                if (!HasState(StateCapture.PreviewRunning))
                {
                    state = state & ~((Int32)StateCapture.AudioPreviewRunning);
                    state = state & ~((Int32)StateCapture.VideoPreviewRunning);
                }

                if (!HasState(StateCapture.Timeshifting))
                {
                    state = state & ~((Int32)StateCapture.TimeshiftPaused);
                    state = state & ~((Int32)StateCapture.TimeshiftFastForward);
                    state = state & ~((Int32)StateCapture.TimeshiftFastRewind);
                }
                else
                {
                    // Only one of fast forward and fast rewind survives. If both are set, fast
                    // forward wins.
                    if (HasState(StateCapture.TimeshiftFastForward))
                        state = state & ~((Int32)StateCapture.TimeshiftFastRewind);
                    else if (HasState(StateCapture.TimeshiftFastRewind))
                        state = state & ~((Int32)StateCapture.TimeshiftFastForward);

                    // Timeshifting and a paused freeze frame are mutually exclusive.
                    state = state & ~((Int32)StateCapture.FreezeframePaused);
                }
            }
            else if (managerType == StateManagerType.Edit)
            {
                String edit = ((StateEdit)flag).ToString();
                Int32 editNum = 0;
                if (Int32.TryParse(edit, out editNum))
                    edit = String.Format("0x{0:X}", editNum);

                Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Info, String.Format("State manager edit state {0} {1}", add ? "added" : "removed", edit));

                // Some states are inherited by child states, so if the parent is cleared, we need to remove the child too
                if (!HasState(StateEdit.SidebarInitialized))
                    state = state & ~((Int32)StateEdit.ClipReady);

                if (!HasState(StateEdit.LibraryContentLoaded))
                    state = state & ~((Int32)StateEdit.LibraryHasClips);

                // This runs after the LibraryContentLoaded check, so clearing that flag cascades
                // through LibraryHasClips, ClipOpened and ClipPlaying.
                if (!HasState(StateEdit.LibraryHasClips))
                    state = state & ~((Int32)StateEdit.ClipOpened);

                if (!HasState(StateEdit.ClipOpened))
                    state = state & ~((Int32)StateEdit.ClipPlaying);
            }

            // Fire callbacks
            if (stateChanged != null)
                stateChanged(state);
        }

        /// <summary>
        /// Set or clear a bit flag that represents some state
        /// </summary>
        /// <param name="flag">Flag to OR with our state</param>
        public void SetState(StateCapture flag, bool add, bool force)
        {
            SetState((Int64)flag, add, force);
        }
        public void SetState(StateEdit flag, bool add, bool force)
        {
            SetState((Int64)flag, add, force);
        }
        public void SetState(StateCapture flag, bool add)
        {
            SetState((Int64)flag, add, false);
        }
        public void SetState(StateEdit flag, bool add)
        {
            SetState((Int64)flag, add, false);
        }

        /// <summary>
        /// Function to check whether or not a certain bit flag is set
        /// </summary>
        /// <param name="flag">Bit flag that we need to test for</param>
        private bool HasState(Int64 flag)
        {
            // All bits of the flag must be set. A zero flag always reports true.
            if ((state & flag) == flag)
                return true;

            return false;
        }

        /// <summary>
        /// Function to check whether or not a certain bit flag is set
        /// </summary>
        /// <param name="flag">Bit flag that we need to test for</param>
        public bool HasState(StateCapture flag)
        {
            return HasState((Int64)flag);
        }
        public bool HasState(StateEdit flag)
        {
            return HasState((Int64)flag);
        }

        /// <summary>
        /// Function to be called after an event subscriber has been added (not by the class itself). This ensure that the event is sent 
        /// out to the subscriber even if initialized. You might need to call this if the state of they system has not changed but the
        /// subscriber will been added (for example, this happens when the GameCaptureSidebar is created by Windows Forms after the 
        /// device is already intialized)
        /// </summary>
        public void RetransmitStateChangedEvent()
        {
            if (stateChanged == null)
                return;

            // Fire callback
            stateChanged(state);
        }

        #endregion State Management Functions

        #endregion Public Methods

        // Event to inform subscribers when any state changes
        public event StateChangedDelegate StateChanged
        {
            // Make it thread safe
            add
            {
                // Lock-free compare-and-swap: if another thread changed the list between the read
                // and the swap, the loop retries with the newer list, so neither subscription is
                // lost.
                StateChangedDelegate current = stateChanged;
                while (true)
                {
                    StateChangedDelegate latest = current;
                    StateChangedDelegate next = (StateChangedDelegate)Delegate.Combine(latest, value);
                    current = System.Threading.Interlocked.CompareExchange<StateChangedDelegate>(ref stateChanged, next, latest);
                    if ((object)current == (object)latest)
                        return;
                }
            }
            remove
            {
                StateChangedDelegate current = stateChanged;

                while (true)
                {
                    StateChangedDelegate latest = current;
                    StateChangedDelegate next = (StateChangedDelegate)Delegate.Remove(latest, value);
                    current = System.Threading.Interlocked.CompareExchange<StateChangedDelegate>(ref stateChanged, next, latest);
                    if ((object)current == (object)latest)
                        return;
                }
            }
        }
    }
}
