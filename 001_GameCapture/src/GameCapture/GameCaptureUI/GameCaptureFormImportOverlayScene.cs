/*
 * Shows a dialog where the user picks one overlay scene from the main form's scene import list,
 * filtered by category, and chooses whether to add a webcam frame. When the control is created, it
 * loads the saved webcam preference, fills the category combo box, builds the scene list and then
 * syncs the checkbox to the selected scene. _suppressEvents is raised around each programmatic
 * change so that the event handlers neither write settings nor rebuild the list. ShowDialog hands
 * the chosen scene and the webcam flag back through ref parameters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;

namespace GameCapture.GameCaptureUI
{
	public class GameCaptureFormImportOverlayScene : Form
	{
		private AdvancedTableLayoutPanel atlpanelMain;
		private Button butImport;
		private Button butCancel;
		private CheckBox checkBoxWebcamOnly;
		private AdvancedTableLayoutPanel atlpanelContent;
		private AdvancedLabel labelHeader;
		private ScrollablePanel listBoxScenes;
		private FlowLayoutPanel flowLayoutControls;
		private Label labelCategory;
		private ComboBox comboBoxCategory;
		private Label labelNoScenes;

		/// <summary>
		/// While true, the handlers return at once, so selections made by code are neither saved to
		/// Settings nor cause another rebuild.
		/// </summary>
		private bool _suppressEvents = false;
		/// <summary>
		/// Height of everything except the no-scenes label and the scene list; UpdateScenes adds
		/// back whichever of the two is shown.
		/// </summary>
		private int _fixedHeight = 0;
		private System.ComponentModel.IContainer components = null;

		public GameCaptureFormImportOverlayScene()
		{
			this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			this.RightToLeftLayout = Loc.IsRightToLeftText;
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			InitializeComponent();
			
			if (Game.Settings != null)
				this.FormClosing += Game.UserStatistics.Form_FormClosing;

			// Measured after InitializeComponent so that the designer sizes of both controls are
			// subtracted.
			_fixedHeight = this.Height - labelNoScenes.Height - listBoxScenes.Height;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.Icon = Game.AppIcon;
			Loc.LocalizeControls(this);
			this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;
			butImport.Text = Obvoto.BaseClasses.Localization.Loc.GetString("Import");
			// Suppressed so that loading the stored value does not write it straight back through
			// CheckedChanged.
			_suppressEvents = true;

			if (Game.Settings != null) checkBoxWebcamOnly.Checked = Game.Settings.OverlayImport_AddWebcamFrame;

			_suppressEvents = false;

			// Categories come first because UpdateScenes reads the selected combo item to choose
			// its filter.
			UpdateCategories();
			UpdateScenes();

			UpdateWebcamCheckbox();
		}

		/// <summary>
		/// The ref arguments stay unchanged unless the result is OK and the selected list item is
		/// an ImportSceneControl.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, ref OverlayScene selectedScene, ref bool withWebcam)
		{
			Game.UiManager.FocusOnDialog = true;
			DialogResult result = base.ShowDialog(owner);

			if (result == DialogResult.OK)
			{
				if (listBoxScenes.SelectedItem != null)
				{
					if (listBoxScenes.SelectedItem is ImportSceneControl)
					{
						ImportSceneControl item = listBoxScenes.SelectedItem as ImportSceneControl;
						if (item != null)
						{
							selectedScene = item.Scene;
							withWebcam = checkBoxWebcamOnly.Checked;
						}
					}
				}
			}

			Game.UiManager.FocusOnDialog = false;
			return result;
		}

		private void comboBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_suppressEvents) return;

			UpdateScenes();

			if (comboBoxCategory.SelectedItem == null) return;
			if (Game.Settings == null) return;

			ComboBoxCategoryItem item = comboBoxCategory.SelectedItem as ComboBoxCategoryItem;
			// An empty string stands for "All"; UpdateCategories falls back to index 0 when no
			// category title matches the saved value.
			if (item != null) Game.Settings.OverlayImport_SelectedCategory = item.All ? "" : item.Title;
		}

		private void checkBoxWebcamOnly_CheckedChanged(object sender, EventArgs e)
		{
			if (_suppressEvents) return;
			// A disabled checkbox shows what the scene supports, not the user's choice, so it is
			// not saved.
			if (!checkBoxWebcamOnly.Enabled) return;
			if (Game.Settings == null) return;

			Game.Settings.OverlayImport_AddWebcamFrame = checkBoxWebcamOnly.Checked;
		}

		private void listBoxScenes_ItemSelectionChanged(ISelectableUserControl sender, bool selected)
		{
			if (_suppressEvents) return;
			UpdateWebcamCheckbox();
		}

		private void listBoxScenes_ItemDoubleClicked(ISelectableUserControl sender)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonImport_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void UpdateCategories()
		{
			if (Game.UiManager == null) return;
			if (Game.UiManager.MainForm == null) return;
			if (Game.UiManager.MainForm.SceneImport == null) return;
			if (Game.UiManager.MainForm.SceneImport.Scenes == null) return;
			if (Game.UiManager.MainForm.SceneImport.Categories == null) return;

			_suppressEvents = true;
			this.SuspendLayout();

			// Only the scene list is cleared here; combo items are appended to whatever is already
			// there.
			listBoxScenes.Items.Clear();

			// Add "All" first
			comboBoxCategory.Items.Add(new ComboBoxCategoryItem(Loc.GetString("_MediaLibraryCategoryAll"), true));

			int selectedIndex = 0;
			foreach (string category in Game.UiManager.MainForm.SceneImport.Categories)
			{
				int index = comboBoxCategory.Items.Add(new ComboBoxCategoryItem(category, false));
				// Index is offset by the "All" entry: a saved category that is second in
				// Categories lands at index 2.
				if (Game.Settings != null && category == Game.Settings.OverlayImport_SelectedCategory) selectedIndex = index;
			}
			// This raises SelectedIndexChanged, which returns early under _suppressEvents, so the
			// caller must run UpdateScenes itself.
			if (comboBoxCategory.Items.Count > 0) comboBoxCategory.SelectedIndex = selectedIndex;

			labelCategory.Visible = comboBoxCategory.Items.Count > 0;
			comboBoxCategory.Visible = comboBoxCategory.Items.Count > 0;

			this.ResumeLayout();
			_suppressEvents = false;
		}

		private void UpdateScenes()
		{
			_suppressEvents = true;

			string category = null;
			if (comboBoxCategory.SelectedItem != null)
			{
				ComboBoxCategoryItem item = comboBoxCategory.SelectedItem as ComboBoxCategoryItem;
				// category stays null for the "All" entry, so no scene is filtered out.
				if (item != null && !item.All) category = item.Title;
			}

			this.SuspendLayout();

			listBoxScenes.Items.Clear();

			// Add scene
			foreach (OverlayScene scene in Game.UiManager.MainForm.SceneImport.Scenes)
			{
				if (String.IsNullOrEmpty(category) || scene.Category == category)
				{
					ImportSceneControl item = new ImportSceneControl(scene);
					// Rows alternate colours: an even count so far takes PrimaryBackColor, an odd
					// one SecondaryBackColor.
					item.UnselectedBackColor = listBoxScenes.Items.Count % 2 == 0 ? listBoxScenes.PrimaryBackColor : listBoxScenes.SecondaryBackColor;
					listBoxScenes.Items.Add(item);
				}
			}
			if (listBoxScenes.Items.Count > 0) listBoxScenes.SelectedIndex = 0;

			// Adjust form size so it fits
			int listItemsShowMin = 1;
			int listItemsShowMax = 5;
			// Visible rows are clamped to 1..5: 0 items give 1, 3 give 3, 8 give 5, and the rest
			// scroll.
			int listItemsShown = Math.Max(listItemsShowMin, Math.Min(listItemsShowMax, listBoxScenes.Items.Count));
			bool hasItems = listBoxScenes.Items.Count > 0;
			int oneListItemHeight = 0;
			if (listBoxScenes.Items.Count > 0) oneListItemHeight = listBoxScenes.Items[0].Bounds.Height;
			int newHeight = _fixedHeight;
			if (hasItems)
			{
				// With 3 items 60 pixels high, the height becomes _fixedHeight + 180 + 2.
				newHeight += listItemsShown * oneListItemHeight;
				newHeight += 2;
			}
			else
			{
				newHeight += labelNoScenes.Height;
			}
			if (newHeight != this.Height) this.Size = new System.Drawing.Size(this.Width, newHeight);

			// Update button
			butImport.Enabled = hasItems;
			labelNoScenes.Visible = !hasItems;

			this.ResumeLayout();
			_suppressEvents = false;
		}

		private void UpdateWebcamCheckbox()
		{
			// Enable checkbox if selected scene exports for it
			ImportSceneControl selectedScene = listBoxScenes.SelectedItem as ImportSceneControl;
			// With no scene selected, the checkbox keeps its current state and enabled flag.
			bool canexport = (selectedScene != null && selectedScene.Scene != null);

			if (canexport)
			{
				// The choice is offered only when the scene has both files; otherwise the box is
				// forced to HasFileForWebcam, so a scene with only a webcam file shows checked.
				checkBoxWebcamOnly.Enabled = selectedScene.Scene.HasFile && selectedScene.Scene.HasFileForWebcam;
				bool oldvalue = false;
				if (checkBoxWebcamOnly.Enabled) oldvalue = Game.Settings.OverlayImport_AddWebcamFrame;
				else oldvalue = selectedScene.Scene.HasFileForWebcam;
				// Assigning fires CheckedChanged: a disabled box is not saved, and an enabled one
				// writes back the value it was just given.
				if (oldvalue != checkBoxWebcamOnly.Checked)
				{
					checkBoxWebcamOnly.Checked = oldvalue;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Import carries DialogResult.OK and is the AcceptButton, and Cancel is the CancelButton,
		/// so Enter and Escape close the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.butImport = new System.Windows.Forms.Button();
			this.atlpanelMain = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.butCancel = new System.Windows.Forms.Button();
			this.checkBoxWebcamOnly = new System.Windows.Forms.CheckBox();
			this.atlpanelContent = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.labelHeader = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.listBoxScenes = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.flowLayoutControls = new System.Windows.Forms.FlowLayoutPanel();
			this.labelCategory = new System.Windows.Forms.Label();
			this.comboBoxCategory = new System.Windows.Forms.ComboBox();
			this.labelNoScenes = new System.Windows.Forms.Label();
			this.atlpanelMain.SuspendLayout();
			this.atlpanelContent.SuspendLayout();
			this.flowLayoutControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// butImport
			// 
			this.butImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.butImport.AutoSize = true;
			this.butImport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.butImport.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butImport.Font = new System.Drawing.Font("Arial", 9F);
			this.butImport.Location = new System.Drawing.Point(242, 281);
			this.butImport.Margin = new System.Windows.Forms.Padding(0);
			this.butImport.MaximumSize = new System.Drawing.Size(500, 25);
			this.butImport.MinimumSize = new System.Drawing.Size(80, 25);
			this.butImport.Name = "butImport";
			this.butImport.Size = new System.Drawing.Size(92, 25);
			this.butImport.TabIndex = 0;
			this.butImport.Text = "_Import";
			this.butImport.UseMnemonic = false;
			this.butImport.UseVisualStyleBackColor = true;
			this.butImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// atlpanelMain
			// 
			this.atlpanelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.atlpanelMain.ColumnCount = 6;
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.atlpanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelMain.Controls.Add(this.butImport, 2, 2);
			this.atlpanelMain.Controls.Add(this.butCancel, 4, 2);
			this.atlpanelMain.Controls.Add(this.checkBoxWebcamOnly, 1, 2);
			this.atlpanelMain.Controls.Add(this.atlpanelContent, 0, 0);
			this.atlpanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.atlpanelMain.Location = new System.Drawing.Point(0, 0);
			this.atlpanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.atlpanelMain.Name = "atlpanelMain";
			this.atlpanelMain.RowCount = 4;
			this.atlpanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.atlpanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.atlpanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.atlpanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.atlpanelMain.Size = new System.Drawing.Size(434, 312);
			this.atlpanelMain.TabIndex = 1;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.AutoSize = true;
			this.butCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Font = new System.Drawing.Font("Arial", 9F);
			this.butCancel.Location = new System.Drawing.Point(344, 281);
			this.butCancel.Margin = new System.Windows.Forms.Padding(0);
			this.butCancel.MaximumSize = new System.Drawing.Size(500, 25);
			this.butCancel.MinimumSize = new System.Drawing.Size(80, 25);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 25);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseMnemonic = false;
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// checkBoxWebcamOnly
			// 
			this.checkBoxWebcamOnly.AutoSize = true;
			this.checkBoxWebcamOnly.Dock = System.Windows.Forms.DockStyle.Right;
			this.checkBoxWebcamOnly.Location = new System.Drawing.Point(98, 283);
			this.checkBoxWebcamOnly.Margin = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.checkBoxWebcamOnly.Name = "checkBoxWebcamOnly";
			this.checkBoxWebcamOnly.Size = new System.Drawing.Size(139, 23);
			this.checkBoxWebcamOnly.TabIndex = 2;
			this.checkBoxWebcamOnly.Text = "_ImportWebcamFrame";
			this.checkBoxWebcamOnly.UseVisualStyleBackColor = true;
			this.checkBoxWebcamOnly.CheckedChanged += new System.EventHandler(this.checkBoxWebcamOnly_CheckedChanged);
			// 
			// atlpanelContent
			// 
			this.atlpanelContent.BackColor = System.Drawing.Color.White;
			this.atlpanelContent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.atlpanelContent.ColumnCount = 3;
			this.atlpanelMain.SetColumnSpan(this.atlpanelContent, 6);
			this.atlpanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.atlpanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.atlpanelContent.Controls.Add(this.labelHeader, 1, 0);
			this.atlpanelContent.Controls.Add(this.listBoxScenes, 1, 3);
			this.atlpanelContent.Controls.Add(this.flowLayoutControls, 1, 1);
			this.atlpanelContent.Controls.Add(this.labelNoScenes, 1, 2);
			this.atlpanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.atlpanelContent.Location = new System.Drawing.Point(0, 0);
			this.atlpanelContent.Margin = new System.Windows.Forms.Padding(0);
			this.atlpanelContent.Name = "atlpanelContent";
			this.atlpanelContent.RowCount = 5;
			this.atlpanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.atlpanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.atlpanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.atlpanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.atlpanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.atlpanelContent.Size = new System.Drawing.Size(434, 275);
			this.atlpanelContent.TabIndex = 2;
			// 
			// labelHeader
			// 
			this.labelHeader.AutoEllipsis = true;
			this.labelHeader.AutoSize = true;
			this.labelHeader.BackColor = System.Drawing.Color.Transparent;
			this.labelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelHeader.Font = new System.Drawing.Font("Arial", 12F);
			this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
			this.labelHeader.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
			this.labelHeader.Location = new System.Drawing.Point(10, 0);
			this.labelHeader.Margin = new System.Windows.Forms.Padding(0);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.labelHeader.Size = new System.Drawing.Size(414, 37);
			this.labelHeader.TabIndex = 0;
			this.labelHeader.Text = "_Import";
			this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelHeader.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.labelHeader.UseCompatibleTextRendering = true;
			// 
			// listBoxScenes
			// 
			this.listBoxScenes.BackgroundStripeSize = 65;
			this.listBoxScenes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxScenes.Location = new System.Drawing.Point(10, 135);
			this.listBoxScenes.Margin = new System.Windows.Forms.Padding(0);
			this.listBoxScenes.Name = "listBoxScenes";
			this.listBoxScenes.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.listBoxScenes.PrimaryBackColor = System.Drawing.Color.White;
			this.listBoxScenes.ScrollSize = 58;
			this.listBoxScenes.SecondaryBackColor = System.Drawing.Color.White;
			this.listBoxScenes.Size = new System.Drawing.Size(414, 130);
			this.listBoxScenes.TabIndex = 3;
			this.listBoxScenes.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.listBoxScenes_ItemSelectionChanged);
			this.listBoxScenes.ItemDoubleClicked += new Obvoto.BaseClasses.UI.ControlClicked(this.listBoxScenes_ItemDoubleClicked);
			// 
			// flowLayoutControls
			// 
			this.flowLayoutControls.AutoSize = true;
			this.flowLayoutControls.Controls.Add(this.labelCategory);
			this.flowLayoutControls.Controls.Add(this.comboBoxCategory);
			this.flowLayoutControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutControls.Location = new System.Drawing.Point(10, 37);
			this.flowLayoutControls.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutControls.Name = "flowLayoutControls";
			this.flowLayoutControls.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
			this.flowLayoutControls.Size = new System.Drawing.Size(414, 43);
			this.flowLayoutControls.TabIndex = 1;
			// 
			// labelCategory
			// 
			this.labelCategory.AutoSize = true;
			this.labelCategory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCategory.Location = new System.Drawing.Point(0, 10);
			this.labelCategory.Margin = new System.Windows.Forms.Padding(0);
			this.labelCategory.Name = "labelCategory";
			this.labelCategory.Size = new System.Drawing.Size(63, 23);
			this.labelCategory.TabIndex = 0;
			this.labelCategory.Text = "_Category";
			this.labelCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxCategory
			// 
			this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCategory.FormattingEnabled = true;
			this.comboBoxCategory.Location = new System.Drawing.Point(68, 10);
			this.comboBoxCategory.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.comboBoxCategory.Name = "comboBoxCategory";
			this.comboBoxCategory.Size = new System.Drawing.Size(200, 23);
			this.comboBoxCategory.TabIndex = 1;
			this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);
			// 
			// labelNoScenes
			// 
			this.labelNoScenes.AutoSize = true;
			this.labelNoScenes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNoScenes.Location = new System.Drawing.Point(10, 80);
			this.labelNoScenes.Margin = new System.Windows.Forms.Padding(0);
			this.labelNoScenes.Name = "labelNoScenes";
			this.labelNoScenes.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
			this.labelNoScenes.Size = new System.Drawing.Size(414, 55);
			this.labelNoScenes.TabIndex = 2;
			this.labelNoScenes.Text = "_ImportNoScenesFound";
			this.labelNoScenes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// GameCaptureFormImportOverlayScene
			// 
			this.AcceptButton = this.butImport;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(434, 312);
			this.Controls.Add(this.atlpanelMain);
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormImportOverlayScene";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "_Import";
			this.atlpanelMain.ResumeLayout(false);
			this.atlpanelMain.PerformLayout();
			this.atlpanelContent.ResumeLayout(false);
			this.atlpanelContent.PerformLayout();
			this.flowLayoutControls.ResumeLayout(false);
			this.flowLayoutControls.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}

	/// <summary>
	/// Entry shown in the category combo box; ToString gives the displayed text, and All marks the
	/// unfiltered entry, whose Title is a localized label rather than a category.
	/// </summary>
	public class ComboBoxCategoryItem
	{
		public string Title = "";
		public bool All = false;

		public ComboBoxCategoryItem(string title, bool all) 
		{
			Title = title;
			All = all;
		}

		public override string ToString()
		{
			return Title;
		}
	}
}
