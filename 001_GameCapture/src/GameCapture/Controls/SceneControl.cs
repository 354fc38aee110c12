/*
 * Shows one overlay scene as a thumbnail and a number label, and forwards its context-menu
 * commands to the control bar it was built with. The constructor registers both paste items with
 * that control bar, which can then switch them for every scene. The paste-overlay item stays
 * hidden until ShowPasteOverlayMenuItem(true). Clicks on the thumbnail, the label or the control
 * itself all reach Scene_MouseClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;

using GameCapture.GameCaptureUI;

namespace GameCapture.Controls
{
	/// <summary>
	/// One overlay scene in the control bar's scene list: its thumbnail and number, and a context
	/// menu to copy the scene, paste a copied scene over it and, in edit mode on the selected
	/// scene, paste a copied overlay into it.
	/// </summary>
	public class SceneControl : SelectableUserControl
	{
		private GameCaptureControlBar controlBar = null;
		private PictureBox pictureBoxThumbnail;
		private Label labelNumber;
		private ContextMenuStrip contextMenuScene;
		private ToolStripMenuItem menuItemCopyScene;
		private ToolStripMenuItem menuItemPasteScene;
		private ToolStripMenuItem menuItemPasteOverlay;

		public SceneControl(GameCaptureControlBar controlBar)
		{
			this.controlBar = controlBar;
			InitializeComponent();
			menuItemCopyScene.Text = Loc.GetString("SceneControl_CopyScene");
			menuItemPasteScene.Text = Loc.GetString("SceneControl_PasteScene");
			menuItemPasteOverlay.Text = Loc.GetString("s_009P51");
			// The control bar enables the paste items once something has been copied.
			menuItemPasteScene.Enabled = false;
			// Paste-overlay takes its starting state from whether the control bar already holds a
			// copied overlay; paste-scene always starts disabled.
			menuItemPasteOverlay.Enabled = controlBar.IsCopiedOverlayAvailable();
			menuItemPasteOverlay.Visible = false;
			controlBar.AddPasteSceneMenuItemToList(menuItemPasteScene);
			controlBar.AddPasteOverlayMenuItemToList(menuItemPasteOverlay);
		}

		/// <summary>
		/// The scene number, 1 for the first scene.
		/// </summary>
		public int Id { get; set; }

		public string LabelText
		{
			get { return labelNumber.Text; }
			set { labelNumber.Text = value; }
		}

		public Image Thumbnail
		{
			get { return pictureBoxThumbnail.Image; }
			set { pictureBoxThumbnail.Image = value; }
		}

		public override bool Selected
		{
			get { return base.Selected; }
			set
			{
				base.Selected = value;
				// Selection is shown only through the back color: Highlight when selected, Control
				// otherwise.
				BackColor = value ? SystemColors.Highlight : SystemColors.Control;
			}
		}

		public void ShowPasteOverlayMenuItem(bool show)
		{
			menuItemPasteOverlay.Visible = show;
		}

		private void Scene_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a left click selects the scene; a right click opens the ContextMenuStrip
			// attached in InitializeComponent.
			if (e.Button == MouseButtons.Left) ControlClicked(this, e);
		}

		/// <summary>
		/// Id is 1-based but the control bar takes a 0-based index, so scene 3 is copied as index
		/// 2.
		/// </summary>
		private void menuItemCopyScene_Click(object sender, EventArgs e)
		{
			controlBar.CopyScene(Id - 1);
		}

		private void menuItemPasteScene_Click(object sender, EventArgs e)
		{
			controlBar.PasteScene(Id - 1);
		}

		private void menuItemPasteOverlay_Click(object sender, EventArgs e)
		{
			// Passes no scene index to the control bar.
			controlBar.PasteSingleOverlay();
		}

		private void InitializeComponent()
		{
			this.pictureBoxThumbnail = new System.Windows.Forms.PictureBox();
			this.labelNumber = new System.Windows.Forms.Label();
			this.contextMenuScene = new System.Windows.Forms.ContextMenuStrip();
			this.menuItemCopyScene = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPasteScene = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPasteOverlay = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).BeginInit();
			this.contextMenuScene.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxThumbnail
			// 
			this.pictureBoxThumbnail.Location = new System.Drawing.Point(4, 4);
			this.pictureBoxThumbnail.Name = "pictureBoxThumbnail";
			this.pictureBoxThumbnail.Size = new System.Drawing.Size(112, 63);
			this.pictureBoxThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxThumbnail.TabIndex = 0;
			this.pictureBoxThumbnail.TabStop = false;
			this.pictureBoxThumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Scene_MouseClick);
			// 
			// labelNumber
			// 
			this.labelNumber.Location = new System.Drawing.Point(4, 70);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(112, 20);
			this.labelNumber.TabIndex = 1;
			this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNumber.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Scene_MouseClick);
			// 
			// contextMenuScene
			// 
			this.contextMenuScene.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemCopyScene,
			this.menuItemPasteScene,
			this.menuItemPasteOverlay});
			this.contextMenuScene.Name = "contextMenuScene";
			// 
			// menuItemCopyScene
			// 
			this.menuItemCopyScene.Name = "menuItemCopyScene";
			this.menuItemCopyScene.Click += new System.EventHandler(this.menuItemCopyScene_Click);
			// 
			// menuItemPasteScene
			// 
			this.menuItemPasteScene.Name = "menuItemPasteScene";
			this.menuItemPasteScene.Click += new System.EventHandler(this.menuItemPasteScene_Click);
			// 
			// menuItemPasteOverlay
			// 
			this.menuItemPasteOverlay.Name = "menuItemPasteOverlay";
			this.menuItemPasteOverlay.Click += new System.EventHandler(this.menuItemPasteOverlay_Click);
			// 
			// SceneControl
			// 
			this.ContextMenuStrip = this.contextMenuScene;
			this.Controls.Add(this.labelNumber);
			this.Controls.Add(this.pictureBoxThumbnail);
			this.Name = "SceneControl";
			this.Size = new System.Drawing.Size(120, 94);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Scene_MouseClick);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).EndInit();
			this.contextMenuScene.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
