/*
 * Connects incoming command events on Game.VideoCaptureApi to the capture UI, and publishes a
 * state record back to that API. Initialize subscribes to the command events and to
 * CaptureStateManager.StateChanged, then publishes the first record; every later state change
 * rebuilds it through UpdateState. Each command handler checks the cached record (initialized, a
 * capability bit, and the current recording, streaming or commentary flag), then queues the UI
 * action with BeginInvoke. Release unsubscribes and publishes a cleared record.
 */
using System.Windows.Forms;

namespace GameCapture
{
    public class EGCAPILite
    {
        /// <summary>
        /// Set by Initialize and cleared by Release; every command handler returns early while it
        /// is false, and it selects which branch UpdateState fills.
        /// </summary>
        bool mInitialized = false;
        /// <summary>
        /// Record last sent through APILite_SetState. Handlers test this cached copy, not live
        /// state, so their checks reflect the most recent UpdateState call.
        /// </summary>
        Obvoto.VideoCapture.EGCAPILiteServerData mServerCurrentState;

        /// <summary>
        /// Handlers are attached before mInitialized is set and the record is published, so the
        /// record never reports running before commands can be received.
        /// </summary>
        public void Initialize()
        {
            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.APILiteSelectScene += Api_APILiteSelectScene;

                Game.VideoCaptureApi.APILiteStartRecording += Api_APILiteStartRecording;
                Game.VideoCaptureApi.APILiteStopRecording += Api_APILiteStopRecording;
                Game.VideoCaptureApi.APILiteSaveScreenshot += Api_APILiteSaveScreenshot;
                Game.VideoCaptureApi.APILiteSaveFlashbackBuffer += Api_APILiteSaveFlashbackBuffer;
                Game.VideoCaptureApi.APILiteStartStreaming += Api_APILiteStartStreaming;
                Game.VideoCaptureApi.APILiteStopStreaming += Api_APILiteStopStreaming;
                Game.VideoCaptureApi.APILiteActivateCommentary += Api_APILiteActivateCommentary;
                Game.VideoCaptureApi.APILiteDeactivateCommentary += Api_APILiteDeactivateCommentary;
            }

            // Without this subscription the record would only be refreshed by Initialize, Release
            // or an explicit UpdateState call.
            if (Game.CaptureStateManager != null)
                Game.CaptureStateManager.StateChanged += StateCapture_StateChanged;

            mInitialized = true;

            UpdateState();
        }

        public void Release()
        {
            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.APILiteSelectScene -= Api_APILiteSelectScene;

                Game.VideoCaptureApi.APILiteStartRecording -= Api_APILiteStartRecording;
                Game.VideoCaptureApi.APILiteStopRecording -= Api_APILiteStopRecording;
                Game.VideoCaptureApi.APILiteSaveScreenshot -= Api_APILiteSaveScreenshot;
                Game.VideoCaptureApi.APILiteSaveFlashbackBuffer -= Api_APILiteSaveFlashbackBuffer;
                Game.VideoCaptureApi.APILiteStartStreaming -= Api_APILiteStartStreaming;
                Game.VideoCaptureApi.APILiteStopStreaming -= Api_APILiteStopStreaming;
                Game.VideoCaptureApi.APILiteActivateCommentary -= Api_APILiteActivateCommentary;
                Game.VideoCaptureApi.APILiteDeactivateCommentary -= Api_APILiteDeactivateCommentary;
            }

            if (Game.CaptureStateManager != null)
                Game.CaptureStateManager.StateChanged -= StateCapture_StateChanged;

            // Cleared before UpdateState so the else branch runs and publishes isRunning false,
            // zero flags and selectedSceneIndex -1.
            mInitialized = false;

