/*
 * Shows one OverlayScene as a selectable list row with its title, category, a "new" marker and a
 * thumbnail. The constructor fills the labels from the scene. OnCreateControl widens the row to
 * its parent and requests the thumbnail, which is set back on the UI thread. The Selected setter
 * and the two color properties keep BackColor in step with the selection state. OnPaintBackground
 * draws a three-piece selection image when selected, and left clicks or double clicks on the row
 * or its children go to the base class's ControlClicked or ControlDoubleClicked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Automation;
using System.Windows.Forms;

using GameCapture.Properties;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.Controls
{
	public class ImportSceneControl : SelectableUserControl
	{
		/// <summary>
		/// Set only by the constructor and may be null; in that case the labels keep their designer
		/// placeholder text and the thumbnail is still requested with a null scene.
		/// </summary>
		private OverlayScene scene = null;

		private Color selectedBackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
		private Color unselectedBackColor = Color.White;

		private IContainer components = null;

		#region Properties
		public OverlayScene Scene
		{
			get { return scene; }
		}

		public Color SelectedBackColor
		{
			get { return selectedBackColor; }
			set
			{
				// Skips the BackColor assignment when nothing changed.
				if (selectedBackColor == value)
					return;

				selectedBackColor = value;

				// While unselected the new color is only stored, and the Selected setter applies
				// it on the next selection.
				if (!Selected)
					return;

				BackColor = selectedBackColor;
			}
		}

		public Color UnselectedBackColor
		{
			get { return unselectedBackColor; }

			set
			{
				if (unselectedBackColor == value)
					return;

				// Stored even while selected, because OnPaintBackground always fills with this
				// color first.
				unselectedBackColor = value;

				if (Selected)
					return;

				BackColor = unselectedBackColor;
			}
		}
		#endregion

		#region Constructors/Destructors
		public ImportSceneControl(OverlayScene scene)
		{
			InitializeComponent();

			Loc.LocalizeControls(this);

			this.scene = scene;

			if (this.scene != null)
			{
				// A null title or category becomes an empty string so the placeholder text from
				// InitializeComponent does not remain.
				ctlTitle.Text = (this.scene.Title != null ? this.scene.Title : "");
				ctlCategory.Text = (this.scene.Category != null ? this.scene.Category : "");
				newIcon.Visible = this.scene.IsNew;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if ((Parent != null))
			{
				// Matches the parent's width and keeps the designer height, so the row spans its
				// container.
				Size = new Size(Parent.Width, Height);
			}

			if ((Game.UiManager?.MainForm != null) && (Game.UiManager.MainForm.SceneImport != null))
			{
				Game.UiManager.MainForm.SceneImport.GetThumbnailAsync(scene, delegate(Image image)
				{
					// The callback can arrive after the control is gone, and BeginInvoke needs a
					// live window handle.
					if (IsDisposed || !IsHandleCreated)
						return;

					try
					{
						// The image is assigned through BeginInvoke, so the PictureBox is only
						// touched on the thread that owns the control.
						BeginInvoke(new MethodInvoker(delegate()
						{
							ctlThumb.Image = image;
						}));
					}
					catch (System.InvalidOperationException)
					{
						// The control was disposed between the check and the call.
					}
				},
				true);
			}
		}

		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				if (base.Selected == value)
					return;

				base.Selected = value;
				// BackColor follows selection only on an actual change of state.
				BackColor = (base.Selected ? selectedBackColor : unselectedBackColor);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// Uses the unselected color, not BackColor, so the unselected fill is painted before
			// any selection artwork.
			Brush backgroundBrush = new SolidBrush(unselectedBackColor);
			e.Graphics.FillRectangle(backgroundBrush, ClientRectangle);
			backgroundBrush.Dispose();

			if (!Selected)
				return;

			Image leftImage = Resources.selection_large_left;
			Image centerImage = Resources.selection_large_center;
			Image rightImage = Resources.selection_large_right;

			if (leftImage != null && centerImage != null && rightImage != null)
			{
				int offset = 0;

				// The middle piece fills what the end caps leave: with a 374-pixel row and two
				// 6-pixel caps it is 362 pixels wide.
				int centerWidth = Width - leftImage.Width - rightImage.Width;

				// Each call's return value becomes the x position for the next piece, so the
				// pieces are laid out left, center, right.
				offset = GraphicsHelper.DrawImageHorizontal(e.Graphics, leftImage, offset, 0, leftImage.Width, 0, false, false, 1.0f);
				offset = GraphicsHelper.DrawImageHorizontal(e.Graphics, centerImage, offset, 0, centerWidth, 0, true, false, 1.0f);
				offset = GraphicsHelper.DrawImageHorizontal(e.Graphics, rightImage, offset, 0, rightImage.Width, 0, false, false, 1.0f);
			}
			else
			{
				// Used only if any of the three selection images is missing.
				var backBrush = new SolidBrush(selectedBackColor);
				e.Graphics.FillRectangle(backBrush, ClientRectangle);
				backBrush.Dispose();
			}
		}

		private void ImportSceneControl_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the left button counts. The handlers are attached to the row, the grid, the
			// thumbnail and both labels, but not to newIcon.
			if (e.Button != MouseButtons.Left)
				return;

			ControlClicked(sender, e);
		}

		private void ImportSceneControl_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			ControlDoubleClicked(sender, e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctlTitle = new System.Windows.Forms.Label();
			this.tlpGrid = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.ctlThumb = new System.Windows.Forms.PictureBox();
			this.ctlCategory = new System.Windows.Forms.Label();
			this.newIcon = new System.Windows.Forms.PictureBox();
			this.tlpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlThumb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlTitle
			// 
			this.ctlTitle.AutoEllipsis = true;
			this.ctlTitle.AutoSize = true;
			this.ctlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTitle.Font = new System.Drawing.Font(Resources.SystemFontFamily, 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.ctlTitle.Location = new System.Drawing.Point(110, 13);
			this.ctlTitle.Margin = new System.Windows.Forms.Padding(0);
			this.ctlTitle.MinimumSize = new System.Drawing.Size(0, 19);
			this.ctlTitle.Name = "ctlTitle";
			this.ctlTitle.Size = new System.Drawing.Size(264, 19);
			this.ctlTitle.TabIndex = 0;
			this.ctlTitle.Text = "Scene Title";
			this.ctlTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ctlTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportSceneControl_MouseClick);
			this.ctlTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ImportSceneControl_MouseDoubleClick);
			// 
			// tlpGrid
			// 
			this.tlpGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tlpGrid.ColumnCount = 5;
			this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpGrid.Controls.Add(this.ctlTitle, 4, 2);
			this.tlpGrid.Controls.Add(this.ctlThumb, 1, 1);
			this.tlpGrid.Controls.Add(this.ctlCategory, 4, 3);
			this.tlpGrid.Controls.Add(this.newIcon, 3, 2);
			this.tlpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpGrid.Location = new System.Drawing.Point(0, 0);
			this.tlpGrid.Margin = new System.Windows.Forms.Padding(0);
			this.tlpGrid.Name = "tlpGrid";
			this.tlpGrid.RowCount = 6;
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpGrid.Size = new System.Drawing.Size(374, 65);
			this.tlpGrid.TabIndex = 1;
			this.tlpGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportSceneControl_MouseClick);
			this.tlpGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ImportSceneControl_MouseDoubleClick);
			// 
			// ctlThumb
			// 
			this.ctlThumb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlThumb.Location = new System.Drawing.Point(10, 9);
			this.ctlThumb.Margin = new System.Windows.Forms.Padding(0);
			this.ctlThumb.Name = "ctlThumb";
			this.tlpGrid.SetRowSpan(this.ctlThumb, 4);
			this.ctlThumb.Size = new System.Drawing.Size(84, 47);
			this.ctlThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.ctlThumb.TabIndex = 1;
			this.ctlThumb.TabStop = false;
			this.ctlThumb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportSceneControl_MouseClick);
			this.ctlThumb.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ImportSceneControl_MouseDoubleClick);
			// 
			// ctlCategory
			// 
			this.ctlCategory.AutoEllipsis = true;
			this.ctlCategory.AutoSize = true;
			this.ctlCategory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlCategory.Font = new System.Drawing.Font(Resources.SystemFontFamily, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.ctlCategory.Location = new System.Drawing.Point(110, 32);
			this.ctlCategory.Margin = new System.Windows.Forms.Padding(0);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new System.Drawing.Size(264, 19);
			this.ctlCategory.TabIndex = 2;
			this.ctlCategory.Text = "Category";
			this.ctlCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ctlCategory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportSceneControl_MouseClick);
			this.ctlCategory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ImportSceneControl_MouseDoubleClick);
			// 
			// newIcon
			// 
			this.newIcon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newIcon.Image = global::GameCapture.Properties.Resources.icon_new;
			this.newIcon.Location = new System.Drawing.Point(98, 16);
			this.newIcon.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.newIcon.Name = "newIcon";
			this.newIcon.Size = new System.Drawing.Size(12, 16);
			this.newIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.newIcon.TabIndex = 4;
			this.newIcon.TabStop = false;
			// 
			// ImportSceneControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tlpGrid);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ImportSceneControl";
			this.Size = new System.Drawing.Size(374, 65);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportSceneControl_MouseClick);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ImportSceneControl_MouseDoubleClick);
			this.tlpGrid.ResumeLayout(false);
			this.tlpGrid.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlThumb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label ctlTitle;
		private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tlpGrid;
		private System.Windows.Forms.PictureBox ctlThumb;
		private System.Windows.Forms.Label ctlCategory;
		private System.Windows.Forms.PictureBox newIcon;
	}
}
