namespace GameCapture.GameCaptureUI
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.BaseClasses.UI;

	/// <summary>
	/// The About box of the main window's About menu: product name, version and copyright.
	/// </summary>
	public class GameCaptureFormAbout : Form
	{
		private System.ComponentModel.IContainer components = null;
		private AdvancedTableLayoutPanel tableLayoutPanel1;
		private AdvancedLabel labelProduct;
		private AdvancedLabel labelDate;
		private AdvancedLabel labelVersion;

		public GameCaptureFormAbout()
		{
			// The right-to-left settings are applied ahead of InitializeComponent, so they are
			// already in place when the controls are created and added.
			if (Loc.IsRightToLeftText)
			{
				this.RightToLeft = RightToLeft.Yes;
				this.RightToLeftLayout = true;
			}

			this.InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Localization runs first, so the title and label texts set below override whatever
			// LocalizeControls gives these controls.
			Loc.LocalizeControls(this);

			this.Icon = Game.AppIcon;
			this.Text = Loc.GetString("GC_ContextMenu_About");
			this.labelProduct.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

			// Without a parsable file version the label stays empty.
			try
			{
				Version version = new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
				this.labelVersion.Text = String.Format("V {0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
			}
			catch
			{
			}

			// The year comes from the clock when the dialog is created, not from the build.
			this.labelDate.Text = "Copyright " + DateTime.Now.Year + " " + GameCaptureGlobals.COMPANY_NAME_LONG;
		}

		/// <summary>
		/// Sees Escape even while a child control has focus, because KeyPreview is set in
		/// InitializeComponent.
		/// </summary>
		private void GameCaptureFormAbout_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.labelProduct = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelDate = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelVersion = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.tableLayoutPanel1.Controls.Add(this.labelProduct, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelDate, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelVersion, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(614, 200);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// labelProduct
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.labelProduct, 2);
			this.labelProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProduct.ForeColor = System.Drawing.Color.White;
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.TabIndex = 2;
			this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDate
			// 
			this.labelDate.AutoEllipsis = true;
			this.labelDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDate.ForeColor = System.Drawing.Color.White;
			this.labelDate.Name = "labelDate";
			this.labelDate.TabIndex = 1;
			this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelVersion
			// 
			this.labelVersion.AutoEllipsis = true;
			this.labelVersion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelVersion.ForeColor = System.Drawing.Color.White;
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.TabIndex = 0;
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// GameCaptureFormAbout
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
			this.ClientSize = new System.Drawing.Size(614, 200);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GameCaptureFormAbout_KeyDown);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
