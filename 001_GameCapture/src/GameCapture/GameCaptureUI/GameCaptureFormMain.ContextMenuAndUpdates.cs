using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using GameCapture.Controls;
using GameCapture.Controls.Timeline;
using GameCapture.Controls.WPF;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.AutoUpdate;
using Obvoto.BaseClasses.Facebook;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using ImageButton = Obvoto.BaseClasses.UI.ImageButton;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureFormMain
	{
		#region - Custom Methods (Public) -

		public void SaveSnapshotToDesktop(Boolean useCurrentSidebar)
		{
			// This method saves a screenshot directly to disk
			// It does not utilize the queuing system
			if (activeSidebar != null)
			{
				// These start empty so FormatScreenshotFileName always gets non-null strings, even
				// when no clip is selected.
				String gameSubfolder = "";
				String game = "";
				String title = "";

				// Parse clip properties if the edit view is active (and the option to enforce this behavior was chosen)
				if (useCurrentSidebar && activeSidebar == editSidebar1)
				{
					if (Game.Settings.CurrentClip.HasValue)
					{
						// Checks the same HasValue as the line above. Without a current clip,
						// game, title and subfolder stay empty.
						if (Game.Settings.CurrentClip.HasValue)
						{
							VideoCapture_PropertyItem ClipInfo = Game.Settings.CurrentClip.Value.propertyItem;
							game = ClipInfo.gameTitle;
							title = ClipInfo.itemTitle;
						}
					}
				}
				else
				{
					game = Game.Settings.Tags_Game;
					title = Game.Settings.Tags_Title;
					// Only the live-capture path sets a game subfolder. In the edit view the
					// snapshot goes to the base snapshot folder.
					gameSubfolder = Game.Settings.GetTimeshiftFolder(false);
				}
		
				List<String> queuedSnapshots = activeSidebar.GetSnapshotNamesInQueue();

				// Generate file name and path
				String saveName = Game.Settings.FormatScreenshotFileName(game, title, DateTime.Now);
				// Removes characters that are invalid in a file name, because game and title come
				// from user tags or clip metadata.
				Common.RemoveInvalidChars_Filename(ref saveName);
				String savePath = Path.Combine(Game.Settings.Capture_SnapshotDirectory, saveName + GameCaptureGlobals.EXTENSION_PNG);
				// Tries "name_1" through "name_1000" and takes the first free one. If all 1000 are
				// taken, savePath stays on the existing file.
				if (File.Exists(savePath))
				{
					// If path already exists, add a number to it
					for (Int32 i = 1; i <= 1000; ++i)
					{
						String appendPath = Path.Combine(Game.Settings.Capture_SnapshotDirectory, saveName + "_" + i + GameCaptureGlobals.EXTENSION_PNG);
						if (!File.Exists(appendPath))
						{
							savePath = appendPath;
							break;
						}
					}
				}

				// Save the snapshot
				this.SaveSnapshotToFile(gameSubfolder, savePath, -1, true, useCurrentSidebar, true, true);
			}
		}


		public void ShowOverlayPanel(Boolean show, List<OverlayWindow> overlayWindows)
		{
			// When captureWindow is null there is nothing to align the panel to, so the call falls through
			// to the hide branch.
			if (show && captureWindow != null)
			{
				mOverlayPanel.UpdateOverlays(overlayWindows);

				// Show the overlay panel
				mOverlayPanel.Show();
				// Aligns only after Show, so the panel follows captureWindow's bounds and aspect ratio once
				// it is visible.
				mOverlayPanel.AlignToControl(captureWindow, captureWindow.AspectRatio);
			}
			else
			{
				// Remove the state from the overlays being deleted, and hide the panel
				mOverlayPanel.RemoveNonDefaultStateFromOverlays();
				mOverlayPanel.Clear();
				mOverlayPanel.Hide();
			}
		}


		public void RemoveNonDefaultStateFromOverlaysInPanel()
		{
			// Null-checked because this can be called before the panel exists. ShowOverlayPanel
			// has no such check.
			if (mOverlayPanel != null)
			{
				mOverlayPanel.RemoveNonDefaultStateFromOverlays();
			}
		}

		#endregion


		#region - Context Menu Methods (Private) -

		private void UpdateContextMenu()
		{
			// Disposes the old strip before building a new one, so calling this again does not
			// leak the previous menu.
			if (mContextMenu != null)
			{
				mContextMenu.Dispose();
				mContextMenu = null;
			}
			mContextMenu = new ContextMenuStrip();
			// Any exception from creating the font is ignored, and the strip keeps its default
			// font.
			try
			{
				mContextMenu.Font = new Font(@"Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point);
			}
			catch
			{
			}

			// Build context menu

			// Help
			AddContextMenuItem(ref mContextMenu, String.Format(Loc.GetString("GC_ContextMenu_Help"), GameCaptureGlobals.PRODUCT_NAME_LONG), System.Windows.Forms.Keys.F1, new EventHandler(this.ContextMenu_Help_Click));
			// Hotkeys
			AddContextMenuItem(ref mContextMenu, String.Format(Loc.GetString("GC_ContextMenu_Hotkeys"), GameCaptureGlobals.PRODUCT_NAME_LONG), System.Windows.Forms.Keys.None, new EventHandler(this.ContextMenu_Hotkeys_Click));

			// Visit product website
			mContextMenu.Items.Add("-");
			AddContextMenuItem(ref mContextMenu, String.Format(Loc.GetString("GC_ContextMenu_GameCaptureWebsite"), GameCaptureGlobals.PRODUCT_FAMILY_NAME), System.Windows.Forms.Keys.None, new EventHandler(this.ContextMenu_GameCaptureWebsite_Click));

			// Check for Update
			mContextMenu.Items.Add("-");
			AddContextMenuItem(ref mContextMenu, Loc.GetString("GC_ContextMenu_CheckForUpdates"), System.Windows.Forms.Keys.None, new EventHandler(this.ContextMenu_Update_Click));

			// About GameCapture
			AddContextMenuItem(ref mContextMenu, String.Format(Loc.GetString("GC_ContextMenu_About"), GameCaptureGlobals.COMPANY_NAME_SHORT + " " + GameCaptureGlobals.PRODUCT_NAME_LONG), System.Windows.Forms.Keys.None, new EventHandler(this.ContextMenu_About_Click));

			
			// Initialize fullscreen menus

			MenuItem[] FullScreenMenus = new MenuItem[4];

			// Enter/Exit Full Screen
			FullScreenMenus[0] = new MenuItem(Loc.GetString("GC_ContextMenu_ToggleFullScreen"), new EventHandler(ContextMenu_EnterExit_FullScreen));

			// Sidebar
			FullScreenMenus[1] = new MenuItem(Loc.GetString("GC_ContextMenu_ShowSidebar"), new EventHandler(ContextMenu_HideShow_Sidebar));
			// Starts hidden. UpdateFullscreenSidebarContextItems makes it visible only while mbFullscreen
			// is set.
			FullScreenMenus[1].Visible = false;
			
			// Separator
			FullScreenMenus[2] = new MenuItem("-");

			// Close GameCapture
			FullScreenMenus[3] = new MenuItem(Loc.GetString("GC_ContextMenu_Close"), new EventHandler(ContextMenu_Close_GameCapture));

			// Index order matters: UpdateFullscreenSidebarContextItems addresses [0] as the
			// full-screen toggle and [1] as the sidebar item on both menus.
			this.resultWindow.ContextMenu = new System.Windows.Forms.ContextMenu(FullScreenMenus);
			this.resultWindow.ContextMenu.Popup += ContextMenu_Popup;
			this.resultWindow.ContextMenu.Collapse += ContextMenu_Collapse;


			// Initialize windowed menus

			MenuItem[] windowedMenus = new MenuItem[4];
			
			// Enter/Exit Full Screen
			windowedMenus[0] = new MenuItem(Loc.GetString("GC_ContextMenu_ToggleFullScreen"), new EventHandler(ContextMenu_EnterExit_FullScreen));

			// Sidebar
			windowedMenus[1] = new MenuItem(Loc.GetString("GC_ContextMenu_ShowSidebar"), new EventHandler(ContextMenu_HideShow_Sidebar));
			windowedMenus[1].Visible = false;
			
			// Separator
			windowedMenus[2] = new MenuItem("-");

			// Close GameCapture
			windowedMenus[3] = new MenuItem(Loc.GetString("GC_ContextMenu_Close"), new EventHandler(ContextMenu_Close_GameCapture));

			// Keep this array in the same layout as FullScreenMenus. Both menus are updated by the
			// same fixed indices.
			this.captureWindow.ContextMenu = new System.Windows.Forms.ContextMenu(windowedMenus);
			this.captureWindow.ContextMenu.Popup += ContextMenu_Popup;
			this.captureWindow.ContextMenu.Collapse += ContextMenu_Collapse;
		}


		private void ContextMenu_Popup(Object sender, EventArgs e)
		{
			// While a menu is open the cursor is forced visible, and mbContextMenuOpen stays true until Collapse
			// clears it.
			ShowCursor = true;
			mbContextMenuOpen = true;
		}


		private void ContextMenu_Collapse(Object sender, EventArgs e)
		{
			mbContextMenuOpen = false;
		}


		private ToolStripMenuItem AddContextMenuItem(ref ContextMenuStrip menu, String text, Keys shortcutKeys, System.EventHandler eventHandler)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, eventHandler, shortcutKeys);
			item.ShowShortcutKeys = true;
			menu.Items.Add(item);
			return item;
		}


		private void ContextMenu_Help_Click(Object sender, EventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.Help, Loc.GetLanguageCode());
		}


		private void ContextMenu_Hotkeys_Click(Object sender, EventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.Hotkeys, Loc.GetLanguageCode());
		}


		private void ContextMenu_GameCaptureWebsite_Click(Object sender, EventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.ProductHome, Loc.GetLanguageCode());
		}


		private void ContextMenu_Update_Click(Object sender, EventArgs e)
		{
			// A true result from CheckForUpdates makes this close the form. CheckForUpdates sleeps
			// and calls Invoke itself, so it runs on a worker thread as on the delayed start.
			System.Threading.Thread thread = new System.Threading.Thread(() =>
			{
				if (CheckForUpdates(Game.Settings.CheckForBetaVersions, true, Game.Settings.Application_CheckForUpdates, true))
					this.BeginInvoke((MethodInvoker)delegate { this.Close(); });
			});
			thread.IsBackground = true;
			thread.Start();
		}


		private void ContextMenu_About_Click(Object sender, EventArgs e)
		{
			// Stops mTimerMouseMove while the modal About dialog is open and starts it again only after the
			// dialog is disposed.
			this.mTimerMouseMove.Stop();
			GameCaptureFormAbout frmAbout = new GameCaptureFormAbout();
			Boolean hungGameDialog = true;
			IntPtr dialogHwnd = frmAbout.Handle;
			// Dialog state is passed the About window handle before ShowDialog and reset with
			// IntPtr.Zero afterwards. Keep this pair balanced.
			PreserveDialogState(hungGameDialog, dialogHwnd);
			DialogResult res = frmAbout.ShowDialog();
			frmAbout.Dispose();
			frmAbout = null;
			PreserveDialogState(false, IntPtr.Zero);
			this.mTimerMouseMove.Start();
		}


		private void ContextMenu_EnterExit_FullScreen(Object sender, EventArgs e)
		{
			ToggleMaximize();
		}


		private void ContextMenu_HideShow_Sidebar(Object sender, EventArgs e)
		{
			if (mbFullscreen)
			{
				// Toggle the auto hide setting, and show the sidebar if it is already showing as an overlay or auto hide is on
				Game.Settings.Application_AutoHideSidebar = !Game.Settings.Application_AutoHideSidebar;
				// Shows the sidebar if it is already showing as an overlay (mbSidebarShown), or if auto-hide
				// has just been turned on.
				if (mbSidebarShown || Game.Settings.Application_AutoHideSidebar)
				{
					ShowSidebar(Game.Settings.Application_AutoHideSidebar);
				}
				UpdateFullscreenSidebarContextItems();
			}
		}


		private void ContextMenu_Close_GameCapture(Object sender, EventArgs e)
		{
			Close();
		}


		private void UpdateFullscreenSidebarContextItems()
		{
			if (mbFullscreen)
			{
				String text = Loc.GetString("GC_ContextMenu_ExitFullScreen");
				this.captureWindow.ContextMenu.MenuItems[0].Text = text;
				this.resultWindow.ContextMenu.MenuItems[0].Text = text;
				this.captureWindow.ContextMenu.MenuItems[1].Visible = true;
				this.resultWindow.ContextMenu.MenuItems[1].Visible = true;
			}
			else
			{
				String text = Loc.GetString("GC_ContextMenu_ToggleFullScreen");
				this.captureWindow.ContextMenu.MenuItems[0].Text = text;
				this.resultWindow.ContextMenu.MenuItems[0].Text = text;
				this.captureWindow.ContextMenu.MenuItems[1].Visible = false;
				this.resultWindow.ContextMenu.MenuItems[1].Visible = false;
			}

			// The sidebar item's text depends only on the auto-hide setting, while its visibility
			// depends on mbFullscreen.
			if (Game.Settings.Application_AutoHideSidebar == true)
			{
				String text = Loc.GetString("GC_ContextMenu_HideSidebar");
				this.captureWindow.ContextMenu.MenuItems[1].Text = text;
				this.resultWindow.ContextMenu.MenuItems[1].Text = text;
			}
			else
			{
				String text = Loc.GetString("GC_ContextMenu_PinSidebar");
				this.captureWindow.ContextMenu.MenuItems[1].Text = text;
				this.resultWindow.ContextMenu.MenuItems[1].Text = text;
			}
		}

		#endregion

		#region - Mouse & Keyboard Monitoring System (Private) -

		private void EnableMessageHook(Boolean enable)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, "enable=" + enable.ToString());

			// Calling again with the same state is a no-op. This stops the same handlers from
			// being added twice or the hook from being removed twice.
			if (enable == mbMessageHookEnabled)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Message hook already in requested state");
				return;
			}

			if (enable)
			{
				// Init the mouse MessageHook
				mMessageHook.Init(this);
				mMessageHook.MouseMove += new MouseEventHandlerEx(MessageHook_MouseMove);
				mMessageHook.MouseDown += new MouseEventHandlerEx(MessageHook_MouseDown);
				mMessageHook.MouseUp += new MouseEventHandlerEx(MessageHook_MouseUp);

				// Install the keyboard hook
				mKeyboardHookDelegate = KeyboardHookProc;
				// Passing IntPtr.Zero with thread 0 installs a WH_KEYBOARD_LL hook for the whole
				// desktop, so this handler sees keys even when the form is not focused.
				mKeyboardHookHandle = Win32.SetWindowsHookEx(Win32.HookType.WH_KEYBOARD_LL, mKeyboardHookDelegate, IntPtr.Zero, 0);
			}
			else
			{
				// Release the mouse MessageHook
				mMessageHook.MouseMove -= new MouseEventHandlerEx(MessageHook_MouseMove);
				mMessageHook.MouseDown -= new MouseEventHandlerEx(MessageHook_MouseDown);
				mMessageHook.MouseUp -= new MouseEventHandlerEx(MessageHook_MouseUp);
				mMessageHook.Release();

				// Release the keyboard hook
				Win32.UnhookWindowsHookEx(mKeyboardHookHandle);
				// The handle and the delegate are cleared only after unhooking, so the native side
				// never calls a collected delegate.
				mKeyboardHookHandle = IntPtr.Zero;
				mKeyboardHookDelegate = null;
			}
			// The state is recorded only after install or release, and it is the flag checked at
			// the top of this method.
			mbMessageHookEnabled = enable;

			Game.VideoCaptureApi.TraceOut(this.Name, "(done)");
		}


		private Boolean HandleMouse(Control control)
		{
			// Despite the name, this is true when this form is not the active form. In that case
			// mouse handling is skipped.
			Boolean mouseActive = this != Form.ActiveForm;
			if (mouseActive)
			{
				return false;
			}

			// Allow clicks on text boxes, combo boxes, etc
			Point position = Cursor.Position;
			if (control == null)
			{
				return false;
			}
			else if (control.Visible)
			{
				foreach (Control c in control.Controls)
				{
					// Recurses depth-first, and any descendant under the cursor that should take
					// the click stops the search with false.
					if (!HandleMouse(c)) return false;
				}

				Rectangle rect = control.RectangleToScreen(control.ClientRectangle);
				if (rect.Contains(position))
				{
					if (control.Controls.Count == 0)
					{
						// A false result leaves the click to this leaf control. The types listed
						// here take input themselves.
						if (control is Button) return false;
						else if (control is GradientButton) return false;
						else if (control is ImageButton) return false;
						else if (control is TextBox) return false;
						else if (control is RichTextBox) return false;
						else if (control is ComboBox) return false;
						else if (control is TreeView) return false;
						else if (control is ListBox) return false;
						else if (control is ListView) return false;
						else if (control is ScrollBar) return false;
						else if (control is PropertyItemBox) return false;
						else if (control is AdvancedVScrollBar) return false;
						else if (control is AdvancedHScrollBar) return false;
						else if (control is ImageTrackBar) return false;
						else if (control is CircularImageTrackBar) return false;
						else if (control is ElementHost) return false;
						else if (control is TimelineControl) return false;
						else if (control is TimelinePlayhead) return false;
						else if (control is AdvancedPanel)
						{
							if (control.Parent != null && control.Parent is TimelineControl) return false;
						}
						else if (control is Panel)
						{
							if (control.Parent != null && control.Parent is AdvancedTreeView) return false;
						}
					}
					else
					{
						if (control is AdvancedTreeView)
						{
							return false;
						}
						else if (control is ScrollablePanel)
						{
							foreach (Control c in ((ScrollablePanel)control).Items)
							{
								// A scrollable panel lets the form handle the mouse only if it
								// holds a WidgetPanel. Otherwise the panel keeps the click.
								if (c is WidgetPanel) return true;
							}

							return false;
						}
						else if (control is TimelineRulerPanel)
						{
							return false;
						}
						else if (control is CircularImageTrackBar)
						{
							return false;
						}
						else if (control is SplitContainer)
						{
							SplitContainer SC = (SplitContainer)control;
							Point localPoint = SC.PointToClient(position);

							if (SC.Orientation == Orientation.Vertical)
							{
								// The splitter strip runs from SplitterDistance up to, but not
								// including, SplitterDistance + SplitterWidth. For example, with
								// 200 and 4, X from 200 to 203 hits the splitter.
								if (localPoint.X < SC.SplitterDistance + SC.SplitterWidth && localPoint.X >= SC.SplitterDistance)
								{ 
									return false;
								}
							}
							else
							{
								if (localPoint.Y < SC.SplitterDistance + SC.SplitterWidth && localPoint.Y >= SC.SplitterDistance)
								{
									return false;
								}
							}
						}
					}
				}
			}
			// True means no child under the cursor claimed the mouse, so the form may treat the
			// event as its own.
			return true;
		}

		private Boolean ShowSizingCursor(Control control)
		{
			Boolean mouseActive = this != Form.ActiveForm;
			if (mouseActive)
			{
				return false;
			}

			Point position = Cursor.Position;
			if (control == null)
			{
				return false;
			}
			else if (control.Visible)
			{
				foreach (Control c in control.Controls)
				{
					// Works like HandleMouse, but only a few control types block the sizing
					// cursor.
					if (!ShowSizingCursor(c)) return false;
				}

				Rectangle rect = control.RectangleToScreen(control.ClientRectangle);
				if (rect.Contains(position))
				{
					if (control is GradientButton) return false;
					else if (control is AdvancedVScrollBar) return false;
					else if (control is TimelineControl) return false;
				}
			}
			return true;
		}		

		#endregion

		#region - Version & Update Methods (Private) -

		private Boolean CheckForUpdates(
			Boolean includeBeta,
			Boolean manualUpdate,
			Boolean checkForUpdates,
			Boolean showUpToDateMessage)
		{
			System.Reflection.Assembly Assemb = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName AName = Assemb.GetName();
			String AStrVersion = AName.Version.ToString();

			// Invoke marshals to the UI thread, so this method is meant to run on a worker thread,
			// as the BeginInvoke comments below state.
			this.Invoke((MethodInvoker)delegate 
			{
				PreserveDialogState(true, this.Handle);
			});

			// Blocks the calling thread for ten seconds before the update check starts.
			System.Threading.Thread.Sleep(10000);

			AutoUpdate au = new AutoUpdate(Game.Settings.Application_Language);
			Boolean hungGameDialog = false;
			String lastSkippedUpdate = Game.Settings.Application_LastSkippedUpdate;

			Bitmap icon = GameCapture.Properties.Resources.GameCaptureIcon;

			String xmlUrl = GameCaptureGlobals.AUTOUPDATE_URL;
			String xmlUrlFallback = GameCaptureGlobals.AUTOUPDATE_FALLBACK_URL;
			String thirdPartyCDN = GameCaptureGlobals.THIRD_PARTY_SETTINGS_URL;

			// Switches all three URLs to the staging host by replacing the server name in each
			// string.
			if (Game.UseStagingServer)
			{
				xmlUrl = xmlUrl.Replace(GameCaptureGlobals.AUTOUPDATE_SERVER, GameCaptureGlobals.AUTOUPDATE_STAGING_SERVER);
				xmlUrlFallback = xmlUrlFallback.Replace(GameCaptureGlobals.AUTOUPDATE_SERVER, GameCaptureGlobals.AUTOUPDATE_STAGING_SERVER);
				thirdPartyCDN = thirdPartyCDN.Replace(GameCaptureGlobals.AUTOUPDATE_SERVER, GameCaptureGlobals.AUTOUPDATE_STAGING_SERVER);
			}

			// Check for updates
			Boolean userUpdated = au.CheckForUpdates(xmlUrl, xmlUrlFallback, GameCaptureGlobals.PRODUCT_NAME_LONG, icon, AStrVersion, ref lastSkippedUpdate, 
				!checkForUpdates, includeBeta, manualUpdate, showUpToDateMessage, true, ref hungGameDialog, this);
			// Writes back the ref value, because the updater may record a newly skipped version.
			Game.Settings.Application_LastSkippedUpdate = lastSkippedUpdate;


			// Refresh the overlay scenes and the overlay controls
			mSceneImport.Initialize();
			this.BeginInvoke((MethodInvoker)delegate
			{
				bottomBarControlBar.UpdateControls_Overlays();
			});


			// Retrieve CDN URL for third-party dependencies
			au.thirdPartySettingsUrl = thirdPartyCDN;


			// Retrieve YouTube OAuth auth code regex
			String regex;
			Boolean foundURL = au.GetConfigData("YouTube", "AuthCodeRegEx", out regex);
			if (foundURL)
			{
				if (Game.Settings.YouTubeAuthCodeRegEx != regex)
				{
					Game.Settings.YouTubeAuthCodeRegEx = regex;
					if (captureSidebar1 != null && captureSidebar1.YouTubeStreamingManager != null)
						captureSidebar1.YouTubeStreamingManager.AuthCodeRegEx = Game.Settings.YouTubeAuthCodeRegEx;
				}
			}

			// UseMonitorStream
			String useMonitorStream;
			foundURL = au.GetConfigData("YouTube", "UseMonitorStream", out useMonitorStream);
			if (foundURL)
			{
				Game.Settings.YouTubeUseMonitorStream = true;
				// Any found value other than "false" (case-insensitive), including an empty one,
				// counts as true.
				if ("false" == useMonitorStream.ToLower())
					Game.Settings.YouTubeUseMonitorStream = false;
				if (captureSidebar1 != null && captureSidebar1.YouTubeStreamingManager != null)
					captureSidebar1.YouTubeStreamingManager.UseMonitorStream = Game.Settings.YouTubeUseMonitorStream;
			}

			// Retrieve revoke token CDN URL for YouTube
			String revokeTokenCdnUrl;
			foundURL = au.GetConfigData("YouTube", "RevokeTokenUrl", out revokeTokenCdnUrl);
			if (captureSidebar1 != null && captureSidebar1.YouTubeStreamingManager != null)
			if (foundURL)
				captureSidebar1.YouTubeStreamingManager.RevokeTokenUrl = revokeTokenCdnUrl;
			else
				captureSidebar1.YouTubeStreamingManager.RevokeTokenUrl = "";

			// Retrieve live control room CDN URL
			String liveControlRoomUrl;
			foundURL = au.GetConfigData("YouTube", "LiveControlRoomUrl", out liveControlRoomUrl);
			if (captureSidebar1 != null && captureSidebar1.YouTubeStreamingManager != null)
			if (foundURL)
				captureSidebar1.YouTubeStreamingManager.LiveControlRoomUrl = liveControlRoomUrl;
			else
				captureSidebar1.YouTubeStreamingManager.LiveControlRoomUrl = "";

			// Retrieve Twitter PIN regex
			String twitterPinRegex;
			foundURL = au.GetConfigData("Twitter", "PinRegEx", out twitterPinRegex);
			if (foundURL)
			{
				if (Game.Settings.TwitterPinRegex != twitterPinRegex)
				{
					Game.Settings.TwitterPinRegex = twitterPinRegex;
				}
			}

			// Retrieve Twitch OAuth login setting
			String twitchOauth;
			foundURL = au.GetConfigData("Twitch", "UseOauthLogin", out twitchOauth);
			if (foundURL)
			{
				Boolean useOauth = true;
				if ("false" == twitchOauth.ToLower())
					useOauth = false;
				if (Game.Settings.TwitchUseOauthLogin != useOauth)
				{
					Game.Settings.TwitchUseOauthLogin = useOauth;
				}
			}

			// Retrieve Twitch TFA regex
			String twitchTFARegex;
			foundURL = au.GetConfigData("Twitch", "TFARegEx", out twitchTFARegex);
			if (foundURL)
			{
				if (Game.Settings.TwitchTFARegEx != twitchTFARegex)
				{
					Game.Settings.TwitchTFARegEx = twitchTFARegex;
				}
			}

			// Retrieve Twitch ingest servers URL
			String ingestServersUrl;
			foundURL = au.GetConfigData("Twitch", "IngestServersUrl", out ingestServersUrl);
			if (captureSidebar1 != null && captureSidebar1.TwitchManager != null)
			if (foundURL)
				captureSidebar1.TwitchManager.IngestServersUrl = ingestServersUrl;
			else
				captureSidebar1.TwitchManager.IngestServersUrl = "";

			// Retrieve restream.io manager ingest servers URL
			foundURL = au.GetConfigData("Restream", "IngestServersUrl", out ingestServersUrl);
			if (captureSidebar1 != null && captureSidebar1.RestreamIoManager != null)
			if (foundURL)
				captureSidebar1.RestreamIoManager.IngestServersUrl = ingestServersUrl;
			else
				captureSidebar1.RestreamIoManager.IngestServersUrl = "";

			
			// Retrieve Facebook SDK version
			Double fbVersionI = 0;
			// The version string has its "v" removed and is parsed with the invariant culture, for
			// example "v2.8" becomes 2.8. If parsing fails, the value is 0.
			Double.TryParse(FacebookManager.FACEBOOK_API_VERSION.Replace("v", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out fbVersionI);
			Double FBMinApiVersionI = fbVersionI;
			String FBMinApiVersion;
			Boolean foundFBVersionCfg = au.GetConfigData("Facebook", "MinApiVersion", out FBMinApiVersion);
			if (foundFBVersionCfg)
			{
				Double confVersionI = 0;
				// If the configured value cannot be parsed it becomes 0, which can never exceed
				// the SDK version, so publishing stays allowed.
				Double.TryParse(FBMinApiVersion, NumberStyles.Any, CultureInfo.InvariantCulture, out confVersionI);
				Game.Settings.FacebookMinApiVersion = confVersionI;
				FBMinApiVersionI = confVersionI;
			}

			// Disable Video Publishing for FB for older Facebook SDKs with wrong permissions
			Boolean fbVideoPublishingUploadEnabled = true;
			Boolean fbVideoPublishingUploadEnabledOverrideForApi = true;
			// If the built-in SDK version is below the remote minimum, uploads are forced off
			// whatever the remote flag says.
			if (fbVersionI < FBMinApiVersionI)
				fbVideoPublishingUploadEnabled = false;
			else
			{
				String FBVideoPublishingUploadEnabled;
				Boolean foundVPCfg = au.GetConfigData("Facebook", "VideoPublishingUploadEnabled", out FBVideoPublishingUploadEnabled);
				if (foundVPCfg)
					if (FBVideoPublishingUploadEnabled.ToLower() == "false")
						fbVideoPublishingUploadEnabled = false;
			}

			String FBVideoPublishingUploadEnabledOverrideForApi;
			Boolean foundVPCOverrideApiCfg = au.GetConfigData("Facebook", "VideoPublishingUploadEnabledOverrideForApi", out FBVideoPublishingUploadEnabledOverrideForApi);
			if (foundVPCOverrideApiCfg)
				if (FBVideoPublishingUploadEnabledOverrideForApi.ToLower() == "false")
					fbVideoPublishingUploadEnabledOverrideForApi = false;

			// The share view is rebuilt only when either flag actually changes.
			if (Game.Settings.FacebookVideoUploadEnabled != fbVideoPublishingUploadEnabled
				|| Game.Settings.FacebookVideoUploadEnabledOverrideForApi != fbVideoPublishingUploadEnabledOverrideForApi)
			{
				Game.Settings.FacebookVideoUploadEnabled = fbVideoPublishingUploadEnabled;
				Game.Settings.FacebookVideoUploadEnabledOverrideForApi = fbVideoPublishingUploadEnabledOverrideForApi;

				// Reload Social Media Buttons, depending on FB version/permissions (needs BeginInvoke cause we are NOT in main UI thread for the update request)
				if (Game.UiManager.SidebarEdit != null)
				{
					this.BeginInvoke((MethodInvoker)delegate
					{
						Game.UiManager.SidebarEdit.UpdateShareView();
					});
				}
			}

			// Disable FB streaming for older Facebook SDKs with wrong permissions
			Boolean fbStreamingEnabled = true;
			if (fbVersionI < FBMinApiVersionI)
				fbStreamingEnabled = false;
			else
			{
				String FBStreamingEnabled;
				Boolean foundSECfg = au.GetConfigData("Facebook", "LiveStreamingEnabled", out FBStreamingEnabled);
				if (foundSECfg)
				{
					if (FBStreamingEnabled.ToLower() == "false")
						fbStreamingEnabled = false;
				}
			}
			if (Game.Settings.FacebookLiveStreamingEnabled != fbStreamingEnabled)
			{
				Game.Settings.FacebookLiveStreamingEnabled = fbStreamingEnabled;

				// Reload Streaming/Social Media Buttons, depending on FB version/permissions (needs BeginInvoke cause we are NOT in main UI thread for the update request)
				if (Game.UiManager.SidebarCapture != null)
				{
					this.BeginInvoke((MethodInvoker)delegate
					{
						Game.UiManager.SidebarCapture.UpdateStreamingAccounts(true);
					});
				}
			}


			// Inform when hung game dialog was shown
			if (hungGameDialog)
			{
				this.ShowMessageBox(false, Loc.GetString("HungApplication_Title"), Loc.GetString("HungApplication_Msg"), Loc.GetString("OK"), MessageBoxIcon.Error);
			}

			// Wrap things up
			this.Invoke((MethodInvoker)delegate { PreserveDialogState(false, IntPtr.Zero); });

			return userUpdated;
		}
		#endregion

		#region - Reboot Detection (Private) -

		public void CheckforRebootAsync()
		{
			// Re-enable the polling timer if it was stopped
			if (mTimerRebootCheck != null)
			{
				// Re-enables the polling timer only when it has been stopped, so a running poll
				// keeps its current interval.
				if (!mTimerRebootCheck.Enabled)
				{
					mTimerRebootCheck.Enabled = true;
				}
			}
		}


		private Boolean CheckForReboot()
		{
			Boolean rebootRequired = false;

			Boolean isRebootRequired = Game.VideoCaptureApi.Device_GetRebootRequired(Game.Settings.CurrentDeviceIndex);
			if (isRebootRequired)
			{
				// The flag is set inside Invoke, so the call blocks until the UI thread runs it
				// and the value is set before it is returned.
				this.Invoke((MethodInvoker)delegate
				{
					rebootRequired = true;
				});
			}
			return rebootRequired;
		}
		#endregion
	}
}
