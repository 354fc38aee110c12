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
			this.aak = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.zq = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedPanel2 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel7 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel8 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.zl = new System.Windows.Forms.TableLayoutPanel();
			this.aag = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.zn = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.aah = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.zp = new Obvoto.BaseClasses.UI.ImageButton();
			this.aaq = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.yu = new System.Windows.Forms.TableLayoutPanel();
			this.yv = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.yz = new Obvoto.BaseClasses.UI.ImageButton();
			this.zc = new Obvoto.BaseClasses.UI.ImageButton();
			this.zb = new Obvoto.BaseClasses.UI.ImageButton();
			this.za = new Obvoto.BaseClasses.UI.ImageButton();
			this.yx = new Obvoto.BaseClasses.UI.ImageTrackBar();
			this.yw = new Obvoto.BaseClasses.UI.ImageButton();
			this.aal = new Obvoto.BaseClasses.UI.ImageButton();
			this.zx = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.zk = new System.Windows.Forms.TableLayoutPanel();
			this.ze = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel4 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.zw = new GameCapture.Controls.DisplayPanel();
			this.zd = new Obvoto.BaseClasses.UI.ImageButton();
			this.zy = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.zr = new System.Windows.Forms.TableLayoutPanel();
			this.zv = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel6 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.zs = new System.Windows.Forms.TableLayoutPanel();
			this.advancedFlowLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.tableLayoutPanelLogoBox = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxStreamingLogo = new System.Windows.Forms.PictureBox();
			this.zf = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel3 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.zi = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.zg = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.zj = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.aaa = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedLabel5 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.aan = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.aao = new Obvoto.BaseClasses.UI.ImageButton();
			this.aam = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedTableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.zl.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.yu.SuspendLayout();
			this.yv.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.zk.SuspendLayout();
			this.zr.SuspendLayout();
			this.zs.SuspendLayout();
			this.advancedFlowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanelLogoBox.SuspendLayout();
			this.zi.SuspendLayout();
			this.aan.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedTableLayoutPanel1
			// 
			this.advancedTableLayoutPanel1.ColumnCount = 1;
			this.advancedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanel9, 0, 0);
			this.advancedTableLayoutPanel1.Controls.Add(this.zl, 0, 1);
			this.advancedTableLayoutPanel1.Controls.Add(this.yu, 0, 2);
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
			this.tableLayoutPanel9.Controls.Add(this.aak, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.zq, 2, 0);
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
			this.aak.AutoSize = true;
			this.aak.Margin = new System.Windows.Forms.Padding(0);
			this.aak.Name = "aak";
			this.aak.Size = new System.Drawing.Size(120, 32);
			this.aak.TabIndex = 1;
			this.aak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageButton10
			// 
			this.zq.Margin = new System.Windows.Forms.Padding(0);
			this.zq.Name = "zq";
			this.zq.Size = new System.Drawing.Size(32, 32);
			this.zq.TabIndex = 2;
			this.zq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEditOverlaySet_MouseClick);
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
			this.zl.ColumnCount = 4;
			this.zl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.zl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
			this.zl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.zl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.zl.Controls.Add(this.aag, 0, 0);
			this.zl.Controls.Add(this.zn, 1, 0);
			this.zl.Controls.Add(this.aah, 2, 0);
			this.zl.Controls.Add(this.tableLayoutPanel6, 3, 0);
			this.zl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zl.Margin = new System.Windows.Forms.Padding(0);
			this.zl.Name = "zl";
			this.zl.RowCount = 1;
			this.zl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.zl.Size = new System.Drawing.Size(1280, 96);
			this.zl.TabIndex = 1;
			// 
			// advancedPanel5
			// 
			this.aag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aag.Margin = new System.Windows.Forms.Padding(0);
			this.aag.Name = "aag";
			this.aag.Size = new System.Drawing.Size(300, 96);
			this.aag.TabIndex = 0;
			// 
			// scrollablePanel1
			// 
			this.zn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zn.Margin = new System.Windows.Forms.Padding(0);
			this.zn.Name = "zn";
			this.zn.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.zn.Size = new System.Drawing.Size(600, 96);
			this.zn.TabIndex = 1;
			this.zn.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.scrollablePanelScenes_ItemSelectionChanged);
			// 
			// advancedPanel6
			// 
			this.aah.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aah.Margin = new System.Windows.Forms.Padding(0);
			this.aah.Name = "aah";
			this.aah.Size = new System.Drawing.Size(300, 96);
			this.aah.TabIndex = 2;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.Controls.Add(this.zp, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.aaq, 0, 1);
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
			this.zp.Margin = new System.Windows.Forms.Padding(0);
			this.zp.Name = "zp";
			this.zp.Size = new System.Drawing.Size(32, 32);
			this.zp.TabIndex = 0;
			this.zp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonAddOverlayToScene_MouseClick);
			// 
			// advancedButton1
			// 
			this.aaq.Margin = new System.Windows.Forms.Padding(0);
			this.aaq.Name = "aaq";
			this.aaq.Size = new System.Drawing.Size(80, 24);
			this.aaq.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			this.yu.ColumnCount = 6;
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yu.Controls.Add(this.yv, 0, 0);
			this.yu.Controls.Add(this.zx, 1, 0);
			this.yu.Controls.Add(this.zk, 2, 0);
			this.yu.Controls.Add(this.zy, 3, 0);
			this.yu.Controls.Add(this.zr, 4, 0);
			this.yu.Controls.Add(this.zs, 5, 0);
			this.yu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yu.Margin = new System.Windows.Forms.Padding(0);
			this.yu.Name = "yu";
			this.yu.RowCount = 1;
			this.yu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.yu.Size = new System.Drawing.Size(1280, 72);
			this.yu.TabIndex = 2;
			// 
			// tableLayoutPanel2
			// 
			this.yv.ColumnCount = 4;
			this.yv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
			this.yv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.yv.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.yv.Controls.Add(this.yx, 1, 0);
			this.yv.Controls.Add(this.yw, 2, 0);
			this.yv.Controls.Add(this.aal, 3, 0);
			this.yv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yv.Margin = new System.Windows.Forms.Padding(0);
			this.yv.Name = "yv";
			this.yv.RowCount = 1;
			this.yv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.yv.Size = new System.Drawing.Size(400, 72);
			this.yv.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.Controls.Add(this.yz, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.zc, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.zb, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.za, 3, 0);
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
			this.yz.Margin = new System.Windows.Forms.Padding(0);
			this.yz.Name = "yz";
			this.yz.Size = new System.Drawing.Size(32, 32);
			this.yz.TabIndex = 0;
			this.yz.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastRewind_Click);
			// 
			// imageButton5
			// 
			this.zc.Margin = new System.Windows.Forms.Padding(0);
			this.zc.Name = "zc";
			this.zc.Size = new System.Drawing.Size(32, 32);
			this.zc.TabIndex = 1;
			this.zc.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonPlayPause_Click);
			// 
			// imageButton4
			// 
			this.zb.Margin = new System.Windows.Forms.Padding(0);
			this.zb.Name = "zb";
			this.zb.Size = new System.Drawing.Size(32, 32);
			this.zb.TabIndex = 2;
			this.zb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastForward_Click);
			// 
			// imageButton3
			// 
			this.za.Margin = new System.Windows.Forms.Padding(0);
			this.za.Name = "za";
			this.za.Size = new System.Drawing.Size(32, 32);
			this.za.TabIndex = 3;
			this.za.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLive_Click);
			// 
			// imageTrackBar1
			// 
			this.yx.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yx.Margin = new System.Windows.Forms.Padding(0);
			this.yx.Name = "yx";
			this.yx.Size = new System.Drawing.Size(240, 72);
			this.yx.TabIndex = 1;
			this.yx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseDown);
			this.yx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseUp);
			this.yx.ValueChanged += new System.EventHandler(this.imageTrackBarTimeshift_ValueChanged);
			// 
			// imageButton1
			// 
			this.yw.Margin = new System.Windows.Forms.Padding(0);
			this.yw.Name = "yw";
			this.yw.Size = new System.Drawing.Size(32, 32);
			this.yw.TabIndex = 2;
			this.yw.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMute_Click);
			// 
			// imageButton12
			// 
			this.aal.Margin = new System.Windows.Forms.Padding(0);
			this.aal.Name = "aal";
			this.aal.Size = new System.Drawing.Size(32, 32);
			this.aal.TabIndex = 3;
			this.aal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonTogglePreview_Click);
			// 
			// advancedPanel3
			// 
			this.zx.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zx.Margin = new System.Windows.Forms.Padding(0);
			this.zx.Name = "zx";
			this.zx.Size = new System.Drawing.Size(100, 72);
			this.zx.TabIndex = 1;
			// 
			// tableLayoutPanel4
			// 
			this.zk.ColumnCount = 3;
			this.zk.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.zk.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.zk.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.zk.Controls.Add(this.ze, 0, 0);
			this.zk.Controls.Add(this.advancedLabel4, 0, 1);
			this.zk.Controls.Add(this.zw, 1, 0);
			this.zk.Controls.Add(this.zd, 2, 0);
			this.zk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zk.Margin = new System.Windows.Forms.Padding(0);
			this.zk.Name = "zk";
			this.zk.RowCount = 2;
			this.zk.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.zk.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.zk.Size = new System.Drawing.Size(300, 72);
			this.zk.TabIndex = 2;
			// 
			// imageButton7
			// 
			this.ze.Margin = new System.Windows.Forms.Padding(0);
			this.ze.Name = "ze";
			this.ze.Size = new System.Drawing.Size(48, 48);
			this.ze.TabIndex = 0;
			this.ze.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCapture_Click);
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
			this.zk.SetRowSpan(this.zw, 2);
			this.zw.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zw.Margin = new System.Windows.Forms.Padding(0);
			this.zw.Name = "zw";
			this.zw.Size = new System.Drawing.Size(204, 72);
			this.zw.TabIndex = 2;
			// 
			// imageButton6
			// 
			this.zd.Margin = new System.Windows.Forms.Padding(0);
			this.zd.Name = "zd";
			this.zd.Size = new System.Drawing.Size(48, 48);
			this.zd.TabIndex = 3;
			this.zd.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSnapshot_MouseClick);
			// 
			// advancedPanel4
			// 
			this.zy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zy.Margin = new System.Windows.Forms.Padding(0);
			this.zy.Name = "zy";
			this.zy.Size = new System.Drawing.Size(100, 72);
			this.zy.TabIndex = 3;
			// 
			// tableLayoutPanel7
			// 
			this.zr.ColumnCount = 1;
			this.zr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.zr.Controls.Add(this.zv, 0, 0);
			this.zr.Controls.Add(this.advancedLabel6, 0, 1);
			this.zr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zr.Margin = new System.Windows.Forms.Padding(0);
			this.zr.Name = "zr";
			this.zr.RowCount = 2;
			this.zr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.zr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.zr.Size = new System.Drawing.Size(80, 72);
			this.zr.TabIndex = 4;
			// 
			// imageButton11
			// 
			this.zv.Margin = new System.Windows.Forms.Padding(0);
			this.zv.Name = "zv";
			this.zv.Size = new System.Drawing.Size(48, 48);
			this.zv.TabIndex = 0;
			this.zv.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingOnOff_MouseClick);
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
			this.zs.ColumnCount = 1;
			this.zs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.zs.Controls.Add(this.advancedFlowLayoutPanel1, 0, 0);
			this.zs.Controls.Add(this.aan, 0, 1);
			this.zs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zs.Margin = new System.Windows.Forms.Padding(0);
			this.zs.Name = "zs";
			this.zs.RowCount = 2;
			this.zs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.zs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.zs.Size = new System.Drawing.Size(300, 72);
			this.zs.TabIndex = 5;
			// 
			// advancedFlowLayoutPanel1
			// 
			this.advancedFlowLayoutPanel1.Controls.Add(this.tableLayoutPanelLogoBox);
			this.advancedFlowLayoutPanel1.Controls.Add(this.zf);
			this.advancedFlowLayoutPanel1.Controls.Add(this.advancedLabel3);
			this.advancedFlowLayoutPanel1.Controls.Add(this.zi);
			this.advancedFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedFlowLayoutPanel1.Name = "advancedFlowLayoutPanel1";
			this.advancedFlowLayoutPanel1.Size = new System.Drawing.Size(300, 50);
			this.advancedFlowLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanelLogoBox.ColumnCount = 1;
			this.tableLayoutPanelLogoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelLogoBox.Controls.Add(this.pictureBoxStreamingLogo, 0, 0);
			this.tableLayoutPanelLogoBox.Dock = System.Windows.Forms.DockStyle.None;
			this.tableLayoutPanelLogoBox.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelLogoBox.Name = "tableLayoutPanelLogoBox";
			this.tableLayoutPanelLogoBox.RowCount = 1;
			this.tableLayoutPanelLogoBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLogoBox.Size = new System.Drawing.Size(48, 48);
			this.tableLayoutPanelLogoBox.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBoxStreamingLogo.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxStreamingLogo.Name = "pictureBoxStreamingLogo";
			this.pictureBoxStreamingLogo.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxStreamingLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxStreamingLogo.TabIndex = 0;
			this.pictureBoxStreamingLogo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxStreamingLogo_MouseClick);
			// 
			// imageButton8
			// 
			this.zf.Margin = new System.Windows.Forms.Padding(0);
			this.zf.Name = "zf";
			this.zf.Size = new System.Drawing.Size(48, 48);
			this.zf.TabIndex = 1;
			this.zf.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingToggle_Click);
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
			this.zi.Controls.Add(this.zg);
			this.zi.Controls.Add(this.zj);
			this.zi.Controls.Add(this.aaa);
			this.zi.Controls.Add(this.advancedLabel5);
			this.zi.Margin = new System.Windows.Forms.Padding(0);
			this.zi.Name = "zi";
			this.zi.Size = new System.Drawing.Size(120, 48);
			this.zi.TabIndex = 3;
			// 
			// imageProgressBar1
			// 
			this.zg.Dock = System.Windows.Forms.DockStyle.Top;
			this.zg.Margin = new System.Windows.Forms.Padding(0);
			this.zg.Name = "zg";
			this.zg.Size = new System.Drawing.Size(120, 8);
			this.zg.TabIndex = 0;
			// 
			// advancedLabel1
			// 
			this.zj.Dock = System.Windows.Forms.DockStyle.Top;
			this.zj.Margin = new System.Windows.Forms.Padding(0);
			this.zj.Name = "zj";
			this.zj.Size = new System.Drawing.Size(120, 20);
			this.zj.TabIndex = 1;
			// 
			// advancedLabel2
			// 
			this.aaa.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.aaa.Margin = new System.Windows.Forms.Padding(0);
			this.aaa.Name = "aaa";
			this.aaa.Size = new System.Drawing.Size(120, 20);
			this.aaa.TabIndex = 2;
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
			this.aan.Controls.Add(this.aao);
			this.aan.Controls.Add(this.aam);
			this.aan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.aan.Margin = new System.Windows.Forms.Padding(0);
			this.aan.Name = "aan";
			this.aan.Size = new System.Drawing.Size(300, 22);
			this.aan.TabIndex = 1;
			// 
			// imageButton13
			// 
			this.aao.Margin = new System.Windows.Forms.Padding(0);
			this.aao.Name = "aao";
			this.aao.Size = new System.Drawing.Size(16, 16);
			this.aao.TabIndex = 0;
			// 
			// advancedLabel8
			// 
			this.aam.AutoSize = true;
			this.aam.Margin = new System.Windows.Forms.Padding(0);
			this.aam.Name = "aam";
			this.aam.Size = new System.Drawing.Size(260, 22);
			this.aam.TabIndex = 1;
			this.aam.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelStreamingProblem_MouseClick);
			// 
			// GameCaptureControlBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advancedTableLayoutPanel1);
			this.Name = "GameCaptureControlBar";
			this.Size = new System.Drawing.Size(1280, 176);
			this.Load += new System.EventHandler(this.GameCaptureControlBar_Load);
			this.aan.ResumeLayout(false);
			this.zi.ResumeLayout(false);
			this.tableLayoutPanelLogoBox.ResumeLayout(false);
			this.advancedFlowLayoutPanel1.ResumeLayout(false);
			this.zs.ResumeLayout(false);
			this.zr.ResumeLayout(false);
			this.zk.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.yv.ResumeLayout(false);
			this.yu.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.zl.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.advancedTableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
