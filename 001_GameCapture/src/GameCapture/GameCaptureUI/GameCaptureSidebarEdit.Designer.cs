namespace GameCapture.GameCaptureUI
{
	partial class GameCaptureSidebarEdit
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.advancedSplitContainer = new Obvoto.BaseClasses.UI.AdvancedSplitContainer();
			this.advancedSplitContainerGroups = new Obvoto.BaseClasses.UI.AdvancedSplitContainer();
			this.panelGroups = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.treeViewGroups = new Obvoto.BaseClasses.UI.AdvancedTreeView();
			this.comboBoxGroupBy = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.panelProperties = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.scrollableClips = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.clipSearchTextBox = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.clipSearchButton = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonSearch = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDeleteClip = new Obvoto.BaseClasses.UI.ImageButton();
			this.panelPlayerControllSpace = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.scrollableSharings = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.labelShare = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelUploadTitle = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelUploadCount = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.imageProgressBarExports = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.labelUploadPercent = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelProgressBarExports = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.imageButtonCancelExports = new Obvoto.BaseClasses.UI.ImageButton();
			((System.ComponentModel.ISupportInitialize)(this.advancedSplitContainer)).BeginInit();
			this.advancedSplitContainer.Panel1.SuspendLayout();
			this.advancedSplitContainer.Panel2.SuspendLayout();
			this.advancedSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advancedSplitContainerGroups)).BeginInit();
			this.advancedSplitContainerGroups.Panel1.SuspendLayout();
			this.advancedSplitContainerGroups.Panel2.SuspendLayout();
			this.advancedSplitContainerGroups.SuspendLayout();
			this.panelGroups.SuspendLayout();
			this.panelProperties.SuspendLayout();
			this.clipSearchTextBox.SuspendLayout();
			this.panelPlayerControllSpace.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedSplitContainer
			// 
			this.advancedSplitContainer.Panel1.Controls.Add(this.advancedSplitContainerGroups);
			this.advancedSplitContainer.Panel2.Controls.Add(this.panelPlayerControllSpace);
			this.advancedSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.advancedSplitContainer.Name = "advancedSplitContainer";
			this.advancedSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.advancedSplitContainer.Size = new System.Drawing.Size(300, 700);
			this.advancedSplitContainer.SplitterDistance = 420;
			this.advancedSplitContainer.SplitterWidth = 4;
			this.advancedSplitContainer.TabIndex = 0;
			// 
			// advancedSplitContainerGroups
			// 
			this.advancedSplitContainerGroups.Panel1.Controls.Add(this.panelGroups);
			this.advancedSplitContainerGroups.Panel2.Controls.Add(this.panelProperties);
			this.advancedSplitContainerGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedSplitContainerGroups.Location = new System.Drawing.Point(0, 0);
			this.advancedSplitContainerGroups.Name = "advancedSplitContainerGroups";
			this.advancedSplitContainerGroups.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.advancedSplitContainerGroups.Size = new System.Drawing.Size(300, 420);
			this.advancedSplitContainerGroups.SplitterDistance = 160;
			this.advancedSplitContainerGroups.SplitterWidth = 4;
			this.advancedSplitContainerGroups.TabIndex = 0;
			// 
			// panelGroups
			// 
			this.panelGroups.Controls.Add(this.treeViewGroups);
			this.panelGroups.Controls.Add(this.comboBoxGroupBy);
			this.panelGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGroups.Location = new System.Drawing.Point(0, 0);
			this.panelGroups.Name = "panelGroups";
			this.panelGroups.Size = new System.Drawing.Size(300, 160);
			this.panelGroups.TabIndex = 0;
			// 
			// treeViewGroups
			// 
			this.treeViewGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewGroups.ItemHeight = 20;
			this.treeViewGroups.Location = new System.Drawing.Point(0, 30);
			this.treeViewGroups.Name = "treeViewGroups";
			this.treeViewGroups.Size = new System.Drawing.Size(300, 130);
			this.treeViewGroups.TabIndex = 1;
			this.treeViewGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGroups_AfterSelect);
			// 
			// comboBoxGroupBy
			// 
			this.comboBoxGroupBy.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxGroupBy.Location = new System.Drawing.Point(0, 0);
			this.comboBoxGroupBy.Name = "comboBoxGroupBy";
			this.comboBoxGroupBy.Size = new System.Drawing.Size(300, 30);
			this.comboBoxGroupBy.TabIndex = 0;
			this.comboBoxGroupBy.SelectedIndexChanged += new System.EventHandler(this.comboBoxMenuPropertyId_SelectedIndexChanged);
			// 
			// panelProperties
			// 
			this.panelProperties.Controls.Add(this.scrollableClips);
			this.panelProperties.Controls.Add(this.clipSearchTextBox);
			this.panelProperties.Controls.Add(this.buttonDeleteClip);
			this.panelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProperties.Location = new System.Drawing.Point(0, 0);
			this.panelProperties.Name = "panelProperties";
			this.panelProperties.Size = new System.Drawing.Size(300, 256);
			this.panelProperties.TabIndex = 0;
			// 
			// scrollableClips
			// 
			this.scrollableClips.AllowMultiSelect = true;
			this.scrollableClips.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollableClips.Location = new System.Drawing.Point(0, 30);
			this.scrollableClips.Name = "scrollableClips";
			this.scrollableClips.Size = new System.Drawing.Size(300, 196);
			this.scrollableClips.TabIndex = 2;
			this.scrollableClips.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.listBoxClips_ItemSelectionChanged);
			this.scrollableClips.ItemDoubleClicked += new Obvoto.BaseClasses.UI.ControlClicked(this.listBoxClips_ItemDoubleClicked);
			this.scrollableClips.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listBoxClips_PreviewKeyDown);
			// 
			// clipSearchTextBox
			// 
			this.clipSearchTextBox.Controls.Add(this.clipSearchButton);
			this.clipSearchTextBox.Controls.Add(this.buttonSearch);
			this.clipSearchTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.clipSearchTextBox.Location = new System.Drawing.Point(0, 0);
			this.clipSearchTextBox.Name = "clipSearchTextBox";
			this.clipSearchTextBox.Size = new System.Drawing.Size(300, 30);
			this.clipSearchTextBox.TabIndex = 1;
			// 
			// clipSearchButton
			// 
			this.clipSearchButton.Location = new System.Drawing.Point(274, 5);
			this.clipSearchButton.Name = "clipSearchButton";
			this.clipSearchButton.Size = new System.Drawing.Size(20, 20);
			this.clipSearchButton.TabIndex = 1;
			this.clipSearchButton.Visible = false;
			this.clipSearchButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonClearSearch_Click);
			// 
			// buttonSearch
			// 
			this.buttonSearch.Location = new System.Drawing.Point(6, 5);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(20, 20);
			this.buttonSearch.TabIndex = 0;
			// 
			// buttonDeleteClip
			// 
			this.buttonDeleteClip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonDeleteClip.Location = new System.Drawing.Point(0, 226);
			this.buttonDeleteClip.Name = "buttonDeleteClip";
			this.buttonDeleteClip.Size = new System.Drawing.Size(300, 30);
			this.buttonDeleteClip.TabIndex = 3;
			this.buttonDeleteClip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteClip_Click);
			// 
			// panelPlayerControllSpace
			// 
			this.panelPlayerControllSpace.Controls.Add(this.scrollableSharings);
			this.panelPlayerControllSpace.Controls.Add(this.labelShare);
			this.panelPlayerControllSpace.Controls.Add(this.labelUploadTitle);
			this.panelPlayerControllSpace.Controls.Add(this.labelUploadCount);
			this.panelPlayerControllSpace.Controls.Add(this.imageProgressBarExports);
			this.panelPlayerControllSpace.Controls.Add(this.labelUploadPercent);
			this.panelPlayerControllSpace.Controls.Add(this.labelProgressBarExports);
			this.panelPlayerControllSpace.Controls.Add(this.imageButtonCancelExports);
			this.panelPlayerControllSpace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPlayerControllSpace.Location = new System.Drawing.Point(0, 0);
			this.panelPlayerControllSpace.Name = "panelPlayerControllSpace";
			this.panelPlayerControllSpace.Size = new System.Drawing.Size(300, 276);
			this.panelPlayerControllSpace.TabIndex = 0;
			// 
			// scrollableSharings
			// 
			this.scrollableSharings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollableSharings.Location = new System.Drawing.Point(0, 30);
			this.scrollableSharings.Name = "scrollableSharings";
			this.scrollableSharings.Size = new System.Drawing.Size(300, 186);
			this.scrollableSharings.TabIndex = 1;
			// 
			// labelShare
			// 
			this.labelShare.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelShare.Location = new System.Drawing.Point(0, 0);
			this.labelShare.Name = "labelShare";
			this.labelShare.Size = new System.Drawing.Size(300, 30);
			this.labelShare.TabIndex = 0;
			// 
			// labelUploadTitle
			// 
			this.labelUploadTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelUploadTitle.Location = new System.Drawing.Point(0, 216);
			this.labelUploadTitle.Name = "labelUploadTitle";
			this.labelUploadTitle.Size = new System.Drawing.Size(300, 15);
			this.labelUploadTitle.TabIndex = 2;
			// 
			// labelUploadCount
			// 
			this.labelUploadCount.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelUploadCount.Location = new System.Drawing.Point(0, 231);
			this.labelUploadCount.Name = "labelUploadCount";
			this.labelUploadCount.Size = new System.Drawing.Size(300, 15);
			this.labelUploadCount.TabIndex = 3;
			// 
			// progressBarUploadAll
			// 
			this.imageProgressBarExports.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.imageProgressBarExports.Location = new System.Drawing.Point(0, 246);
			this.imageProgressBarExports.Name = "imageProgressBarExports";
			this.imageProgressBarExports.Size = new System.Drawing.Size(300, 10);
			this.imageProgressBarExports.TabIndex = 4;
			// 
			// labelUploadPercent
			// 
			this.labelUploadPercent.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelUploadPercent.Location = new System.Drawing.Point(0, 256);
			this.labelUploadPercent.Name = "labelUploadPercent";
			this.labelUploadPercent.Size = new System.Drawing.Size(300, 10);
			this.labelUploadPercent.TabIndex = 5;
			// 
			// labelUploadCurrentSpeed
			// 
			this.labelProgressBarExports.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelProgressBarExports.Location = new System.Drawing.Point(0, 266);
			this.labelProgressBarExports.Name = "labelProgressBarExports";
			this.labelProgressBarExports.Size = new System.Drawing.Size(270, 10);
			this.labelProgressBarExports.TabIndex = 6;
			// 
			// buttonSend
			// 
			this.imageButtonCancelExports.Location = new System.Drawing.Point(274, 250);
			this.imageButtonCancelExports.Name = "imageButtonCancelExports";
			this.imageButtonCancelExports.Size = new System.Drawing.Size(20, 20);
			this.imageButtonCancelExports.TabIndex = 7;
			this.imageButtonCancelExports.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageButtonUploads_Click);
			// 
			// GameCaptureSidebarEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advancedSplitContainer);
			this.Name = "GameCaptureSidebarEdit";
			this.Size = new System.Drawing.Size(300, 700);
			this.Load += new System.EventHandler(this.GameCaptureSidebarEdit_Load);
			this.panelPlayerControllSpace.ResumeLayout(false);
			this.clipSearchTextBox.ResumeLayout(false);
			this.panelProperties.ResumeLayout(false);
			this.panelGroups.ResumeLayout(false);
			this.advancedSplitContainerGroups.Panel1.ResumeLayout(false);
			this.advancedSplitContainerGroups.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advancedSplitContainerGroups)).EndInit();
			this.advancedSplitContainerGroups.ResumeLayout(false);
			this.advancedSplitContainer.Panel1.ResumeLayout(false);
			this.advancedSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advancedSplitContainer)).EndInit();
			this.advancedSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Obvoto.BaseClasses.UI.ImageButton buttonDeleteClip;
	}
}
