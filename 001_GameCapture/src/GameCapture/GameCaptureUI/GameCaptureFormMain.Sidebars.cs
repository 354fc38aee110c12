/*
 * Drives the sidebar area, the bottom bar and modal dialogs of the main capture form. A page
 * switch goes from SetSidebarEx to SetSidebar. SetSidebar starts a fade of the preview and bottom
 * bar, then either moves panelSidebarScrolling at once or starts SidebarAnimationThread. That
 * thread slides the panel in steps and marshals each UI change back through Invoke or BeginInvoke.
 * In fullscreen, ShowSidebar hands ShowSidebarAndEditor to mFullScreenAnimationForm as a callback,
 * which resizes the table column and bottom row and updates mbSidebarShown. The message box
 * helpers all end in ShowYesNoCancel, which blocks fullscreen through PreserveDialogState while a
 * dialog is open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar;
using GameCapture.Controls;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{

public partial class GameCaptureFormMain : Form
{
	/// <summary>
	/// Clips the taskbar thumbnail preview to the area of control. The area is converted from the
	/// control's client coordinates to screen coordinates and then to this form's client
	/// coordinates. A zero width clears the clip with null, so the whole window is used again.
	/// </summary>
	public void UpdateThumbnailClip(Control control)
	{
		if( control == null )
			return;

		// A control with no parent has no position relative to this form, so there is nothing to
		// clip to.
		if( control.Parent == null )
			return;

		if( !TaskbarManager.IsPlatformSupported )
			return;		// skip on Windows versions which do not support this feature

		try
		{
			Rectangle rect;

			// Going through screen coordinates gives the right rectangle however deeply the
			// control is nested inside other panels.
			rect = RectangleToClient( control.RectangleToScreen( control.ClientRectangle ) );
			if( rect.Width > 0 )
				TaskbarManager.Instance.TabbedThumbnail.SetThumbnailClip( this.Handle, rect );
			else
				TaskbarManager.Instance.TabbedThumbnail.SetThumbnailClip( this.Handle, null );
		}
		catch( Exception exc )
		{
			// Errors from the taskbar API are only traced, so the callers, including queued
			// BeginInvoke calls, never see an exception from here.
			Game.VideoCaptureApi.TraceLine( TraceLevel.Error, exc.Message );
		}
	}

	/// <summary>
	/// resultFromReg starts true and is cleared only inside the callback given to
	/// AdvancedMessageBox. That callback also stores the dialog handle and blocks fullscreen. If
	/// the callback never runs, the answer is reported as having come from the stored "do not show
	/// again" choice.
	/// </summary>
	public DialogResult ShowYesNoCancel( string caption , string message , string explanation , string buttonYes , string buttonNo , string buttonCancel , MessageBoxIcon icon , bool enableDoNotShowAgain , string doNotShowAgainId , out bool resultFromRegistry )
	{
		// The fullscreen allowance is captured before the dialog so that it can be put back
		// afterwards.
		bool	fullscreenAllowed = mbAllowFullscreen;
		bool	resultFromReg = true;
		var		dr = AdvancedMessageBox.ShowYesNoCancel( caption , message , explanation , buttonYes , buttonNo , buttonCancel , icon , enableDoNotShowAgain , doNotShowAgainId , delegate( IntPtr hwndDialog ) { resultFromReg = false; PreserveDialogState( true , hwndDialog ); } , false );

		resultFromRegistry = resultFromReg;

		// Passing the negated old value restores it. If fullscreen was allowed, dialogOpen is
		// false and AllowFullscreen becomes true again; otherwise it stays false. In both cases
		// mDialogHandle is reset to IntPtr.Zero.
		PreserveDialogState( !fullscreenAllowed , IntPtr.Zero );

		return dr;
	}

	/// <summary>
	/// Same as the full overload, but the registry flag is discarded.
	/// </summary>
	public DialogResult ShowYesNoCancel( string caption , string message , string explanation , string buttonYes , string buttonNo , string buttonCancel , MessageBoxIcon icon , bool enableDoNotShowAgain , string doNotShowAgainId )
	{
		bool	bResult;

		return ShowYesNoCancel( caption , message , explanation , buttonYes , buttonNo , buttonCancel , icon , enableDoNotShowAgain , doNotShowAgainId , out bResult );
	}

	/// <summary>
	/// Every ShowMessageBox overload ends here and is shown through ShowYesNoCancel, so all of them
	/// share its fullscreen handling.
	/// </summary>
	public DialogResult ShowMessageBox( bool showOnRemoteClient , string caption , string message , string explanation , string buttonOkOrYes , string buttonNo , string buttonCancel , MessageBoxIcon icon , bool enableDoNotShowAgain , string doNotShowAgainId )
	{
		DialogResult		dr = ShowYesNoCancel( caption , message , explanation , buttonOkOrYes , buttonNo , buttonCancel , icon , enableDoNotShowAgain , doNotShowAgainId );

		return dr;
	}

	public DialogResult ShowMessageBox( bool showOnRemoteClient , string message , string explanation , string buttonOk , MessageBoxIcon icon , bool enableDoNotShowAgain , string doNotShowAgainId )
	{
		// Single-button form: caption and the No and Cancel labels are passed as empty strings.
		return ShowMessageBox( showOnRemoteClient , "" , message , explanation , buttonOk , "" , "" , icon , enableDoNotShowAgain , doNotShowAgainId );
	}

	public DialogResult ShowMessageBox( bool showOnRemoteClient , string message , string explanation , string buttonOk , MessageBoxIcon icon )
	{
		return ShowMessageBox( showOnRemoteClient , "" , message , explanation , buttonOk , "" , "" , icon , false , "" );
	}

	public DialogResult ShowMessageBox( bool showOnRemoteClient , string message , string explanation , string buttonOk , string buttonCancel , MessageBoxIcon icon )
	{
		return ShowMessageBox( showOnRemoteClient , "" , message , explanation , buttonOk , "" , buttonCancel , icon , false , "" );
	}

	/// <summary>
	/// Grows the bounds by one pixel on every side and then shrinks them back, which forces two
	/// resize passes that end at the original bounds. For example, 100x50 at (10,10) becomes 102x52
	/// at (9,9) and then 100x50 at (10,10) again.
	/// </summary>
	public void SuppressFlickering()
	{
		Rectangle		rect = Bounds;

		rect.Inflate( 1 , 1 );
		Bounds = rect;
		rect.Inflate( -1 , -1 );
		Bounds = rect;
	}

	/// <summary>
	/// A true dialogOpen disallows fullscreen and false allows it. The handle is stored either way,
	/// and IntPtr.Zero is passed when no dialog is open. The overlay panel is then restacked
	/// relative to that handle, but only once it exists.
	/// </summary>
	public void PreserveDialogState( bool dialogOpen , IntPtr hwndDialog )
	{
		if( dialogOpen )
			AllowFullscreen = false;					// disable mIsFullscreenForm-while a modal dialog is open
		else
			AllowFullscreen = true;

		mDialogHandle = hwndDialog;
		if( mOverlayPanel == null )
			return;

		OverlayPanel.AdjustZOrder( mDialogHandle );
	}

	/// <summary>
	/// Queues Refresh and Update onto the UI thread, but only when mCurrentWindowsVersion is above
	/// RTM_BUILD. It runs on a pool task started by SetSidebarEx, so BeginInvoke is what brings the
	/// repaint onto the UI thread. Any exception is swallowed.
	/// </summary>
	private void ForceRepaintForRedstone()
	{
		try
		{
			const int	RTM_BUILD = 14393;

			if( mCurrentWindowsVersion <= RTM_BUILD )
				return;

			BeginInvoke( (MethodInvoker) ( () =>
			{
				Refresh();
				Update();
			} ) );
		}
		catch
		{ }
	}

	/// <summary>
	/// Sets the active page we're to show
	/// </summary>
	/// <param name="page">The page we're to show</param>
	public void SetActiveTabButton( GameCapturePage page , bool blend )
	{
		// un-present all toolbar buttons
		if( !blend )
		{
			// When blend is false, EnableBlend is switched off on both buttons before their
			// Checked state changes and switched back on at the end. When blend is true it is left
			// untouched.
			buttonCapture.EnableBlend = false;
			buttonEdit.EnableBlend = false;
		}

		if( page == GameCapturePage.Edit )
		{
			if( buttonEdit != null )
			{
				buttonEdit.Checked = true;
				// The checked button is raised to the top of its parent's z-order.
				buttonEdit.BringToFront();
			}
			if( buttonCapture != null )
				buttonCapture.Checked = false;

			// When exports are not opened automatically, arriving on the edit page selects the
			// last clip in the edit sidebar's list.
			if( !Game.Settings.Edit_ExportOpenFileAutomatically )
				SidebarEdit.ListBoxClips_SelectLastItem();
		}
		else
		{
			if( buttonCapture != null )
			{
				buttonCapture.Checked = true;
				buttonCapture.BringToFront();
			}
			if( buttonEdit != null )
				buttonEdit.Checked = false;
		}

		if( blend )
			return;

		buttonCapture.EnableBlend = true;
		buttonEdit.EnableBlend = true;
	}

	/// <summary>
	/// Returns true only when a switch was actually started. It returns false in editor-only
	/// layout, for null, for the sidebar that is already active, or when the control bar refuses to
	/// leave its page. Steps run in this order: fade out the old preview, deactivate the old
	/// sidebar, activate the new one, then slide or jump panelSidebarScrolling.
	/// </summary>
	public bool SetSidebar( GameCaptureSidebarBase sidebar )
	{
		// When panelEditorAndRecordWrapper is null the form is in editor-only layout, so no sidebar can be
		// switched.
		bool							inEditor = panelEditorAndRecordWrapper == null;

		if( inEditor )
			return false;

		if( sidebar == null )
			return false;

		Game.VideoCaptureApi.TraceIn( Name , "set sidebar" );

		if( sidebar == activeSidebar )
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  sidebar already active..." );
			Game.VideoCaptureApi.TraceOut( Name , "set sidebar" );
			return false;
		}

		// leave page on active sidebar is about to be left
		if( activeSidebar == captureSidebar1 && bottomBarControlBar != null )
		{
			// A refusal from TryLeavePage abandons the switch before activeSidebar or any control
			// has changed.
			if( !bottomBarControlBar.TryLeavePage() )
				return false;
		}

		bool			inEdit = sidebar == SidebarEdit;

		Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  in edit: " + inEdit );

		// The bottom-bar element to fade out is the editor when leaving the edit sidebar and the
		// control bar otherwise.
		IDrawableControl		fadeOutControl = bottomBarControlBar;
		if( activeSidebar == SidebarEdit )
			fadeOutControl = gameCaptureEditor1;

		// The fade form receives ShowEditor and inEdit, so it switches the bottom bar itself.
		// Without an old video window, ShowEditor is called directly and without force.
		if( activeSidebar != null && activeSidebar.VideoWindow != null )
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  we need fade out animation of previous page..." );

			// transition animation while switching sidebars
			var		fadeOut = new GameCapture.Controls.PreviewFadeForm( activeSidebar.VideoWindow , fadeOutControl , sidebar.VideoWindow , PointToScreen(panelVideoWrapper.Location) , ShowEditor , inEdit );
			fadeOut.FadeOut( GameCaptureGlobals.FADE_PREVIEW_WINDOW_DURATION_MS );
		}
		else
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  no fade out animation for previous page..." );
			ShowEditor( inEdit ? BottomBar.Editor : BottomBar.ControlBar , false );
		}

		if( activeSidebar != null )
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  and inactivate last sidebar..." );
			activeSidebar.Active = false;
		}

		Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  and now bring new sidebar into focus..." );

		// Records whether there was a previous sidebar before activeSidebar is overwritten. The
		// first activation jumps into place; later switches slide.
		bool			inLiveView = activeSidebar != null;

		activeSidebar = sidebar;
		if( sidebar != null )
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "    active sidebar set..." );
			sidebar.Active = true;
		}

		if( inLiveView )
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  we need a sidebar animation..." );
			// stop animation thread that might be working on the background
			if( threadSidebarAnimation != null )
			{
				Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "    aborting running animation thread..." );
				// Only one slide thread is kept. An earlier one still running is aborted, and
				// SidebarAnimationThread's catch ignores the resulting ThreadAbortException.
				threadSidebarAnimation.Abort();
			}

			// kick off a background thread for a fancy scroll transition between the two pages
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "    spawning thread for smooth animation between sidebars: " + sidebar.Name );
			ParameterizedThreadStart	param = new ParameterizedThreadStart( SidebarAnimationThread );
			threadSidebarAnimation = new Thread( param );
			// The target sidebar is passed as the thread argument; the thread works out its slot
			// index itself.
			threadSidebarAnimation.Start( sidebar );
		}
		else
		{
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "  just switch sidebars instantly..." );
			Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "    switching sidebars instantly" );

			// just flip the two sidebars with no fancy animation
			int			index = GetSidebarIndex( sidebar );
			// Uses the same offset rule as the animation. Slot 1 with a 300-pixel-wide
			// panelSidebar gives X = -300, and the current Y is kept.
			Point		pt = new Point( -(index*panelSidebar.Width) , panelSidebarScrolling.Location.Y );

			panelSidebarScrolling.Location = pt;

			if( sidebar.VideoWindow != null )
			{
				Game.VideoCaptureApi.TraceLine( TraceLevel.Info , "      updating window clipping..." );
				// The clip update is queued to run later on the UI thread, once the panel has
				// moved.
				BeginInvoke( new ControlDelegate( UpdateThumbnailClip ) , sidebar.VideoWindow.VisiblePanel );
			}
		}

		Game.VideoCaptureApi.TraceOut( Name , "set sidebar" );

		return true;
	}

	/// <summary>
	/// Capture maps to SidebarCapture and any other page to SidebarEdit. Tab buttons and the
	/// repaint follow only when SetSidebar reports that a switch started.
	/// </summary>
	public void SetSidebarEx( GameCapturePage newPage )
	{
		bool		inCaptureMode = newPage == GameCapturePage.Capture ;

		if( !SetSidebar( inCaptureMode ? SidebarCapture : SidebarEdit ) )
			return;

		SetActiveTabButton( newPage , true );

		Task.Factory.StartNew( () => { ForceRepaintForRedstone(); } );
	}

	/// <summary>
	/// Shows the control bar, the editor or neither, then sets the height of the table row holding
	/// panelEditorAndRecordWrapper. Without force, it returns early when the requested visibility
	/// is already in place. A negative CollapsedHeight means the control bar has not loaded yet,
	/// and nothing is done.
	/// </summary>
	public void ShowEditor( BottomBar type , bool force )
	{
		if( gameCaptureEditor1 == null )
			return;

		if( bottomBarControlBar == null )
			return;

		if( tableLayoutPanelOuterWrapper == null )
			return;

		if( bottomBarControlBar.CollapsedHeight < 0 )
			return;		// control bar not yet loaded

		if( !force )
		{
			if( type == BottomBar.None && !gameCaptureEditor1.Visible && !bottomBarControlBar.Visible )
				return;

			if( type == BottomBar.ControlBar && !gameCaptureEditor1.Visible && bottomBarControlBar.Visible )
				return;

			if( type == BottomBar.Editor && gameCaptureEditor1.Visible && !bottomBarControlBar.Visible )
				return;
		}

		// BottomBar.None hides both controls.
		bottomBarControlBar.Visible = type == BottomBar.ControlBar;
		gameCaptureEditor1.Visible = type == BottomBar.Editor;

		// The bottom bar lives in the row of panelEditorAndRecordWrapper. Row 0 or a missing row (-1) means there
		// is no bottom row to resize.
		int			row = tableLayoutPanelOuterWrapper.GetRow( panelEditorAndRecordWrapper );
		int			newHeight = -1;

		if( row <= 0 )
			return;

		// Examples: the control bar with the collapsed setting on gets CollapsedHeight; the editor
		// with mbEditorEnabled set gets mEditorHeight; None gets 0.
		if( type == BottomBar.ControlBar )
		{
			if( Game.Settings.Application_ControlBarCollpased )
				newHeight = bottomBarControlBar.CollapsedHeight;
			else
				newHeight = bottomBarControlBar.Height;
		}
		else if( type == BottomBar.Editor )
		{
			// The height is chosen from mbEditorEnabled: mEditorHeight when it is set, otherwise
			// mEditorDisabledHeight.
			if( mbEditorEnabled )
				newHeight = mEditorHeight;
			else
				newHeight = mEditorDisabledHeight;
		}
		else
		{
			// hiding both (with animation)
			newHeight = 0;
		}

		// A negative height, from any of the sources above, leaves the row unchanged.
		if( newHeight < 0 )
			return;

		Log.Instance.TraceLine( TraceLevel.Info ,
								String.Format( "set bottom bar height to {0} => {1}" , type.ToString() , newHeight ) );

		tableLayoutPanelOuterWrapper.RowStyles[row].Height = newHeight;
	}

	/// <summary>
	/// Sets the bottom row to the collapsed or full control bar height, then sets the Collapsed
	/// flag. The flag is set even when there is no bottom row, that is, when row is 0 or -1.
	/// </summary>
	public void CollapseControlBar( bool collapse )
	{
		if( bottomBarControlBar == null )
			return;

		if( bottomBarControlBar.CollapsedHeight < 0 )
			return;		// control bar not yet loaded

		int			row = tableLayoutPanelOuterWrapper.GetRow( panelEditorAndRecordWrapper );

		if( row > 0 )
		{
			int		newHeight = 0;

			if( collapse )
				newHeight = bottomBarControlBar.CollapsedHeight;
			else
				newHeight = bottomBarControlBar.Height;

			Log.Instance.TraceLine( TraceLevel.Info ,
									String.Format( "collapse control bar to height = {0}" , newHeight ) );

			tableLayoutPanelOuterWrapper.RowStyles[row].Height = newHeight;
		}

		bottomBarControlBar.Collapsed = collapse;
	}

	/// <summary>
	/// Runs on the thread started by SetSidebar, bracketed by TraceInit and TraceTerminate, which
	/// are also called on each early return. Changes to controls go through Invoke or BeginInvoke
	/// so that they run on the UI thread.
	/// </summary>
	private void SidebarAnimationThread( object obj )
	{
		VideoCaptureApiEx		api = Game.VideoCaptureApi;

		api.TraceInit();

		try
		{
			api.TraceIn( Name , "SidebarAnimationThread" );

			if( panelSidebarScrolling == null || panelSidebar == null )
			{
				api.TraceOut( Name , "SidebarAnimationThread" );
				api.TraceTerminate();
				return;
			}

			GameCaptureSidebarBase		newSidebar = (GameCaptureSidebarBase) obj;

			if( newSidebar == null )
			{
				api.TraceOut( Name , "SidebarAnimationThread" );
				api.TraceTerminate();
				return;
			}

			// The lock is held for the whole slide, so other code locking mResizeHookObject waits
			// until the animation has finished.
			lock( mResizeHookObject )
			{
				api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: showing capture sidebar" );

				// Invoke blocks until the UI thread has run the delegate, so the capture sidebar
				// is already visible when the bitmap is drawn.
				Invoke( new BoolDelegate( ShowCaptureSidebar ) , true );

				api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: setting sidebar as bitmap background" );

				// make a bitmap of that sidebar to use it as background during animation
				Invoke( new BoolDelegate( SidebarUseBitmapBackground ) , true );

				int						index = GetSidebarIndex( newSidebar );

				api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: sidebar index = " + index );

				if( index >= 0 )
				{
					api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: starting the animation..." );

					// animate fancy sliding effect
					int		current = panelSidebarScrolling.Location.X;
					// Sidebars sit side by side inside panelSidebar, each one panelSidebar.Width
					// wide, so showing sidebar n means shifting the panel left by n widths.
					// Example: index 2, width 300 gives X = -600.
					int		scrollTo = -(index*panelSidebar.Width);
					// Each step lasts 20 ms; a duration of 300 ms, for instance, gives 15 steps.
					int		steps = GameCaptureGlobals.SLIDE_SIDEBAR_DURATION_MS / 20;

					for( int i = 1 ; i <= steps ; i++ )
					{
						// Linear interpolation from current to scrollTo. For example, from 0 to
						// -600 in 15 steps, step 5 gives -200, and step 15 lands exactly on -600
						// because i equals steps. The cast truncates toward zero. With zero steps
						// the loop does not run.
						int		newVal = (int) ( current + (double)((scrollTo - current) * i) / steps );

						// BeginInvoke does not wait, so the 20 ms sleep sets the pace of the
						// slide. Y is always set to 0.
						panelSidebarScrolling.BeginInvoke( new PointDelegate( PanelSidebarSlideSetLocation ) , new object[] { new Point( newVal , 0 ) } );

						Thread.Sleep( 20 );
					}
				}

				api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: no longer using bitmap..." );

				// we're done, switch back to plain background mode, removing the bitmap
				Invoke( new BoolDelegate( SidebarUseBitmapBackground ) , false );

				if( activeSidebar != null && activeSidebar.VideoWindow != null )
				{
					api.TraceLine( TraceLevel.Info , "      updating window clipping..." );

					BeginInvoke( new ControlDelegate( UpdateThumbnailClip ) , activeSidebar.VideoWindow.VisiblePanel );
				}

				// The capture sidebar was made visible at the start and is hidden again unless it
				// is now the active one.
				if( activeSidebar != SidebarCapture )
				{
					api.TraceLine( TraceLevel.Info , "SidebarAnimationThread: hide capture sidebar..." );
					BeginInvoke( new BoolDelegate( ShowCaptureSidebar ) , false );
				}
			}
		}
		catch( Exception exc )
		{
			// An abort from a newer SetSidebar call ends the thread quietly; any other exception
			// is dumped.
			if( exc.GetType() != typeof( ThreadAbortException ) )
				Game.DumpException( exc , false , true );
		}

		api.TraceOut( Name , "SidebarAnimationThread" );
		api.TraceTerminate();
	}

	private void ShowCaptureSidebar( bool show )
	{
		if( SidebarCapture == null )
			return;

		SidebarCapture.Visible = show;
	}

	/// <summary>
	/// Creates a bitmap off a control and makes it a (temporary) background of that control and hides all its child controls
	/// This way very fast re-draw is possible while that control is doing heavy changes, i.e. location (fancy horizontal slide effect)
	/// <para>parameter: true = set bitmap background, false = clear bitmap background</para>
	/// </summary>

	private void SidebarUseBitmapBackground( bool bitmapAsBackground )
	{
		// DrawToBitmap draws the panel, children included, into a bitmap of the panel's size.
		// Hiding the children afterwards means only that image is painted while the location
		// changes.
		if( bitmapAsBackground )
		{
			Bitmap		screenshot = new Bitmap( panelSidebarScrolling.Width , panelSidebarScrolling.Height );
			panelSidebarScrolling.DrawToBitmap( screenshot , panelSidebarScrolling.ClientRectangle );

			// set the bitmap as a background and hide all child controls
			panelSidebarScrolling.BackgroundImage = screenshot;
			foreach( Control child in panelSidebarScrolling.Controls )
				child.Visible = false;
		}
		else
		{
			// set the background back to opaque background with all child controls shown
			foreach( Control child in panelSidebarScrolling.Controls )
				child.Visible = true;

			panelSidebarScrolling.BackgroundImage = null;
		}
	}

	/// <summary>
	/// Target of the animation thread's BeginInvoke calls; the null check covers the case where the
	/// panel has already gone.
	/// </summary>
	private void PanelSidebarSlideSetLocation( Point point )
	{
		if( panelSidebarScrolling == null )
			return;

		panelSidebarScrolling.Location = point;
	}

	// show/hide sidebar with fullscreen form animation
	private void ShowSidebar( bool show )
	{
		// Hiding is refused unless the form is fullscreen, fullscreen is allowed and the active
		// sidebar allows it. Both showing and hiding are skipped when the form is minimized or
		// there is no video window.
		if( !show )
		{
			if( !mbFullscreen )
				return;

			if( !mbAllowFullscreen )
				return;

			if( activeSidebar != null && !activeSidebar.AllowFullscreen )
				return;
		}

		if( WindowState == FormWindowState.Minimized )
			return;

		if( activeSidebar == null )
			return;

		if( activeSidebar.VideoWindow == null )
			return;

		// With auto-hide on, hiding is also refused when the video window has no alternative wait
		// screen and is not in preview mode.
		if( !show && !activeSidebar.VideoWindow.HasAlternativeWaitScreen && activeSidebar.VideoWindow.Mode != VideoWindowMode.VideoPreview && Game.Settings.Application_AutoHideSidebar )
			return;

		bool		isEditor = activeSidebar == SidebarEdit;
		Size		sidebarSize = Size.Empty;

		// The size left for video is the form size minus the maximum sidebar width and minus the
		// editor or control bar height. For example, 1280x720 with 300 and 100 gives 980x620.
		if( isEditor )
			sidebarSize = new Size( Width-(int)sizeSidebarMaxAllowed , Height-mEditorHeight );
		else
			sidebarSize = new Size( Width-(int)sizeSidebarMaxAllowed , Height-bottomBarControlBar.Height );

		mFullScreenAnimationForm.UpdateControls( activeSidebar.VideoWindow , sidebarSize , activeSidebar ,
											  isEditor ? (IDrawableControl) gameCaptureEditor1 : (IDrawableControl) bottomBarControlBar ,
											  new BoolDelegate( ShowSidebarAndEditor ) , tableLayoutPanelTitleBar );

		// request animation
		try
		{
			mFullScreenAnimationForm.Animate( GameCaptureGlobals.ANIMATE_SIDEBAR_DURATION_MS , show );
		}
		catch( Exception exc )
		{
			Game.DumpException( exc , false , true );
		}

		// In fullscreenWithoutSidebar mode the indicators are hidden as soon as the sidebar starts
		// to show. fullScreenAnimationForm_AnimationCompleted brings them back only once it is
		// hidden again.
		if( show && Game.Settings.FullscreenStateOverlayDisplayMode == OverlayDisplayMode.fullscreenWithoutSidebar )
			ShowOverlayIndicators( false );

		if( show )
			ShowCursor = true;
		else
			ShowCursor = false;

		// The volume overlay is hidden right away when hiding, and shown again by the completion
		// handler only if the sidebar ends up shown.
		if( !show && overlayVolumeControlForFullscreen != null )
			overlayVolumeControlForFullscreen.Hide();
	}

	/// <summary>
	/// Runs after each animation, by which time ShowSidebarAndEditor has set mbSidebarShown.
	/// Indicators are shown in fullscreen mode, or in fullscreenWithoutSidebar mode only when the
	/// sidebar is hidden.
	/// </summary>
	private void fullScreenAnimationForm_AnimationCompleted( object sender , EventArgs e )
	{
		if( mbSidebarShown && overlayVolumeControlForFullscreen != null )
			overlayVolumeControlForFullscreen.Show();

		bool	showOverlayIndicators = false;

		if( Game.Settings.FullscreenStateOverlayDisplayMode == OverlayDisplayMode.fullscreen )
			showOverlayIndicators = true;

		else if( Game.Settings.FullscreenStateOverlayDisplayMode == OverlayDisplayMode.fullscreenWithoutSidebar )
		{
			if( !mbSidebarShown )
				showOverlayIndicators = true;
		}

		if( !showOverlayIndicators )
			return;

		ShowOverlayIndicators( true );
	}

	// show/hide sidebar- and editor-panel
	// called from within a BackgroundThread (e.g. animation progress)

	private void ShowSidebarAndEditor( bool show )
	{
		if( tableLayoutPanelOuterWrapper == null )
			return;

		SuspendLayout();

		int			col = tableLayoutPanelOuterWrapper.GetColumn( panelSidebar );

		// Guards against the sidebar panel being outside the table or beyond its ColumnStyles.
		if( col >= 0 && col < tableLayoutPanelOuterWrapper.ColumnStyles.Count )
		{
			if( show )
				tableLayoutPanelOuterWrapper.ColumnStyles[col].Width = sizeSidebarMaxAllowed;
			else
				tableLayoutPanelOuterWrapper.ColumnStyles[col].Width = 0;
		}

		if( activeSidebar == SidebarCapture )
			ShowEditor( show ? BottomBar.ControlBar : BottomBar.None , false );
		else if( activeSidebar == SidebarEdit )
			ShowEditor( show ? BottomBar.Editor : BottomBar.None , false );

		ResumeLayout();

		mbSidebarShown = show;
	}

	/// <summary>
	/// Reference search through the panel's children. A child's position in Controls is the slot
	/// index used for the X offsets, and -1 means the sidebar is not a child.
	/// </summary>
	private int GetSidebarIndex( GameCaptureSidebarBase sidebar )
	{
		int		result = -1;

		for( int i = 0 ; i < panelSidebarScrolling.Controls.Count ; i++ )
		{
			if( panelSidebarScrolling.Controls[i] == sidebar )
			{
				result = i;
				break;
			}
		}

		return result;
	}

	/// <summary>
	/// Only acts in fullscreen. If the signal is not present and no alternative wait screen exists,
	/// a hidden sidebar is shown when auto-hide is set. Otherwise, with auto-hide on, the
	/// mouse-move timer is stopped and started again.
	/// </summary>
	private void OnVideoSignalState( VideoCapture_VideoSignalState videoSignalState )
	{
		if( !mbFullscreen )
			return;

		bool		showSidebar = true;

		if( captureWindow != null && captureWindow.HasAlternativeWaitScreen )
			showSidebar = false;

		if( videoSignalState != VideoCapture_VideoSignalState.Present && showSidebar )
		{
			if( !mbSidebarShown && Game.Settings.Application_AutoHideSidebar )
				ShowSidebar( true );
			return;
		}

		if( mTimerMouseMove != null && mbAutoHideSidebar )
		{
			mTimerMouseMove.Stop();
			mTimerMouseMove.Start();
		}
	}

	/// <summary>
	/// Same pattern as OnVideoSignalState: a missing device shows the hidden sidebar, and a present
	/// device restarts the mouse-move timer.
	/// </summary>
	private void OnDevicePresent( bool devicePresent )
	{
		if( !mbFullscreen )
			return;

		if( !devicePresent )
		{
			if( !mbSidebarShown && Game.Settings.Application_AutoHideSidebar )
				ShowSidebar( true );
			return;
		}

		if( mTimerMouseMove != null && mbAutoHideSidebar )
		{
			mTimerMouseMove.Stop();
			mTimerMouseMove.Start();
		}
	}

	/// <summary>
	/// Takes the image through the player, from sourceFile, or from the live capture sidebar. The
	/// player is used when the current sidebar is requested and is not the capture sidebar, or
	/// while timeshifting with the control bar away from live.
	/// </summary>
	public void SaveSnapshotToFile( string sourceFile , string destPath , int height , bool useCurrentPosition , bool useCurrentSidebar , bool withOverlays , bool withBrowserOverlays )
	{
		if( activeSidebar == null )
			return;

		if( bottomBarControlBar == null )
			return;

		bool		fromPlayer = useCurrentSidebar && activeSidebar != captureSidebar1;

		if( Game.CaptureStateManager.HasState( StateCapture.Timeshifting ) && !bottomBarControlBar.IsLive )
			fromPlayer = true;

		if( fromPlayer )
		{
			// Stays -1 unless useCurrentPosition is set. The position then comes from the editor
			// when the edit sidebar is current, and from the control bar otherwise.
			long						posMs = -1;
			VIDEO_CAPTURE_PLAYER_STORE_IMAGE		filter;

			if( useCurrentPosition )
			{
				if( useCurrentSidebar && activeSidebar == editSidebar1 )
					posMs = Editor.CurrentPositionMs;
				else
					posMs = bottomBarControlBar.CurrentPositionMs;
			}

			filter = new VIDEO_CAPTURE_PLAYER_STORE_IMAGE();
			filter.SourceFile = sourceFile;
			filter.DestinationFile = destPath;
			filter.RequestedPositionMs = posMs;
			filter.ImageHeight = height;

			Game.VideoCaptureApi.Player_StoreImageToFile( ref filter );
		}
		else
			captureSidebar1.SaveSnapshot( true , destPath , height , withOverlays, withBrowserOverlays );
	}
}
}
