/*
 * Checks the state manager's flag handling for the capture and edit sets. SetState raises
 * StateChanged only when the set of flags changes, or when the third argument forces it. Clearing
 * a base state also clears the states that rest on it. The handler receives the whole combined
 * state as a long, which the tests record to check event counts and final values.
 */
using System.Collections.Generic;
using GameCapture;
using Xunit;

namespace GameCapture.Tests
{
    public class StateManagerTests
    {
        [Fact]
        public void CaptureStateChangesRaiseStateChangedAndClearDependents()
        {
            StateManager manager = new StateManager(StateManagerType.Capture);
            List<long> raised = new List<long>();
            manager.StateChanged += state => raised.Add(state);

            manager.SetState(StateCapture.DevicePresent, true, false);
            manager.SetState(StateCapture.DeviceInitialized, true, false);
            manager.SetState(StateCapture.CDVReady, true, false);
            manager.SetState(StateCapture.OverlayEditMode, true, false); // a flag above bit 31
            manager.SetState(StateCapture.CDVReady, true, false); // unchanged: not raised again
            // Four distinct changes raise four events; the repeated CDVReady call leaves the set
            // as it is and raises nothing.
            Assert.Equal(4, raised.Count);
            Assert.True(manager.HasState(StateCapture.CDVReady));

            // Unplugging clears the device and every state that rests on it, and nothing else.
            manager.SetState(StateCapture.DevicePresent, false, false);
            Assert.False(manager.HasState(StateCapture.DeviceInitialized));
            Assert.False(manager.HasState(StateCapture.CDVReady));
            // After the unplug only OverlayEditMode remains set, so the fifth event carries
            // exactly its bit.
            Assert.Equal((long)StateCapture.OverlayEditMode, raised[4]);
        }

        [Fact]
        public void TimeshiftKeepsOnlyOneDirectionAndForceRepublishes()
        {
            StateManager manager = new StateManager(StateManagerType.Capture);
            int raised = 0;
            manager.StateChanged += state => raised++;
            manager.SetState(StateCapture.Timeshifting, true, false);
            manager.SetState(StateCapture.TimeshiftFastRewind, true, false);
            manager.SetState(StateCapture.TimeshiftFastForward, true, false);
            // Fast rewind and fast forward exclude each other: setting forward drops rewind.
            Assert.True(manager.HasState(StateCapture.TimeshiftFastForward));
            Assert.False(manager.HasState(StateCapture.TimeshiftFastRewind));

            // The third argument forces the event although Timeshifting is already set; with the
            // three earlier changes this makes four.
            manager.SetState(StateCapture.Timeshifting, true, true);
            Assert.Equal(4, raised);
            // Ending timeshift also clears the direction flag that rests on it.
            manager.SetState(StateCapture.Timeshifting, false, false);
            Assert.False(manager.HasState(StateCapture.TimeshiftFastForward));
        }

        [Fact]
        public void EditStateClearsTheClipChainWithTheLibrary()
        {
            StateManager manager = new StateManager(StateManagerType.Edit);
            long last = -1;
            manager.StateChanged += state => last = state;
            manager.SetState(StateEdit.LibraryContentLoaded, true, false);
            manager.SetState(StateEdit.LibraryHasClips, true, false);
            manager.SetState(StateEdit.ClipOpened, true, false);
            manager.SetState(StateEdit.ClipPlaying, true, false);

            manager.SetState(StateEdit.LibraryContentLoaded, false, false);
            Assert.False(manager.HasState(StateEdit.LibraryHasClips));
            Assert.False(manager.HasState(StateEdit.ClipOpened));
            Assert.False(manager.HasState(StateEdit.ClipPlaying));
            // Clearing the library content empties the whole chain, so the last event reports a
            // state of 0.
            Assert.Equal(0, last);
        }
    }
}
