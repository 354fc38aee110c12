/*
 * Base sidebar control for the capture window: it keeps its height equal to its parent's, passes
 * the main form's closing event to subclasses and runs a queue of snapshot requests. The public
 * SaveSnapshot queues a request under a unique name and asks the subclass to capture through
 * RequestSnapshot. When a frame arrives, the subclass hands the bitmap to the protected
 * SaveSnapshot. That method takes requests oldest first and writes each one to the clipboard or to
 * a PNG file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;

namespace GameCapture.GameCaptureUI {
	public class GameCaptureSidebarBase : UserControl {
		protected GameCaptureFormMain mainForm = null;
		private protected StateManager StateController => Game.EditStateManager;

		private static class strings
		{
			public const string TraceYellowScreenEx = "The snapshot could not be resized.";
		}

		public GameCapture.Controls.AdvancedVideoWindow VideoWindow {
			get {
				return vidWindow;
			}
			set {
				vidWindow = value;
			}
		}
		GameCapture.Controls.AdvancedVideoWindow vidWindow = null;

		public GameCaptureFormMain MainForm {
			get {
				return mainForm;
			}
			set {
				// The old form is unhooked before the new one is hooked, so the closing handler
				// sits on one form at most, and only once.
				if (mainForm!=value) {
					if (mainForm!=null) mainForm.FormClosing-=mainForm_FormClosing;
					mainForm = value;
					if (mainForm!=null) mainForm.FormClosing+=mainForm_FormClosing;
				}
			}
		}

		public bool Active {
			get {
				return active;
			}
			set {
				// OnActiveChanged runs only when the value really changes.
				if (active!=value) {
					active = value;
					OnActiveChanged(active);
				}
			}
		}
		bool active = false;
		
		public virtual bool AllowFullscreen {
			get {
				return true;
			}
		}

		public GameCaptureSidebarBase() {
			DoubleBuffered = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true); // prevent flicker on layout refresh by painting base class with double buffer
		}

		public virtual bool TryCloseForm() {
			return true;
		}

		protected virtual void OnFormClosing(FormClosingEventArgs e) {
		}
		protected virtual void OnActiveChanged(bool active) {
		}

		public virtual void OnBeginResizing() {}
		public virtual void OnEndResizing() {}

		protected override void OnCreateControl() {
			base.OnCreateControl();
			// Height then follows the parent through Parent_SizeChanged while the width is kept;
			// the first match is made only for an AdvancedPanel parent.
			if (Parent!=null) {
				if (Parent is AdvancedPanel) Size = new Size(Width, Parent.Height);
				Parent.SizeChanged+=Parent_SizeChanged;
			}
		}

		void mainForm_FormClosing(object sender, FormClosingEventArgs e) {
			Game.VideoCaptureApi.TraceIn(Name, "mainForm_FormClosing");
			// OnFormClosing runs only while no one has cancelled the close and the control has
			// been created; a subclass may set e.Cancel to keep the form open.
			if (!e.Cancel) {
				if (Created) OnFormClosing(e);
			}
			// The handler detaches only if the close goes ahead, so a cancelled close leaves it
			// hooked for the next try.
			if (!e.Cancel) {
				if (mainForm!=null) mainForm.FormClosing-=mainForm_FormClosing;
			}
			Game.VideoCaptureApi.TraceOut(Name, "mainForm_FormClosing");
		}

		void Parent_SizeChanged(object sender, System.EventArgs e) {
			if (Parent!=null) Size = new Size(Width, Parent.Height);
		}

		public class RequestSnapshotData {
			public bool snapshotToClipboard = false;
			public string snapshotFilename = "";
			public int snapshotHeight = 0;
		}
		/// <summary>
		/// Both the request side and the save side use this queue; every access holds
		/// requestedSnapshotsLock.
		/// </summary>
		List<RequestSnapshotData> requestedSnapshots = new List<RequestSnapshotData>();

		object requestedSnapshotsLock = new object();

		public void SaveSnapshot(bool toFile, string filename, int bitmapHeight, bool withOverlays, bool withBrowserOverlays) {
			RequestSnapshotData data = new RequestSnapshotData() { snapshotHeight = bitmapHeight };
			
			if (!toFile) data.snapshotToClipboard = true;
			else data.snapshotFilename = filename; //don't set extension to .png, otherwise custom (AntTweakBar) name pattern test snapshot folder cleanup is inconsistent. Also purely from a user perspective, they look the same (name/date), only size maybe is different.

			lock (requestedSnapshotsLock) { //add alternative names to snap to ensure uniqueness in general, but also to differentiate multiple snapshots queued to be saved at the same time
				List<string> existingNames = new List<string>();
				foreach (RequestSnapshotData d in requestedSnapshots) { if (d!=null) existingNames.Add(d.snapshotFilename); }

				// A name already queued gets a number before its extension: a second "shot.png"
				// becomes "shot 0.png", then "shot 1.png", skipping names that are queued or on
				// disk; after 1000 tries the request is not queued.
				if (!existingNames.Contains(data.snapshotFilename)) {
					requestedSnapshots.Add(data);
				} else {
					string ext = Path.GetExtension(data.snapshotFilename);
					string name = data.snapshotFilename.Substring(0, data.snapshotFilename.Length-ext.Length);
					for (int a=0; a<1000; a++) {
						string newName = name+" "+a.ToString()+ext;
						if (!existingNames.Contains(newName) && !File.Exists(newName)) {
							data.snapshotFilename = newName;
							requestedSnapshots.Add(data);
							break;
						}
					}
				}
			}

			// If the subclass can't start a capture, the newest queue entry is removed again.
			if (!RequestSnapshot(withOverlays, withBrowserOverlays)) {
				lock (requestedSnapshotsLock) if (requestedSnapshots.Count>0) requestedSnapshots.RemoveAt(requestedSnapshots.Count-1);
			}
		}
		public List<string> GetSnapshotNamesInQueue() {
			List<string> result = new List<string>();
			lock (requestedSnapshotsLock) foreach (RequestSnapshotData d in requestedSnapshots) { if (d!=null) result.Add(d.snapshotFilename); }
			return result;
		}
		protected virtual bool RequestSnapshot(bool withOverlays, bool withBrowserOverlays) {
			return false;
		}
		/// <summary>
		/// This method takes the oldest request for this frame; with none pending it returns
		/// without touching the bitmap.
		/// </summary>
		protected void SaveSnapshot(Bitmap bitmap) {
			RequestSnapshotData data = null;
			lock (requestedSnapshotsLock) if (requestedSnapshots.Count>0) data = requestedSnapshots[0];
			if (data==null) return;
			// The request is removed before the bitmap is checked, so a null frame still uses up
			// one request.
			lock (requestedSnapshotsLock) {
				if (requestedSnapshots.Count>0) requestedSnapshots.RemoveAt(0);
			}

			if (bitmap==null) return;
			Bitmap destBitmap = bitmap;

			int destWidth;
			if (data.snapshotHeight>0 && bitmap.Width>0 && bitmap.Height>0) {
				// Integer division keeps the aspect ratio: height 540 from a 1920x1080 frame gives
				// 540*1920/1080 = 960.
				destWidth = data.snapshotHeight*bitmap.Width/bitmap.Height;
				destBitmap = (Bitmap)GraphicsHelper.ResizeImage(bitmap, destWidth, data.snapshotHeight, true);
				if (destBitmap==null) {
					Log.Instance.TraceLine(TraceLevel.Error, strings.TraceYellowScreenEx);
					return;
				}
			}

			if (data.snapshotToClipboard) {
				Clipboard.SetData(DataFormats.Bitmap, destBitmap);
			} else {
				// Any file already at the path is deleted first; if that fails, nothing is
				// written.
				bool deleteSucceeded = Common.SafeDeleteFile(data.snapshotFilename);
				if (!deleteSucceeded) {
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "");
					return;
				}

				// Save snapshot
				try {
					destBitmap.Save(data.snapshotFilename, ImageFormat.Png);
				} catch (Exception e) {
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
				}
			}

			// Once the image is written, the incoming bitmap is disposed here.
			bitmap.Dispose();
			bitmap = null;
		}
	}
}
