namespace GameCapture.GameCaptureUI
{
	partial class GameCaptureControlBar
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.advancedTableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonTitleBarCollapse = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel7 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.imageButton10 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedPanel2 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel7 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel8 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.advancedPanel5 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.scrollablePanel1 = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.advancedPanel6 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.imageButton9 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedButton1 = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.imageButton2 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton5 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton4 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton3 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageTrackBar1 = new Obvoto.BaseClasses.UI.ImageTrackBar();
			this.imageButton1 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton12 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedPanel3 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.imageButton7 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel4 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.displayPanel1 = new GameCapture.Controls.DisplayPanel();
			this.imageButton6 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedPanel4 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.imageButton11 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel6 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.advancedFlowLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.imageButton8 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel3 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedPanel1 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.imageProgressBar1 = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.advancedLabel1 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedLabel2 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedLabel5 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedFlowLayoutPanel2 = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.imageButton13 = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel8 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedTableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.advancedFlowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.advancedPanel1.SuspendLayout();
			this.advancedFlowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedTableLayoutPanel1
			// 
			this.advancedTableLayoutPanel1.ColumnCount = 1;
			this.advancedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanel9, 0, 0);
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanel1, 0, 2);
			this.advancedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedTableLayoutPanel1.Name = "advancedTableLayoutPanel1";
			this.advancedTableLayoutPanel1.RowCount = 3;
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.advancedTableLayoutPanel1.Size = new System.Drawing.Size(1280, 200);
			this.advancedTableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 6;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.Controls.Add(this.buttonTitleBarCollapse, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedLabel7, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.imageButton10, 2, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel2, 3, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel7, 4, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel8, 5, 0);
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.Size = new System.Drawing.Size(1280, 32);
			this.tableLayoutPanel9.TabIndex = 0;
			// 
			// buttonTitleBarCollapse
			// 
			this.buttonTitleBarCollapse.Margin = new System.Windows.Forms.Padding(0);
			this.buttonTitleBarCollapse.Name = "buttonTitleBarCollapse";
			this.buttonTitleBarCollapse.Size = new System.Drawing.Size(32, 32);
			this.buttonTitleBarCollapse.TabIndex = 0;
			this.buttonTitleBarCollapse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonTitleBarCollapse_MouseClick);
			// 
			// advancedLabel7
			// 
			this.advancedLabel7.AutoSize = true;
			this.advancedLabel7.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel7.Name = "advancedLabel7";
			this.advancedLabel7.Size = new System.Drawing.Size(120, 32);
			this.advancedLabel7.TabIndex = 1;
			this.advancedLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageButton10
			// 
			this.imageButton10.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton10.Name = "imageButton10";
			this.imageButton10.Size = new System.Drawing.Size(32, 32);
			this.imageButton10.TabIndex = 2;
			this.imageButton10.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEditOverlaySet_MouseClick);
			// 
			// advancedPanel2
			// 
			this.advancedPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel2.Name = "advancedPanel2";
			this.advancedPanel2.Size = new System.Drawing.Size(1000, 32);
			this.advancedPanel2.TabIndex = 3;
			// 
			// advancedPanel7
			// 
			this.advancedPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel7.Name = "advancedPanel7";
			this.advancedPanel7.Size = new System.Drawing.Size(32, 32);
			this.advancedPanel7.TabIndex = 4;
			// 
			// advancedPanel8
			// 
			this.advancedPanel8.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel8.Name = "advancedPanel8";
			this.advancedPanel8.Size = new System.Drawing.Size(32, 32);
			this.advancedPanel8.TabIndex = 5;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 4;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.Controls.Add(this.advancedPanel5, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.scrollablePanel1, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.advancedPanel6, 2, 0);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 3, 0);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(1280, 96);
			this.tableLayoutPanel5.TabIndex = 1;
			// 
			// advancedPanel5
			// 
			this.advancedPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel5.Name = "advancedPanel5";
			this.advancedPanel5.Size = new System.Drawing.Size(300, 96);
			this.advancedPanel5.TabIndex = 0;
			// 
			// scrollablePanel1
			// 
			this.scrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollablePanel1.Margin = new System.Windows.Forms.Padding(0);
			this.scrollablePanel1.Name = "scrollablePanel1";
			this.scrollablePanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.scrollablePanel1.Size = new System.Drawing.Size(600, 96);
			this.scrollablePanel1.TabIndex = 1;
			this.scrollablePanel1.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.scrollablePanelScenes_ItemSelectionChanged);
			// 
			// advancedPanel6
			// 
			this.advancedPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel6.Name = "advancedPanel6";
			this.advancedPanel6.Size = new System.Drawing.Size(300, 96);
			this.advancedPanel6.TabIndex = 2;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.Controls.Add(this.imageButton9, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.advancedButton1, 0, 1);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(80, 96);
			this.tableLayoutPanel6.TabIndex = 3;
			// 
			// imageButton9
			// 
			this.imageButton9.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton9.Name = "imageButton9";
			this.imageButton9.Size = new System.Drawing.Size(32, 32);
			this.imageButton9.TabIndex = 0;
			this.imageButton9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonAddOverlayToScene_MouseClick);
			// 
			// advancedButton1
			// 
			this.advancedButton1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedButton1.Name = "advancedButton1";
			this.advancedButton1.Size = new System.Drawing.Size(80, 24);
			this.advancedButton1.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.advancedPanel3, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.advancedPanel4, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel8, 5, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1280, 72);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.imageTrackBar1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.imageButton1, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.imageButton12, 3, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(400, 72);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.Controls.Add(this.imageButton2, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.imageButton5, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.imageButton4, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.imageButton3, 3, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(128, 72);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// imageButton2
			// 
			this.imageButton2.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton2.Name = "imageButton2";
			this.imageButton2.Size = new System.Drawing.Size(32, 32);
			this.imageButton2.TabIndex = 0;
			this.imageButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastRewind_Click);
			// 
			// imageButton5
			// 
			this.imageButton5.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton5.Name = "imageButton5";
			this.imageButton5.Size = new System.Drawing.Size(32, 32);
			this.imageButton5.TabIndex = 1;
			this.imageButton5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonPlayPause_Click);
			// 
			// imageButton4
			// 
			this.imageButton4.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton4.Name = "imageButton4";
			this.imageButton4.Size = new System.Drawing.Size(32, 32);
			this.imageButton4.TabIndex = 2;
			this.imageButton4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastForward_Click);
			// 
			// imageButton3
			// 
			this.imageButton3.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton3.Name = "imageButton3";
			this.imageButton3.Size = new System.Drawing.Size(32, 32);
			this.imageButton3.TabIndex = 3;
			this.imageButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLive_Click);
			// 
			// imageTrackBar1
			// 
			this.imageTrackBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageTrackBar1.Margin = new System.Windows.Forms.Padding(0);
			this.imageTrackBar1.Name = "imageTrackBar1";
			this.imageTrackBar1.Size = new System.Drawing.Size(240, 72);
			this.imageTrackBar1.TabIndex = 1;
			this.imageTrackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseDown);
			this.imageTrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseUp);
			this.imageTrackBar1.ValueChanged += new System.EventHandler(this.imageTrackBarTimeshift_ValueChanged);
			// 
			// imageButton1
			// 
			this.imageButton1.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.Size = new System.Drawing.Size(32, 32);
			this.imageButton1.TabIndex = 2;
			this.imageButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMute_Click);
			// 
			// imageButton12
			// 
			this.imageButton12.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton12.Name = "imageButton12";
			this.imageButton12.Size = new System.Drawing.Size(32, 32);
			this.imageButton12.TabIndex = 3;
			this.imageButton12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonTogglePreview_Click);
			// 
			// advancedPanel3
			// 
			this.advancedPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel3.Name = "advancedPanel3";
			this.advancedPanel3.Size = new System.Drawing.Size(100, 72);
			this.advancedPanel3.TabIndex = 1;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 3;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel4.Controls.Add(this.imageButton7, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.advancedLabel4, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.displayPanel1, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.imageButton6, 2, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 72);
			this.tableLayoutPanel4.TabIndex = 2;
			// 
			// imageButton7
			// 
			this.imageButton7.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton7.Name = "imageButton7";
			this.imageButton7.Size = new System.Drawing.Size(48, 48);
			this.imageButton7.TabIndex = 0;
			this.imageButton7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCapture_Click);
			// 
			// advancedLabel4
			// 
			this.advancedLabel4.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel4.Name = "advancedLabel4";
			this.advancedLabel4.Size = new System.Drawing.Size(48, 22);
			this.advancedLabel4.TabIndex = 1;
			this.advancedLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// displayPanel1
			// 
			this.tableLayoutPanel4.SetRowSpan(this.displayPanel1, 2);
			this.displayPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.displayPanel1.Name = "displayPanel1";
			this.displayPanel1.Size = new System.Drawing.Size(204, 72);
			this.displayPanel1.TabIndex = 2;
			// 
			// imageButton6
			// 
			this.imageButton6.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton6.Name = "imageButton6";
			this.imageButton6.Size = new System.Drawing.Size(48, 48);
			this.imageButton6.TabIndex = 3;
			this.imageButton6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSnapshot_MouseClick);
			// 
			// advancedPanel4
			// 
			this.advancedPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel4.Name = "advancedPanel4";
			this.advancedPanel4.Size = new System.Drawing.Size(100, 72);
			this.advancedPanel4.TabIndex = 3;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 1;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.Controls.Add(this.imageButton11, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.advancedLabel6, 0, 1);
			this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 2;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(80, 72);
			this.tableLayoutPanel7.TabIndex = 4;
			// 
			// imageButton11
			// 
			this.imageButton11.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton11.Name = "imageButton11";
			this.imageButton11.Size = new System.Drawing.Size(48, 48);
			this.imageButton11.TabIndex = 0;
			this.imageButton11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingOnOff_MouseClick);
			// 
			// advancedLabel6
			// 
			this.advancedLabel6.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel6.Name = "advancedLabel6";
			this.advancedLabel6.Size = new System.Drawing.Size(80, 22);
			this.advancedLabel6.TabIndex = 1;
			this.advancedLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 1;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel8.Controls.Add(this.advancedFlowLayoutPanel1, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.advancedFlowLayoutPanel2, 0, 1);
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 2;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 72);
			this.tableLayoutPanel8.TabIndex = 5;
			// 
			// advancedFlowLayoutPanel1
			// 
			this.advancedFlowLayoutPanel1.Controls.Add(this.tableLayoutPanel10);
			this.advancedFlowLayoutPanel1.Controls.Add(this.imageButton8);
			this.advancedFlowLayoutPanel1.Controls.Add(this.advancedLabel3);
			this.advancedFlowLayoutPanel1.Controls.Add(this.advancedPanel1);
			this.advancedFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedFlowLayoutPanel1.Name = "advancedFlowLayoutPanel1";
			this.advancedFlowLayoutPanel1.Size = new System.Drawing.Size(300, 50);
			this.advancedFlowLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.ColumnCount = 1;
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel10.Controls.Add(this.pictureBox1, 0, 0);
			this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.None;
			this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 1;
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel10.Size = new System.Drawing.Size(48, 48);
			this.tableLayoutPanel10.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxStreamingLogo_MouseClick);
			// 
			// imageButton8
			// 
			this.imageButton8.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton8.Name = "imageButton8";
			this.imageButton8.Size = new System.Drawing.Size(48, 48);
			this.imageButton8.TabIndex = 1;
			this.imageButton8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingToggle_Click);
			// 
			// advancedLabel3
			// 
			this.advancedLabel3.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel3.Name = "advancedLabel3";
			this.advancedLabel3.Size = new System.Drawing.Size(80, 48);
			this.advancedLabel3.TabIndex = 2;
			this.advancedLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// advancedPanel1
			// 
			this.advancedPanel1.Controls.Add(this.imageProgressBar1);
			this.advancedPanel1.Controls.Add(this.advancedLabel1);
			this.advancedPanel1.Controls.Add(this.advancedLabel2);
			this.advancedPanel1.Controls.Add(this.advancedLabel5);
			this.advancedPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel1.Name = "advancedPanel1";
			this.advancedPanel1.Size = new System.Drawing.Size(120, 48);
			this.advancedPanel1.TabIndex = 3;
			// 
			// imageProgressBar1
			// 
			this.imageProgressBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.imageProgressBar1.Margin = new System.Windows.Forms.Padding(0);
			this.imageProgressBar1.Name = "imageProgressBar1";
			this.imageProgressBar1.Size = new System.Drawing.Size(120, 8);
			this.imageProgressBar1.TabIndex = 0;
			// 
			// advancedLabel1
			// 
			this.advancedLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.advancedLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel1.Name = "advancedLabel1";
			this.advancedLabel1.Size = new System.Drawing.Size(120, 20);
			this.advancedLabel1.TabIndex = 1;
			// 
			// advancedLabel2
			// 
			this.advancedLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.advancedLabel2.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel2.Name = "advancedLabel2";
			this.advancedLabel2.Size = new System.Drawing.Size(120, 20);
			this.advancedLabel2.TabIndex = 2;
			// 
			// advancedLabel5
			// 
			this.advancedLabel5.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel5.Name = "advancedLabel5";
			this.advancedLabel5.Size = new System.Drawing.Size(120, 0);
			this.advancedLabel5.TabIndex = 3;
			this.advancedLabel5.Visible = false;
			// 
			// advancedFlowLayoutPanel2
			// 
			this.advancedFlowLayoutPanel2.Controls.Add(this.imageButton13);
			this.advancedFlowLayoutPanel2.Controls.Add(this.advancedLabel8);
			this.advancedFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.advancedFlowLayoutPanel2.Name = "advancedFlowLayoutPanel2";
			this.advancedFlowLayoutPanel2.Size = new System.Drawing.Size(300, 22);
			this.advancedFlowLayoutPanel2.TabIndex = 1;
			// 
			// imageButton13
			// 
			this.imageButton13.Margin = new System.Windows.Forms.Padding(0);
			this.imageButton13.Name = "imageButton13";
			this.imageButton13.Size = new System.Drawing.Size(16, 16);
			this.imageButton13.TabIndex = 0;
			// 
			// advancedLabel8
			// 
			this.advancedLabel8.AutoSize = true;
			this.advancedLabel8.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel8.Name = "advancedLabel8";
			this.advancedLabel8.Size = new System.Drawing.Size(260, 22);
			this.advancedLabel8.TabIndex = 1;
			this.advancedLabel8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelStreamingProblem_MouseClick);
			// 
			// GameCaptureControlBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advancedTableLayoutPanel1);
			this.Name = "GameCaptureControlBar";
			this.Size = new System.Drawing.Size(1280, 176);
			this.Load += new System.EventHandler(this.GameCaptureControlBar_Load);
			this.advancedFlowLayoutPanel2.ResumeLayout(false);
			this.advancedPanel1.ResumeLayout(false);
			this.tableLayoutPanel10.ResumeLayout(false);
			this.advancedFlowLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.advancedTableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
