/*
 * Gives the rest of the program null-tolerant access to one main form's sidebars, control bar,
 * editor, video windows and panels, plus a few display flags and its message box. Each accessor
 * checks the stored form, and for nested members each link along the way, and returns null, false
 * or DialogResult.Cancel instead of throwing when a link is missing. Dispose only drops the
 * reference, after which every accessor takes that fallback path. The message box overloads all
 * funnel into the ten-argument version and fill unused captions and buttons with empty strings.
 */
using System;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using System.Windows;
using System.Windows.Controls;

namespace GameCapture
{
    public class UserInterfaceManager : IDisposable
    {
        #region Variables

        /// <summary>
        /// Set by the constructor and cleared by Dispose. A null value here is the fallback
        /// condition that every member below checks.
        /// </summary>
        GameCaptureFormMain formMain = null;

        #endregion

        #region Properties

        /// <summary>
        /// Provides access to the main form
        /// </summary>
        public GameCaptureFormMain MainForm { get => formMain; }

        /// <summary>
        /// Provides direct access to the capture sidebar for the current form
        /// </summary>
        public GameCaptureSidebarCapture SidebarCapture
        {
            get
            {
                // Returns null both when no form was given and after Dispose.
                if (formMain == null)
                    return null;

                return formMain.SidebarCapture;
            }
        }
        public GameCaptureSidebarEdit SidebarEdit
        {
            get
            {
                if (formMain == null)
                    return null;

                return formMain.SidebarEdit;
            }
        }
        public GameCaptureControlBar ControlBar
        {
            get
            {
                if (formMain == null)
                    return null;

                return formMain.ControlBar;
            }
        }

        public GameCaptureEditor Editor
        {
            get
            {
                if (formMain == null)
                    return null;

                return formMain.Editor;
            }
        }

        public AdvancedVideoWindow VideoWindowCapture
        {
            get
            {
                if (formMain == null)
                    return null;

                // Two links are checked: the form, then its capture sidebar. The video window is
                // returned as the sidebar holds it, and it may itself be null.
                if (formMain.SidebarCapture == null)
                    return null;

                return formMain.SidebarCapture.VideoWindow;
            }
        }
        public AdvancedVideoWindow VideoWindowEdit
        {
            get
            {
                if (formMain == null)
                    return null;

                if (formMain.SidebarEdit == null)
                    return null;

                return formMain.SidebarEdit.VideoWindow;
            }
        }

        public VideoPanel VideoPanelCapture
        {
            get
            {
                if (formMain == null)
                    return null;

                if (formMain.SidebarCapture == null)
                    return null;

                // Walks from the form to the sidebar, the video window and then the panel. Any
                // null link ends the walk with null, so callers need only one null check.
                if (formMain.SidebarCapture.VideoWindow == null)
                    return null;

                return formMain.SidebarCapture.VideoWindow.VideoPanel;
            }
        }
        public VideoPanel VideoPanelEdit
        {
            get
            {
                if (formMain == null)
                    return null;

                if (formMain.SidebarEdit == null)
                    return null;

                if (formMain.SidebarEdit.VideoWindow == null)
                    return null;

                return formMain.SidebarEdit.VideoWindow.VideoPanel;
            }
        }

        public bool AllowFullscreen
        {
            set
            {
                // With no form attached, writes are discarded and reads report false.
                if (formMain == null)
                    return;

                formMain.AllowFullscreen = value;
            }
            get
            {
                if (formMain == null)
                    return false;

                return formMain.AllowFullscreen;
            }
        }

        public bool AutoHideSidebar
        {
            set
            {
                // Write-only: there is no getter, and a write made with no form attached is
                // dropped.
                if (formMain == null)
                    return;

                formMain.AutoHideSidebar = value;
            }
        }

        public bool FocusOnDialog
        {
            set
            {
                if (formMain == null)
                    return;

                // Writes straight to a field on the form rather than to a property.
                formMain.focusOnDialog = value;
            }
            get
            {
                if (formMain == null)
                    return false;

                return formMain.focusOnDialog;
            }
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// A null form is accepted, and the manager then behaves as if already disposed.
        /// </summary>
        public UserInterfaceManager(GameCaptureFormMain mainForm)
        {
            formMain = mainForm;
        }

        /// <summary>
        /// Implement IDisposable
        /// </summary>
        public void Dispose()
        {
            // Only the reference is released. The form itself is not disposed or closed here, so
            // its owner stays responsible for it.
            formMain = null;
        }

        #endregion

        #region MessageBox Code

        /// <summary>
        /// This function lets you provide a lot of information for the user to read such as caption/message/explanation
        /// If the MainForm is not set, we can end up showing the message underneath other windows
        /// You can send in multiple buttons and we'll return a DialogResult to indicate which button was hit
        /// Alerts are manual alerts, ie, not automatically generated from HandleDebugMessage, go to HandleDebugWarningAlert if you want that to happen
        /// </summary>
        public DialogResult ShowMessageBox(Boolean showOnRemoteClient, String caption, String message, String explanation, String buttonYesOrOk, String buttonNo, String buttonCancel, MessageBoxIcon icon, Boolean enableDoNotShowAgain, String doNotShowAgainId)
        {
            // Cancel is returned without showing anything when no form is attached, so callers
            // cannot tell this apart from the user choosing Cancel.
            if (formMain == null)
                return DialogResult.Cancel;

            return formMain.ShowMessageBox(showOnRemoteClient, caption, message, explanation, buttonYesOrOk, buttonNo, buttonCancel, icon, enableDoNotShowAgain, doNotShowAgainId);
        }

        public DialogResult ShowMessageBox(Boolean showOnRemoteClient, String message, String explanation, String buttonOk, MessageBoxIcon icon, Boolean enableDoNotShowAgain, String doNotShowAgainId)
        {
            // Caption, No button and Cancel button are left empty, so only the single button text
            // given is passed on.
            return ShowMessageBox(showOnRemoteClient, "", message, explanation, buttonOk, "", "", icon, enableDoNotShowAgain, doNotShowAgainId);
        }

        public DialogResult ShowMessageBox(Boolean showOnRemoteClient, String message, String explanation, String buttonOk, MessageBoxIcon icon)
        {
            // Same as the overload above, with the do-not-show-again option off and an empty id.
            return ShowMessageBox(showOnRemoteClient, "", message, explanation, buttonOk, "", "", icon, false, "");
        }

        public DialogResult ShowMessageBox(Boolean showOnRemoteClient, String message, String explanation, String buttonOk, String buttonCancel, MessageBoxIcon icon)
        {
            // Passes an OK text and a Cancel text, and leaves the caption and the No button empty.
            return ShowMessageBox(showOnRemoteClient, "", message, explanation, buttonOk, "", buttonCancel, icon, false, "");
        }

        public DialogResult ShowMessageBox(Boolean showOnRemoteClient, String caption, String message, String explanation, String buttonOk, String buttonCancel, MessageBoxIcon icon, Boolean enableDoNotShowAgain, String doNotShowAgainId)
        {
            // Keeps the caller's caption and do-not-show-again settings and leaves only the No
            // button empty.
            return ShowMessageBox(showOnRemoteClient, caption, message, explanation, buttonOk, "", buttonCancel, icon, enableDoNotShowAgain, doNotShowAgainId);
        }

        #endregion
    }
}
