/*
 * Declares the events this partial class exposes for the webcam settings dialog, webcam format and
 * diagnostics, and the on-screen browser overlay; each event's delegate type fixes the signature a
 * subscriber's handler must match.
 */
using Newtonsoft.Json;

namespace Obvoto.VideoCapture {
    public partial class VideoCaptureApiEx : Api {

        // Events related to webcam settings dialog
        #region events for webcam settings dialog

        public event VideoSetResponse_Delegate WebcamHueSet;
        public event VideoSetResponse_Delegate WebcamSaturationSet;
        public event BaseClasses.BoolDelegate WebcamSettingsDialogOpened;

        #endregion

        #region instance events

        /// <summary>
        /// Shares its delegate type with BrowserOverlayStarted, so one handler method can subscribe
        /// to both events.
        /// </summary>
        public event OverlayStartedResponse_Delegate WebcamFormatChanged;

        #region events for diagnostics
        public event BaseClasses.BoolDelegate WebcamLivePreviewEnabled;
        /// <summary>
        /// Uses BaseClasses.VoidDelegate, while BrowserOverlayNewPreviewFrame uses
        /// BrowserOverlayResponse_Delegate, so the two preview-frame events need handlers of
        /// different types.
        /// </summary>
        public event BaseClasses.VoidDelegate WebcamNewPreviewFrame;

        #endregion
    
        #endregion

        // Events related to the browser on screen
        #region Instance events for browser
        
        public event OverlayStartedResponse_Delegate BrowserOverlayStarted;
        /// <summary>
        /// Every browser event from here down shares BrowserOverlayResponse_Delegate, which differs
        /// from the delegate type of BrowserOverlayStarted.
        /// </summary>
        public event BrowserOverlayResponse_Delegate BrowserOverlayStopped;
        public event BrowserOverlayResponse_Delegate BrowserOverlayVideoWindowUpdated;
        public event BrowserOverlayResponse_Delegate BrowserOverlayVideoWindowRedrawn;
        public event BrowserOverlayResponse_Delegate BrowserOverlaySizeChanged;
        public event BrowserOverlayResponse_Delegate BrowserOverlayRefreshed;

        #region events for live preview
        public event BrowserOverlayResponse_Delegate BrowserOverlayLivePreviewEnabled;
        
        public event BrowserOverlayResponse_Delegate BrowserOverlayReloaded;

        public event BrowserOverlayResponse_Delegate BrowserOverlayNewPreviewFrame;

        #endregion
        #endregion
    }
}
