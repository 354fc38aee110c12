/*
 * Handles the main form's shutdown, mouse-wheel focus, capture and device callbacks, and keyboard
 * shortcuts from both form key events and a low-level keyboard hook. OnFormClosing first asks the
 * capture sidebar, edit sidebar and control bar whether closing is allowed, and only then mutes
 * playback, stops timers, unsubscribes from VideoCaptureApi events, saves window bounds and
 * releases resources. Capture and streaming callbacks set the mbCapturing and mbStreaming flags
 * directly, while device and signal callbacks are posted to the UI thread with BeginInvoke.
 * OnKeyDown gathers modifiers into mPressedModifiers, and OnKeyUp merges them in when a modifier
 * was released within 20 ms, dispatches through one switch, and clears them once a key is handled.
 * KeyboardHookProc tracks left and right modifier and Windows keys from raw hook messages, matches
 * the configured global hotkeys, falls back to HandleWinAndArrowKeys, and swallows the key by
 * returning nonzero.
 */
using System;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using Microsoft.WindowsAPICodePack.Dialogs;
using Size = System.Drawing.Size;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureFormMain : Form
	{
		#region Public methods

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// mbNotShownYet is cleared the first time the form becomes visible after its handle exists.
			if (mbNotShownYet && Visible && Created)
			{
				mbNotShownYet = false;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			Game.VideoCaptureApi.TraceIn(Name, "OnFormClosing()");

			bool allow = true;

			// Each TryCloseForm runs only while allow is still true, so the first component that
			// refuses stops the later ones from being asked; if SidebarEdit refuses,
			// ControlBar.TryCloseForm is never called.
			if (SidebarCapture != null)
				if (allow)
					allow = SidebarCapture.TryCloseForm();

			if (SidebarEdit != null)
				if (allow)
					allow = SidebarEdit.TryCloseForm();

			if (ControlBar != null)
				if (allow)
					allow = ControlBar.TryCloseForm();

			// A refusal cancels before any teardown, so the overlay panel, timers and event
			// subscriptions all stay intact.
			if (!allow)
			{
				e.Cancel = true;
				return;
			}

			// The overlay panel is closed once the components agree, even if e.Cancel was already
			// true when this handler ran.
			if (mOverlayPanel != null)
				mOverlayPanel.Close();

			if (e.Cancel == false)
			{
				Game.VideoCaptureApi.Player_MuteSound(true);
				Game.VideoCaptureApi.Preview_MuteSound(true);
			}

			if (e.Cancel == false)
			{
				// hide the window to prevent various flickering artifacts while closing down
				Visible = false;

				if (mTimerDelayedInitialization != null)
					mTimerDelayedInitialization.Dispose();

				AutoHideSidebar = false;

				// The timer is disabled before disposal and then set to null, so later null checks
				// on mTimerMouseMove treat it as gone.
				if (mTimerMouseMove != null)
				{
					mTimerMouseMove.Enabled = false;
					mTimerMouseMove.Dispose();
					mTimerMouseMove = null;
				}
			}
			
			// base.OnFormClosing raises FormClosing to subscribers, who may still set Cancel; the
			// muting, hiding and timer disposal above have already happened by then.
			base.OnFormClosing(e);

			if (e.Cancel)
				return;

			// The handlers below call BeginInvoke on this form, which needs a live window handle,
			// so they are detached before the form is torn down.
			Game.VideoCaptureApi.DeviceInitialized -= Api_DeviceInitialized;
			Game.VideoCaptureApi.DeviceReleased -= Api_DeviceReleased;
			Game.VideoCaptureApi.CaptureStarted -= Api_CaptureStarted;
			Game.VideoCaptureApi.CaptureStopped -= Api_CaptureStopped;
			Game.VideoCaptureApi.StreamingStarted -= Api_StreamingStarted;
			Game.VideoCaptureApi.StreamingStopped -= Api_StreamingStopped;
			Game.VideoCaptureApi.VideoSignalState -= Api_VideoSignalState;
			// The same handler is attached to both the file player and the timeshift player, so it
			// is removed from each one.
			Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile -= Player_OnApi_PlayerStoreImageToFile;
			Game.VideoCaptureApi.TimeshiftPlayer.OnApi_PlayerStoreImageToFile -= Player_OnApi_PlayerStoreImageToFile;

			// Window bounds and editor height are stored only when Game.Settings exists.
			if (Game.Settings != null)
			{
				// Bounds and mEditorHeight are written to settings here, after the close is known
				// not to be cancelled.
				Game.Settings.Application_FormRectangle = Bounds;
				Game.Settings.Edit_EditorHeight = mEditorHeight;
			}

			mSceneImport.Dispose();
			EnableMessageHook(false);

			if (mFullScreenAnimationForm != null)
				mFullScreenAnimationForm.Dispose();

			if (mImageStoredEvent != null)
				mImageStoredEvent.Dispose();

			// This takes the window out of the clipboard viewer chain, handing on mNextClipboardViewer as the next
			// window.
			Win32.ChangeClipboardChain(Handle, mNextClipboardViewer);

			// The session is stopped before Release is called, and both steps sit between a
			// matching TraceIn and TraceOut.
			if (Game.UserStatistics != null)
			{
				Game.VideoCaptureApi.TraceIn(Name, "Game.UserStatistics.StopSession()");
				Game.UserStatistics.StopSession();

				Game.UserStatistics.Release();
				Game.VideoCaptureApi.TraceOut(Name, "Game.UserStatistics.StopSession()");
			}

			Game.VideoCaptureApi.TraceOut(Name, "OnFormClosing()");
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			// make sure we pass the mouse wheel event to our main form
			// so it won't accidentally change the value of another control
			if (activeSidebar == captureSidebar1)
			{
				// GetFocus returns the focused window handle; when that handle maps to a trackbar
				// control, the wheel is left for it so the trackbar can change its value.
				IntPtr focusControlPtr = Win32.GetFocus();

				if (IntPtr.Zero != focusControlPtr)
				{
					Control focusControl = Control.FromHandle(focusControlPtr);

					if (focusControl != null)
					{
						if (focusControl is CircularImageTrackBar)
							return;

						if (focusControl is ImageTrackBar)
							return;
					}
				}

				// For every other focus target, including a handle that maps to no .NET control,
				// focus moves to the sidebar's scroll panel.
				captureSidebar1.ScrollPanel.Focus();
			}
		}

		void Api_CaptureStarted(VIDEO_CAPTURE_PLAYBACK_STATE state)
		{
			// A start that reports Success false leaves mbCapturing false.
			mbCapturing = state.Success;
		}

		void Api_CaptureStopped(bool value)
		{
			// The bool argument is ignored; any stop clears the flag.
			mbCapturing = false;
		}

		void Api_StreamingStarted(System.Net.HttpStatusCode statusCode)
		{
			// Streaming counts as started only on an HTTP 200 response. Any other status leaves
			// mbStreaming false.
			mbStreaming = (statusCode == System.Net.HttpStatusCode.OK);
		}

		void Api_StreamingStopped(bool value)
		{
			mbStreaming = false;
		}

		void Api_VideoSignalState(VideoCapture_VideoSignalState videoSignalState)
		{
			// BeginInvoke posts OnVideoSignalState to the form's thread and returns without
			// waiting for it.
			BeginInvoke(new VideoCaptureApiEx.VideoSignalState_Delegate(OnVideoSignalState), new object[] { videoSignalState });
		}

		void Api_DeviceInitialized(VideoCapture_DeviceResponse response)
		{
			// Failed responses are ignored, so OnDevicePresent only sees devices that actually
			// initialized; the released handler below passes false the same way.
			if (!response.success)
				return;

			BeginInvoke(new BoolDelegate(OnDevicePresent), new object[] {true});
		}

		void Api_DeviceReleased(VideoCapture_DeviceResponse response)
		{
			if (!response.success)
				return;

			BeginInvoke(new BoolDelegate(OnDevicePresent), new object[] { false });
		}

		void Player_OnApi_PlayerStoreImageToFile(bool value)
		{
			// This signals mImageStoredEvent each time a player stores an image to a file.
			mImageStoredEvent.Set();
		}

		/// <summary>
		/// Only OnKeyUp is raised, so mPressedModifiers is not updated by this call; k must carry
		/// its own modifier bits, such as Keys.Control | Keys.Z.
		/// </summary>
		public void SetKeys(Keys k)
		{
			var e = new KeyEventArgs(k);
			OnKeyUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// mPressedModifiers gathers every modifier seen on key-down and is cleared only when a shortcut is
			// handled. Unhandled keys leave it set, so it can be merged into a later key-up that
			// falls inside the 20 ms window.
			if (e.Control)
				mPressedModifiers |= Keys.Control;

			if (e.Alt)
				mPressedModifiers |= Keys.Alt;

			if (e.Shift)
				mPressedModifiers |= Keys.Shift;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			// remember when a modifier key was released
			if ((int)Keys.ControlKey == e.KeyValue || (int)Keys.ShiftKey == e.KeyValue || (int)Keys.Menu == e.KeyValue)
				mModifierReleaseTime = DateTime.Now;
			
			// The release time is recorded before CanHandleKey is checked, so it updates even when
			// the key is then ignored.
			if (!CanHandleKey())
				return;

			Keys combinedKeys = e.KeyData;

			// If Ctrl is released and the Z key-up arrives 12 ms later, KeyData has lost the
			// Control bit; 12 < 20, so the stored Control is merged back and the Control | Z case
			// matches. DateTime.MinValue means no modifier release has been seen.
			if (mModifierReleaseTime != DateTime.MinValue && (DateTime.Now - mModifierReleaseTime).TotalMilliseconds < 20)
				combinedKeys |= mPressedModifiers;

			// Cases match the exact combined value, so an extra modifier prevents a match; Shift |
			// F1, for instance, does not reach the F1 case.
			switch (combinedKeys)
			{
				case Keys.F1:
					Game.OpenHelpUrl(HelpLinkType.Help, Loc.GetLanguageCode());
					e.Handled = true;
					break;

				case Keys.F10:
					// Sidebar auto-hide toggles only while mbFullscreen is set. The key is consumed either
					// way.
					if (mbFullscreen)
					{
						// The sidebar is only re-shown when it is already showing or auto-hide has
						// just been turned on.
						Game.Settings.Application_AutoHideSidebar = !Game.Settings.Application_AutoHideSidebar;
						
						if (mbSidebarShown || Game.Settings.Application_AutoHideSidebar)
							ShowSidebar(Game.Settings.Application_AutoHideSidebar);

						UpdateFullscreenSidebarContextItems();
					}

					e.Handled = true;
					break;

				case Keys.F11:
					// F11 toggles maximize whether or not the form is fullscreen.
					ToggleMaximize();
					UpdateFullscreenSidebarContextItems();
					e.Handled = true;
					break;

				case Keys.Escape:
					// Overlay edit mode takes priority, so Escape goes to the control bar there
					// instead of leaving fullscreen.
					if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
						bottomBarControlBar.HandleKey(combinedKeys);
					else if (mbFullscreen)
						ToggleMaximize();

					e.Handled = true;
					break;

				case Keys.Control | Keys.Space | Keys.ShiftKey | Keys.LButton:
					// The key stays unhandled when the capture page is already active, so
					// mPressedModifiers is kept.
					if (activeSidebar != captureSidebar1)
					{
						SetSidebarEx(GameCapturePage.Capture);
						e.Handled = true;
					}
					break;

				case Keys.Control | Keys.Space | Keys.ShiftKey | Keys.RButton:
					if (activeSidebar != editSidebar1)
					{
						SetSidebarEx(GameCapturePage.Edit);
						e.Handled = true;
					}
					break;

				case Keys.Space:
				case Keys.Home:
				case Keys.End:
				case Keys.Delete:
				case Keys.Control | Keys.Left:
				case Keys.Control | Keys.Right:
				case Keys.Control | Keys.A:
				case Keys.Control | Keys.L:
				case Keys.Control | Keys.M:
				case Keys.Control | Keys.P:
				case Keys.Control | Keys.R:
				case Keys.Control | Keys.Y:
				case Keys.Control | Keys.Z:
				case Keys.Control | Keys.Add:
				case Keys.Control | Keys.Subtract:
				case Keys.Control | Keys.Shift | Keys.A:
				case Keys.Control | Keys.Shift | Keys.S:
				case Keys.Alt | Keys.Left:
				case Keys.Alt | Keys.Right:
				case Keys.Control | Keys.Alt | Keys.A:
				case Keys.Control | Keys.Alt | Keys.S:
				case Keys.Control | Keys.Shift | Keys.Alt | Keys.Z:
					// These keys go to the active page only: captureSidebar1, or gameCaptureEditor1 while activeSidebar is editSidebar1.
					// Otherwise they are left unhandled.
					if (activeSidebar == captureSidebar1)
						e.Handled = captureSidebar1.HandleKey(combinedKeys);
					else if (activeSidebar == editSidebar1)
					{
						if (gameCaptureEditor1 != null)
							e.Handled = gameCaptureEditor1.HandleKey(combinedKeys);
					}
					break;

				// Digit and numpad keys go to the control bar, and e.Handled takes its return
				// value.
				case Keys.D0:
				case Keys.D1:
				case Keys.D2:
				case Keys.D3:
				case Keys.D4:
				case Keys.D5:
				case Keys.D6:
				case Keys.D7:
				case Keys.D8:
				case Keys.D9:
				case Keys.NumPad0:
				case Keys.NumPad1:
				case Keys.NumPad2:
				case Keys.NumPad3:
				case Keys.NumPad4:
				case Keys.NumPad5:
				case Keys.NumPad6:
				case Keys.NumPad7:
				case Keys.NumPad8:
				case Keys.NumPad9:
				case Keys.Decimal:
				case Keys.Control | Keys.Space | Keys.MButton | Keys.RButton | Keys.Back:
				case Keys.Control | Keys.Shift | Keys.Delete:
					e.Handled = bottomBarControlBar.HandleKey(combinedKeys);
					break;

				case Keys.Control | Keys.V:
					// e.Handled stays false here, so mPressedModifiers is not reset after a paste.
					Game.UiManager.ControlBar.PasteSingleOverlay();
					break;

				#region Keyboard Shortcuts

				case Keys.Control | Keys.Shift | Keys.Alt | Keys.A:
					if (activeSidebar == captureSidebar1)
					{
						e.Handled = true;
						Game.VideoCaptureApi.Preview_ShowAudioRendererProperties();
					}
					else if (activeSidebar == editSidebar1)
					{
						e.Handled = true;
						Game.VideoCaptureApi.Player_ShowAudioRendererProperties();
					}
					break;

				case Keys.Control | Keys.Shift | Keys.Alt | Keys.V:
					if (activeSidebar == captureSidebar1)
					{
						e.Handled = true;
						Game.VideoCaptureApi.Preview_ShowVideoRendererProperties();
					}
					else if (activeSidebar == editSidebar1)
					{
						e.Handled = true;
						Game.VideoCaptureApi.Player_ShowVideoRendererProperties();
					}
					break;

				case Keys.Control | Keys.Shift | Keys.Alt | Keys.D:
					// The statistics setting is flipped and the overlay follows the new value;
					// e.Handled is not set for this key.
					if (captureSidebar1 != null && Game.Settings != null)
					{
						Game.Settings.Debug_ShowStatistics = !Game.Settings.Debug_ShowStatistics;
						captureSidebar1.EnableStatisticsOverlay(Game.Settings.Debug_ShowStatistics);
					}
					break;

				case Keys.Control | Keys.Shift | Keys.Alt | Keys.C:
					e.Handled = true;
					SaveSnapshotToDesktop(true);
					break;

				case Keys.Control | Keys.Shift | Keys.C:
					e.Handled = true;
					if (activeSidebar != null)
					{
						// activeSidebar chooses which page's SaveSnapshot runs, and the key counts
						// as handled even when no sidebar is active.
						activeSidebar.SaveSnapshot(false, "", 0, true, true);
					}
					break;

				case Keys.Control | Keys.Shift | Keys.Alt | Keys.R:
					var cofd = new CommonOpenFileDialog();
					// mDialogHandle holds the main form handle only while the dialog is open and is reset
					// right after.
					mDialogHandle = Game.UiManager.MainForm.Handle;

					// ShowDialog blocks until the dialog closes, which bounds the time
					// mDialogHandle is non-zero.
					CommonFileDialogResult result = cofd.ShowDialog();
					mDialogHandle = IntPtr.Zero;

					if (result == CommonFileDialogResult.Ok && File.Exists(cofd.FileName))
					{
						var mux = new VIDEO_CAPTURE_REMULTIPLEXER_CONFIG();
						mux.format = Api.VIDEO_CAPTURE_CONTAINER_FORMAT.VIDEO_CAPTURE_CONTAINER_FORMAT_MP4;
						mux.transcodingProfile = Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_PRESERVE;
						mux.videoBitrateFactor = 1.0;
						mux.inputFilename = cofd.FileName;
						mux.title = "Obvoto Video Capture";
						mux.overwrite = true;
						// The output goes next to the input with a new extension; clip.ts becomes
						// clip.fix.mp4, and overwrite replaces any existing file of that name.
						mux.outputFilename = Path.ChangeExtension(cofd.FileName, ".fix.mp4");
						mux.automaticExport = false;

						Game.VideoCaptureApi.Mux_RemultiplexFile(ref mux);
					}

					e.Handled = true;
					break;

				#endregion
			}

			// Handled shortcuts reset the gathered modifiers so they cannot merge into a later,
			// unrelated key-up.
			if (e.Handled)
				mPressedModifiers = Keys.None;
		}

		/// <summary>
		/// Low-level keyboard hook callback: a negative code is passed straight on, and only key
		/// and system-key down and up messages are examined.
		/// </summary>
		int KeyboardHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if (code >= 0)
			{
				bool keyDown = (int)wParam == Win32.WM_KEYDOWN || (int)wParam == Win32.WM_SYSKEYDOWN;
				bool keyUp = (int)wParam == Win32.WM_KEYUP || (int)wParam == Win32.WM_SYSKEYUP;

				if (keyDown || keyUp)
				{
					// The hook's lParam points to a KBDLLHOOKSTRUCT, whose vkCode tells left and
					// right modifier keys apart.
					var hookStruct = (Win32.KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(Win32.KBDLLHOOKSTRUCT));
					var key = (Keys)hookStruct.vkCode;
					
					bool handled = false;

					// Left and right keys are tracked separately, so releasing one Shift while the
					// other is still held keeps Shift in effect.
					if (key == Keys.LShiftKey || key == Keys.RShiftKey)
					{
						if (keyDown)
						{
							if (key == Keys.LShiftKey)
								mbLeftShiftDown = true;
							else if (key == Keys.RShiftKey)
								mbRightShiftDown = true;
						}
						else if (keyUp)
						{
							if (key == Keys.LShiftKey)
								mbLeftShiftDown = false;
							else if (key == Keys.RShiftKey)
								mbRightShiftDown = false;
						}
					}
					else if (key == Keys.LControlKey || key == Keys.RControlKey)
					{
						if (keyDown)
						{
							if (key == Keys.LControlKey)
								mbLeftControlDown = true;
							else if (key == Keys.RControlKey)
								mbRightControlDown = true;
						}
						else if (keyUp)
						{
							if (key == Keys.LControlKey)
								mbLeftControlDown = false;
							else if (key == Keys.RControlKey)
								mbRightControlDown = false;
						}
					}
					else if (key == Keys.LWin || key == Keys.RWin)
					{
						if (keyDown)
						{
							if (key == Keys.LWin)
								mbLeftWinDown = true;
							else if (key == Keys.RWin)
								mbRightWinDown = true;
						}
						else if (keyUp)
						{
							if (key == Keys.LWin)
								mbLeftWinDown = false;
							else if (key == Keys.RWin)
								mbRightWinDown = false;
						}
					}
					else if (key == Keys.LMenu || key == Keys.RMenu)
					{
						if (keyDown)
						{
							if (key == Keys.LMenu)
								mbLeftAltDown = true;
							else if (key == Keys.RMenu)
								mbRightAltDown = true;
						}
						else if (keyUp)
						{
							if (key == Keys.LMenu)
								mbLeftAltDown = false;
							else if (key == Keys.RMenu)
								mbRightAltDown = false;
						}
					}
					else if (keyDown) // KEYDOWN HOTKEYS
					{
						// additional keys for virtual key code being pressed explictely
						Keys modifierKeys = key;
						// A non-modifier key-down gets the held Shift, Control and Alt bits added
						// so it can be compared with the configured hotkeys; held Windows keys add
						// no bit.
						if (mbLeftShiftDown || mbRightShiftDown) modifierKeys |= Keys.Shift;
						if (mbLeftControlDown || mbRightControlDown) modifierKeys |= Keys.Control;
						if (mbLeftAltDown || mbRightAltDown) modifierKeys |= Keys.Alt;

						if (modifierKeys != Keys.None)
						{
							// Hotkeys are checked in a fixed order, so if two settings hold the
							// same value only the first matching one fires.
							if (modifierKeys == Game.Settings.Hotkey_ToggleRecording)
							{
								// toggle recording status
								IsRecording = !IsRecording;
								
								handled = true;
							}
							else if (modifierKeys == Game.Settings.Hotkey_TakeScreenshot)
							{
								// TAKE SCREENSHOT
								if (Game.UiManager.MainForm != null)
									Game.UiManager.MainForm.SaveSnapshotToDesktop(true);

								handled = true;
							}
							else if (modifierKeys == Game.Settings.Hotkey_QuickCapture)
							{
								// QUICK CAPTURE
								if (bottomBarControlBar != null && Game.Settings != null)
									bottomBarControlBar.CaptureLastNSeconds(Game.Settings.Capture_QuickCaptureSeconds);

								handled = true;
							}
							else if (modifierKeys == Game.Settings.Hotkey_ToggleLiveCommentary)
							{
								// TOGGLE LIVE RECORD
								if (Game.UiManager.MainForm != null)
									bottomBarControlBar.ToggleDubbing(true);

								handled = true;
							}
						}
					}

					// Keys not claimed by a hotkey, both down and up, get a second chance through
					// the Windows-key handling.
					if (!handled)
						handled = HandleWinAndArrowKeys(keyDown, key);


					// Returning nonzero stops the key from reaching other hooks and the target
					// window.
					if (handled)
						return 1; // any number except zero to prevent propagation of this key event
				}
			}
			

			// Unhandled keys continue down the hook chain.
			return Win32.CallNextHookEx(mKeyboardHookHandle, code, wParam, lParam);
		}


		/// <summary>
		/// WIN key only works with keydown otherwise the start menu shows up..
		/// </summary>
		public bool HandleWinAndArrowKeys(bool keyDown, Keys key)
		{
			bool handled = false;

			// make keyboard hook only work when app is in focus
			bool hasFocus = ContainsFocus;

			// Keyboard focus on the overlay panel counts as the app having focus.
			if (mOverlayPanel != null && mOverlayPanel.HasKeyboardFocus)
				hasFocus = true;

			// Only a key-down while a Windows key is held and this app, or mOverlayPanel, has keyboard focus
			// is acted on.
			if (keyDown && (mbLeftWinDown || mbRightWinDown) && hasFocus)
			{
				if (key == Keys.Up)
				{
					// Win+Up toggles maximize through the form's message queue, but handled stays
					// false, so the key still travels down the hook chain.
					BeginInvoke(new MethodInvoker(delegate { ToggleMaximize(); } ));
				}
				else if (key == Keys.Down)
				{
					BeginInvoke(new MethodInvoker(delegate
					{
						// Win+Down leaves fullscreen when fullscreen and not minimized, otherwise
						// minimizes; unlike Up, it is swallowed.
						if (mbFullscreen && WindowState != FormWindowState.Minimized)
							ToggleMaximize();
						else
							WindowState = FormWindowState.Minimized;
					} ));
					handled = true;
				}
				else if (key == Keys.Left || key == Keys.Right)
				{
					// With the left Shift held, the form is only brought to the foreground and
					// false is returned, so no other action is queued.
					if ((Keyboard.GetKeyStates(Key.LeftShift) & KeyStates.Down) > 0) {
						// it seems GetForegroundWindow needs focus to work
						Win32.SetForegroundWindow(Handle);
						return false;
					}

					// Win+Left or Win+Right without Shift sends the form behind other windows, and
					// the key is not swallowed.
					BeginInvoke(new MethodInvoker(delegate { base.SendToBack(); } ));
				}
			}

			return handled;
		}
		#endregion
	}
}
