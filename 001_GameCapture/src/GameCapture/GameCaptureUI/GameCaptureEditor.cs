using System;
using System.Drawing;
using System.Windows.Forms;
using GameCapture.Controls;
using GameCapture.Controls.Timeline;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The bottom bar of the Edit page: hosts the timeline of the opened clip and passes the
	/// editor hotkeys on to it.
	/// </summary>
	public partial class GameCaptureEditor : UserControl, IDrawableControl
	{
		private TimelineControl timelineControl1;

		public GameCaptureEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The smallest height that still shows the timeline's ruler.
		/// </summary>
		public int MinHeight { get { return (timelineControl1 == null) ? 0 : timelineControl1.MinHeight; } }

		public long CurrentPositionMs { get { return (timelineControl1 == null) ? -1 : (long)timelineControl1.CurrentPositionMs; } }

		public bool HandleKey(Keys keyData)
		{
			if (timelineControl1 == null || !timelineControl1.Enabled)
				return false;

			switch (keyData)
			{
				case GameCaptureGlobals.HOTKEY_TIMELINE_RESET_CLIPLIST:
					Game.VideoCaptureApi.Player_ResetClipList();
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_UNDO:
					return timelineControl1.Undo();

				case GameCaptureGlobals.HOTKEY_TIMELINE_REDO:
					return timelineControl1.Redo();

				case GameCaptureGlobals.HOTKEY_TIMELINE_SPLIT:
					return timelineControl1.SplitClip();

				case GameCaptureGlobals.HOTKEY_DELETE:
					return timelineControl1.DeleteClips();

				case GameCaptureGlobals.HOTKEY_TIMELINE_START_POS:
					timelineControl1.Jump(JumpType.Begin, 0);
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_STOP_POS:
					timelineControl1.Jump(JumpType.End, 0);
					return true;

				case GameCaptureGlobals.HOTKEY_JUMP_FORWARD_SINGLE:
					timelineControl1.Jump(JumpType.Steps, 1);
					return true;

				case GameCaptureGlobals.HOTKEY_JUMP_BACKWARD_SINGLE:
					timelineControl1.Jump(JumpType.Steps, -1);
					return true;

				// The player keys act on the file player (id 0) as the control bar's act on the
				// timeshift player: play at 10, pause at 0, fast at 10 * PLAYER_SPEEDFACTOR.
				case GameCaptureGlobals.HOTKEY_PLAY_PAUSE:
					Game.VideoCaptureApi.Player_SetSpeed(0, (timelineControl1.CurrentSpeed == 0) ? 10 : 0);
					return true;

				case GameCaptureGlobals.HOTKEY_FAST_FORWARD:
					Game.VideoCaptureApi.Player_SetSpeed(0, 10 * GameCaptureGlobals.PLAYER_SPEEDFACTOR);
					return true;

				case GameCaptureGlobals.HOTKEY_FAST_REWIND:
					Game.VideoCaptureApi.Player_SetSpeed(0, 10 * GameCaptureGlobals.PLAYER_SPEEDFACTOR * -1);
					return true;

				case GameCaptureGlobals.HOTKEY_TOGGLE_MUTE:
					Game.Settings.Edit_MuteSound = !Game.Settings.Edit_MuteSound;
					Game.VideoCaptureApi.Player_MuteSound(Game.Settings.Edit_MuteSound);
					return true;

				// A step is one GOP (the single jump); the control bar's medium and large jumps
				// are ten and sixty times its single one.
				case GameCaptureGlobals.HOTKEY_JUMP_FORWARD_MEDIUM:
					timelineControl1.Jump(JumpType.Steps, 10);
					return true;

				case GameCaptureGlobals.HOTKEY_JUMP_BACKWARD_MEDIUM:
					timelineControl1.Jump(JumpType.Steps, -10);
					return true;

				case GameCaptureGlobals.HOTKEY_JUMP_FORWARD_LARGE:
					timelineControl1.Jump(JumpType.Steps, 60);
					return true;

				case GameCaptureGlobals.HOTKEY_JUMP_BACKWARD_LARGE:
					timelineControl1.Jump(JumpType.Steps, -60);
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_SELECT_ALL:
					timelineControl1.SelectAllSegments(true);
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_UNSELECT_ALL:
					timelineControl1.SelectAllSegments(false);
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_SELECT_AT_PLAYHEAD:
					timelineControl1.SelectSegmentAtPlayhead();
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_SELECT_NEXT:
					timelineControl1.SelectNextSegment();
					return true;

				case GameCaptureGlobals.HOTKEY_TIMELINE_SELECT_PREVIOUS:
					timelineControl1.SelectPreviousSegment();
					return true;

				case GameCaptureGlobals.HOTKEY_ZOOM_IN:
					timelineControl1.ZoomIn();
					return true;

				case GameCaptureGlobals.HOTKEY_ZOOM_OUT:
					timelineControl1.ZoomOut();
					return true;
			}

			return false;
		}

		public void UpdateEditorControls()
		{
			if (timelineControl1 != null)
				timelineControl1.UpdateEnabledState();
		}

		/// <summary>
		/// A paused player keeps the last frame only; setting the position again redraws it in the
		/// resized video window.
		/// </summary>
		public void ResetVideoWindowIfPaused()
		{
			if (timelineControl1 == null || timelineControl1.CurrentSpeed != 0)
				return;

			Game.VideoCaptureApi.Player_SetPosition(timelineControl1.CurrentPositionMs);
		}

		/// <summary>
		/// Clears the timeline at once when the sidebar closes the player, without waiting for the
		/// player's closed event.
		/// </summary>
		public void ForcePlayerClose()
		{
			if (timelineControl1 != null)
				timelineControl1.OnPlayerClosed(true);
		}

		public void DrawControlToBitmap(Bitmap bitmap)
		{
			if (bitmap == null)
				return;

			Rectangle rect = this.ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Bitmap tmp = new Bitmap(rect.Width, rect.Height))
			{
				this.DrawToBitmap(tmp, rect);
				graphics.DrawImageUnscaled(tmp, 0, 0);
			}
		}

		private void InitializeComponent()
		{
			this.timelineControl1 = new GameCapture.Controls.Timeline.TimelineControl();
			this.SuspendLayout();
			// 
			// timelineControl1
			// 
			this.timelineControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timelineControl1.Location = new System.Drawing.Point(0, 0);
			this.timelineControl1.Margin = new System.Windows.Forms.Padding(0);
			this.timelineControl1.Name = "timelineControl1";
			this.timelineControl1.Size = new System.Drawing.Size(860, 146);
			this.timelineControl1.TabIndex = 0;
			// 
			// GameCaptureEditor
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.Controls.Add(this.timelineControl1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "GameCaptureEditor";
			this.Size = new System.Drawing.Size(860, 146);
			this.ResumeLayout(false);
		}
	}
}