            UpdateState();
        }

        public void UpdateState()
        {
            // If any of these three services is missing, nothing is published and the cached
            // record keeps its previous values.
            if (Game.VideoCaptureApi == null || Game.Settings == null)
                return;

            if (Game.CaptureStateManager == null)
                return;

            mServerCurrentState.isRunning = mInitialized;

            if (mInitialized)
            {
                // featureFlags always gets all six bits (1+2+4+8+16+32 = 63) while initialized;
                // capabilityFlags below uses the same bit positions but depends on current UI and
                // capture state.
                mServerCurrentState.featureFlags = 0;
                mServerCurrentState.featureFlags |= 1u;
                mServerCurrentState.featureFlags |= 2u;
                mServerCurrentState.featureFlags |= 4u;
                mServerCurrentState.featureFlags |= 8u;
                mServerCurrentState.featureFlags |= 16u;
                mServerCurrentState.featureFlags |= 32u;

                // Starts from zero and ORs bits in; if UiManager, SidebarCapture or ControlBar is
                // missing it stays 0, so every handler that tests a bit rejects its command.
                mServerCurrentState.capabilityFlags = 0;
                if (Game.UiManager != null && Game.UiManager.SidebarCapture != null && Game.UiManager.ControlBar != null)
                {
                    // Bit 1 is the one SelectScene tests; it needs the setting on, preview running
                    // and overlay edit mode off.
                    if (Game.Settings.Application_EnableStreamCommand && Game.CaptureStateManager.HasState(StateCapture.PreviewRunning) && !Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
                        mServerCurrentState.capabilityFlags |= 1u;
                    // Bit 2 is tested by both recording handlers and bit 4 by the screenshot
                    // handler; both come from the same CanCapture value.
                    if (Game.UiManager.ControlBar.CanCapture)
                        mServerCurrentState.capabilityFlags |= 2u;
                    if (Game.UiManager.ControlBar.CanCapture)
                        mServerCurrentState.capabilityFlags |= 4u;
                    // Bit 8 is tested by the flashback handler.
                    if (Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                        mServerCurrentState.capabilityFlags |= 8u;
                    // Bit 16 gates both streaming handlers and bit 32 both commentary handlers.
                    if (Game.UiManager.SidebarCapture.CanStream)
                        mServerCurrentState.capabilityFlags |= 16u;
                    if (Game.UiManager.SidebarCapture.CanLiveComment)
                        mServerCurrentState.capabilityFlags |= 32u;
                }

                // Fixed count that bounds the index SelectScene accepts.
                mServerCurrentState.numScenes = 10;
                mServerCurrentState.selectedSceneIndex = (int)Game.Settings.OverlayImages_SelectedScene;
                mServerCurrentState.isRecording = Game.CaptureStateManager.HasState(StateCapture.Capturing);
                // Pending and transitioning count as streaming, so during those phases
                // StartStreaming is refused and StopStreaming is allowed.
                mServerCurrentState.isStreaming = (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingPending) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning));
                mServerCurrentState.isCommentaryActive = Game.CaptureStateManager.HasState(StateCapture.Dubbing);
            }
            else
            {
                mServerCurrentState.featureFlags = 0;
                mServerCurrentState.capabilityFlags = 0;
                mServerCurrentState.numScenes = 0;
                mServerCurrentState.selectedSceneIndex = -1;
                mServerCurrentState.isRecording = false;
                mServerCurrentState.isStreaming = false;
                mServerCurrentState.isCommentaryActive = false;
            }

            Game.VideoCaptureApi.APILite_SetState(ref mServerCurrentState);
        }

        /// <summary>
        /// The state argument is ignored; the whole record is recomputed from CaptureStateManager.
        /// </summary>
        void StateCapture_StateChanged(long state)
        {
            UpdateState();
        }

        void Api_APILiteSelectScene(int sceneIndex)
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 1u) == 0)
                return;
            // Accepts -1 through numScenes - 1; with numScenes 10, 9 passes while 10 or -2 is
            // dropped.
            if (sceneIndex < -1 || sceneIndex >= mServerCurrentState.numScenes)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            // BeginInvoke queues the lambda on the thread that owns ControlBar and returns at
            // once, so the handler neither waits for the scene change nor sees its result.
            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() => 
            {
                Game.UiManager.ControlBar.SelectScene(sceneIndex);
            }));
        }

        /// <summary>
        /// Refused when the cached record already says recording; the record only changes after
        /// StateChanged triggers UpdateState.
        /// </summary>
        void Api_APILiteStartRecording()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 2u) == 0)
                return;
            if (mServerCurrentState.isRecording)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleRecording(false);
            }));
        }

        /// <summary>
        /// Mirror of the start handler: refused unless the cached record says recording.
        /// </summary>
        void Api_APILiteStopRecording()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 2u) == 0)
                return;
            if (!mServerCurrentState.isRecording)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleRecording(false);
            }));
        }

        /// <summary>
        /// The screenshot is routed through MainForm, so MainForm, not ControlBar, must exist.
        /// </summary>
        void Api_APILiteSaveScreenshot()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 4u) == 0)
                return;
            if (Game.UiManager == null || Game.UiManager.MainForm == null)
                return;

            Game.UiManager.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.MainForm.SaveSnapshotToDesktop(true);
            }));
        }

        /// <summary>
        /// The int count of seconds is cast to ulong for CaptureLastNSeconds.
        /// </summary>
        void Api_APILiteSaveFlashbackBuffer(int seconds)
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 8u) == 0)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.CaptureLastNSeconds((ulong)seconds);
            }));
        }

        /// <summary>
        /// Refused while isStreaming is true, which includes the pending and transitioning phases.
        /// </summary>
        void Api_APILiteStartStreaming()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 16u) == 0)
                return;
            if (mServerCurrentState.isStreaming)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleStreaming(true);
            }));
        }

        /// <summary>
        /// Allowed only while isStreaming is true, including the pending and transitioning phases.
        /// </summary>
        void Api_APILiteStopStreaming()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 16u) == 0)
                return;
            if (!mServerCurrentState.isStreaming)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleStreaming(false);
            }));
        }

        /// <summary>
        /// Refused when the cached record says commentary (the Dubbing state) is already active.
        /// </summary>
        void Api_APILiteActivateCommentary()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 32u) == 0)
                return;
            if (mServerCurrentState.isCommentaryActive)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleDubbing(true);
            }));
        }

        /// <summary>
        /// Allowed only when the cached record says commentary is active.
        /// </summary>
        void Api_APILiteDeactivateCommentary()
        {
            if (!mInitialized)
                return;
            if ((mServerCurrentState.capabilityFlags & 32u) == 0)
                return;
            if (!mServerCurrentState.isCommentaryActive)
                return;
            if (Game.UiManager == null || Game.UiManager.ControlBar == null)
                return;

            Game.UiManager.ControlBar.BeginInvoke(new MethodInvoker(() =>
            {
                Game.UiManager.ControlBar.ToggleDubbing(true);
            }));
        }
    }
}
