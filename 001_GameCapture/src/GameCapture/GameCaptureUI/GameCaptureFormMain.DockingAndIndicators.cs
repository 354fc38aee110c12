/*
 * Holds helpers for the main form. GetNextDockScreen finds the next monitor to dock to by probing
 * a point just past the current screen's edge and wrapping at the outer edges, and
 * GetBoundsDockedToSide sizes the form to half of a screen's working area. OpenGlobalSettings
 * shows the settings dialog and, only when it returns OK, compares settings saved beforehand with
 * the new values to refresh streaming controls, user statistics and the control bar. The rect
 * delegates report where overlays sit relative to the form, and UpdateControlColors recolors a
 * control tree from Game.Appearance.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

using Obvoto.BaseClasses.UI;

using GameCapture.Controls;

#endregion

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureFormMain : Form
	{
		#region Accessor Methods and Properties

		/// <summary>
		/// Dock behavior like MacOS: 
		/// Side to side or up-down, if right or left does not exist
		/// wrap around everything just like in MacOS, left to right then wrap to top-top-left
		/// </summary>
		private static Screen GetNextDockScreen(Keys key, Screen screen)
		{
			// resx, resy and minx start at 0, so the origin always counts as an edge even when
			// every screen lies on one side of it.
			Screen[] allScreens = Screen.AllScreens;
			Screen targetScreen = null;
			int resx = 0, resy = 0, minx = 0;

			foreach (Screen sc in allScreens)
			{
				resx = Math.Max(resx, sc.Bounds.X);
				resy = Math.Max(resy, sc.Bounds.Y);
				minx = Math.Min(minx, sc.Bounds.X);
			}

			// The probe point starts at the current screen's top-left and is pushed 1 px beyond an
			// edge, so it falls inside a neighbouring screen. Any key other than Keys.Right moves
			// left or up. Example: two 1920-wide screens at X=0 and X=1920 give resx=1920;
			// pressing Right on the first gives probe X=1921, and on the second it wraps to X=0.
			Point screenIndexPoint = screen.Bounds.Location;

			// Fill out the x and y screen indexes
			// Screen left or right

			if (key == Keys.Right && screen.Bounds.X < resx) { screenIndexPoint.X += screen.Bounds.Width + 1; }
			else if (key == Keys.Right) { screenIndexPoint.X = 0; }
			else if (key != Keys.Right && screen.Bounds.X > minx) { screenIndexPoint.X -= 1; }
			else { screenIndexPoint.X = resx + 1; }

			// This line compares Bounds.Y with resy, as the lines after it test Bounds.Y, so the
			// Y probe behaves like the X probe.
			if (key == Keys.Right && screen.Bounds.Y < resy) { screenIndexPoint.Y += screen.Bounds.Height + 1; }
			else if (key == Keys.Right) { screenIndexPoint.Y = 0; }
			else if (key != Keys.Right && screen.Bounds.Y > 0) { screenIndexPoint.Y -= 1; }
			else { screenIndexPoint.Y = resy + 1; }

			// Search up and down, try to find a screen with same Y index 
			foreach (Screen targetYScreen in allScreens)
			{
				// A candidate is any other screen whose horizontal range, right edge included,
				// contains the probe X.
				if (targetYScreen.DeviceName != screen.DeviceName &&
					(screenIndexPoint.X >= targetYScreen.Bounds.X &&
					 screenIndexPoint.X <= targetYScreen.Bounds.X + targetYScreen.Bounds.Width))
				{
					int screenYCenter1 = screen.Bounds.Y + screen.Bounds.Height / 2;
					int screenYCenter2 = targetYScreen.Bounds.Y + targetYScreen.Bounds.Height / 2;

					// The two screens count as level if either one's vertical center lies within
					// the other's vertical range. This accepts monitors of different heights that
					// only partly overlap.
					bool isWithinScreenTop =
						(screenYCenter1 >= targetYScreen.Bounds.Y &&
						 screenYCenter1 <= targetYScreen.Bounds.Y + targetYScreen.Bounds.Height);
					bool isWithinScreenBottom =
						(screenYCenter2 >= screen.Bounds.Y &&
						 screenYCenter2 <= screen.Bounds.Y + screen.Bounds.Height);

					// The first match in Screen.AllScreens order wins.
					if (isWithinScreenTop || isWithinScreenBottom)
					{
						targetScreen = targetYScreen;
						break;
					}
				}
			}

			// if we did not find a screen for this index, then we will use the edge of the screen to wrap around

			if (targetScreen == null)
			{
				// Search left and right screens for left and right  and use as wrap around
				foreach (Screen targetYScreen in allScreens)
				{
					// This fallback uses the probe Y in the same way, checking that horizontal
					// centers overlap.
					if (targetYScreen.DeviceName != screen.DeviceName &&
						(screenIndexPoint.Y >= targetYScreen.Bounds.Y &&
						 screenIndexPoint.Y <= targetYScreen.Bounds.Y + targetYScreen.Bounds.Height))
					{
						int screenXCenter1 = screen.Bounds.X + screen.Bounds.Width / 2;
						int screenXCenter2 = targetYScreen.Bounds.X + targetYScreen.Bounds.Width / 2;

						bool isWithinScreenLeft =
							(screenXCenter1 >= targetYScreen.Bounds.X &&
							 screenXCenter1 <= targetYScreen.Bounds.X + targetYScreen.Bounds.Width);
						bool isWithinScreenRight =
							(screenXCenter2 >= screen.Bounds.X &&
							 screenXCenter2 <= screen.Bounds.X + screen.Bounds.Width);

						if (isWithinScreenLeft || isWithinScreenRight)
						{
							targetScreen = targetYScreen;
							break;
						}
					}
				}
			}

			// Returns null when no other screen qualifies, including when only one screen exists.
			return targetScreen;
		}

		/// <summary>
		/// Returns a rectangle the full working-area height and half its width, raised to
		/// MinimumSize if needed, and aligned to the left or right edge. Example: for a 1920x1040
		/// working area at the origin, docking right gives X=960, width 960. With a 1000 px minimum
		/// width it gives X=920, so the window crosses the center.
		/// </summary>
		private Rectangle GetBoundsDockedToSide(bool rightHandSide, Screen screen)
		{
			// Starting from this.Bounds keeps nothing else, since every field is overwritten
			// below.
			Rectangle result = this.Bounds;
			result.Width = screen.WorkingArea.Width / 2;
			result.Height = screen.WorkingArea.Height;

			if (result.Width < this.MinimumSize.Width) result.Width = this.MinimumSize.Width;
			if (result.Height < this.MinimumSize.Height) result.Height = this.MinimumSize.Height;

			result.Y = screen.WorkingArea.Top;

			if (rightHandSide == true)
			{
				result.X = screen.WorkingArea.Right - result.Width;
			}
			else
			{
				result.X = screen.WorkingArea.Left;
			}

			return result;
		}

		#endregion

		#region Menu Handler

		public void OpenGlobalSettings()
		{
			// These values are read before the dialog so that they can be compared with the
			// settings after it closes.
			bool oldSetting_EnableStreamCommandForStreaming = Game.Settings.Application_EnableStreamCommand;
			bool oldSetting_Use1080p60WithStreamCommand = Game.Settings.StreamingAllow1080p60WithStreamCommand;
			bool oldSetting_UserStatistics_Activated = Game.Settings.UserStatistics_Activated;

			// Holding Ctrl while opening the settings shows the debug tabs.
			bool showDebugTabs = (ModifierKeys == Keys.Control);
			GameCaptureFormSettings frm = new GameCaptureFormSettings(showDebugTabs);

			// Reading frm.Handle forces the dialog's window handle to be created before
			// ShowDialog.
			PreserveDialogState(true, frm.Handle); // Preserve dialog so that it pops up

			DialogResult result = frm.ShowDialog();
			frm.Dispose();
			frm = null;

			PreserveDialogState(false, IntPtr.Zero); // Return to normal state

			// A cancelled dialog skips every refresh below.
			if (result != DialogResult.OK)
			{
				return;
			}

			// When 1080p60 is not allowed, the control bar's streaming format is recomputed from
			// the selected provider's bitrate. No provider selected (Invalid) means no update.
			if (!Game.Settings.StreamingAllow1080p60WithStreamCommand)
			{
				// streaming cap might have changed, we need to check this
				if (Game.UiManager != null && Game.UiManager.ControlBar != null && Game.Settings != null)
				{
					GameCapture_StreamingProvider selectedProvider = Game.Settings.StreamingSelectedProvider;
					if (selectedProvider != GameCapture_StreamingProvider.Invalid)
						Game.UiManager.ControlBar.UpdateStreamingFormat(Game.Settings.GetStreamingBitrateKbps(selectedProvider));
				}
			}

			// The sidebar streaming controls are refreshed only when one of the two settings they
			// depend on actually changed.
			if (oldSetting_EnableStreamCommandForStreaming != Game.Settings.Application_EnableStreamCommand ||
				oldSetting_Use1080p60WithStreamCommand != Game.Settings.StreamingAllow1080p60WithStreamCommand)
			{
				if (captureSidebar1 != null)
					captureSidebar1.UpdateControls_Streaming();
			}

			if (oldSetting_UserStatistics_Activated != Game.Settings.UserStatistics_Activated)
			{
				if (Game.UserStatistics != null)
				{
					if (Game.Settings.UserStatistics_Activated)
						Game.UserStatistics.Activate();
					else
						Game.UserStatistics.Deactivate();
				}
			}

			// Edit mode on the bottom bar is stopped only on a change from enabled to disabled.
			if (bottomBarControlBar != null && oldSetting_EnableStreamCommandForStreaming != Game.Settings.Application_EnableStreamCommand && Game.Settings.Application_EnableStreamCommand == false)
			{
				bottomBarControlBar.StopEditMode();
			}
		}

		#endregion

		#region Message Handlers

		private void FoundSomethingInClipboard()
		{

		}

		#endregion

		#region Overlay Positioning

		/// <summary>
		/// Gives an empty rectangle when the UI manager or main form is missing, otherwise a 500 px
		/// wide area under the title bar.
		/// </summary>
		private void onAirIndicator_GetRectDelegate(out Rectangle rect)
		{
			rect = Rectangle.Empty;
			if (Game.UiManager == null)
			{
				return;
			}
			else
			{
				if (Game.UiManager.MainForm == null)
				{
					return;
				}
				else
				{
					// Both overlays start just below this form's title bar. In borderless mode
					// (mbFullscreen), each is moved up by 1 px and made 1 px taller to cover the seam.
					int iTop = Top + TitleBarHeight;
					// Height is capped at 250 px. Example: a form 800 px tall with a 30 px
					// main-form title bar gives min(250, 770) = 250, or 251 in borderless mode.
					int iHeight = Math.Min(250, Height - Game.UiManager.MainForm.TitleBarHeight);

					if (mbFullscreen)
					{
						iTop -= 1;
						iHeight += 1;
					}

					rect.Location = new Point(Left, iTop);
					rect.Size = new Size(500, iHeight);
				}
			}
		}

		/// <summary>
		/// Matches the sidebar's video window in size, anchored at the form's left edge below the
		/// title bar. Returns empty if any link in that chain is null.
		/// </summary>
		private void instantGameviewWindow_GetRectDelegate(out Rectangle rect)
		{
			rect = Rectangle.Empty;
			if (Game.UiManager == null)
			{
				return;
			}
			else if (Game.UiManager.MainForm == null)
			{
				return;
			}
			else if (captureSidebar1 == null || captureSidebar1.VideoWindow == null)
			{
				return;
			}
			else
			{
				int marginLeft = Left;
				int marginTop = Top + TitleBarHeight;
				int width = captureSidebar1.VideoWindow.Width;
				int height = captureSidebar1.VideoWindow.Height;

				if (mbFullscreen)
				{
					marginTop--;
					height++;
				}

				rect = new Rectangle(marginLeft, marginTop, width, height);
			}
		}

		public void ShowOverlayIndicators(bool show)
		{
			captureWindow.ShowOverlayIndicators(show);
		}

		/// <summary>
		/// Gives the title bar panel's height while it is visible, and 0 otherwise.
		/// </summary>
		public int OnAirIndicatorUpperMargin()
		{
			int margin = 0;

			// Game.UiManager is dereferenced here without a null check, unlike in the rect delegates.
			bool mainFormAvailable = tableLayoutPanelTitleBar != null && Game.UiManager.MainForm != null;

			if (mainFormAvailable && tableLayoutPanelTitleBar.Visible)
			{
				margin = tableLayoutPanelTitleBar.Height;
			}

			return margin;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Recolors depth-first, handling children before the control itself. A control that
		/// matches no listed type keeps its colors, but its children are still visited. Nothing
		/// changes if Game.Appearance is null.
		/// </summary>
		public static void UpdateControlColors(Control control)
		{
			if (Game.Appearance == null)
			{
				return;
			}

			if (control == null)
			{
				return;
			}

			if (control.Controls != null)
			{
				foreach (Control ctrl in control.Controls)
				{
					UpdateControlColors(ctrl);
				}
			}

			// Only the first matching type branch applies, so each control gets at most one color
			// set.
			if (control is ScrollablePanel)
			{
				ScrollablePanel panel = control as ScrollablePanel;

				panel.PrimaryBackColor = Game.Appearance.Application_BackColor;
				panel.SecondaryBackColor = Game.Appearance.Application_BackColor;
				panel.ForeColor = Game.Appearance.TextBox_TextColor_Active;
			}
			else if (control is AdvancedLabel)
			{
				AdvancedLabel al = control as AdvancedLabel;

				al.ForeColor = Game.Appearance.Label_TextColor_Active;
				al.ForeColorDisabled = Game.Appearance.Label_TextColor_Disabled;
			}
			else if (control is AdvancedTextBox)
			{
				AdvancedTextBox abt = control as AdvancedTextBox;

				abt.TextBoxBackColor = Game.Appearance.TextBox_BackColor;
				abt.ForeColor = Game.Appearance.TextBox_TextColor_Active;
			}
			else if (control is AdvancedTokenField)
			{
				AdvancedTokenField atf = control as AdvancedTokenField;

				atf.TokenBackColor = Game.Appearance.TextBox_BackColor;
				atf.ForeColor = Game.Appearance.TextBox_TextColor_Active;
				atf.TokenForeColor = Game.Appearance.TextBox_TextColor_Active;
				atf.TokenSelectedForeColor = Game.Appearance.TextBox_TextColor_Active;
			}
			else if (control is ImageComboBox)
			{
				ImageComboBox combo = control as ImageComboBox;

				combo.PrimaryBackColor = Game.Appearance.ComboBox_BackColor;
				combo.SecondaryBackColor = Game.Appearance.ComboBox_BackColor;

				combo.BorderColor = Game.Appearance.ComboBox_BorderColor;

				combo.SelectedTextColor = Game.Appearance.ComboBox_TextColor_Active;
				combo.TextColor = Game.Appearance.ComboBox_TextColor_Active;
				combo.DisabledTextColor = Game.Appearance.ComboBox_TextColor_Disabled;

			}
			else if (control is DisplayPanel)
			{
				DisplayPanel dpanel = control as DisplayPanel;
				dpanel.ForeColor = Game.Appearance.Display_TextColor_Active;
			}
			else if (control is AdvancedTreeView)
			{
				AdvancedTreeView tree = control as AdvancedTreeView;

				tree.PrimaryBackColor = Game.Appearance.TreeView_BackColor_Primary;
				tree.SecondaryBackColor = Game.Appearance.TreeView_BackColor_Secondary;
				tree.ForeColor = Game.Appearance.TreeView_TextColor_Active;

				tree.SelectedForeColor = Game.Appearance.TreeView_TextColor_Active;
			}
		}

		#endregion

		#region Form Event Handlers

		/// <summary>
		/// Only a left-button double-click on the app icon closes the form.
		/// </summary>
		private void pictureBoxAppIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			Close();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base Form disposes its
			// controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
