namespace VideoCaptureFilterProperties
{
  using System;
  using System.Windows.Forms;
  using System.Diagnostics;
  using System.Drawing;
  using System.ComponentModel;
  using System.Reflection;
  using Obvoto.BaseClasses.Localization;
  using Obvoto.BaseClasses.UI;
  using Obvoto;

  public class FormAbout : Form
  {
    private Boolean bIsRightToLeft = false;
    private IContainer components = null;
    private AdvancedTableLayoutPanel myPanel;
    private AdvancedLabel myDate;
    private AdvancedLabel myVersion;

    public FormAbout()
    {
      // deal with rtl
      this.bIsRightToLeft = Loc.IsRightToLeftText;
      if (this.bIsRightToLeft)
      {
        this.RightToLeft = RightToLeft.Yes;
        this.RightToLeftLayout = true;
      }

      this.DoubleBuffered = true;
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.InitializeComponent();

      // deal right to left text
      if (this.bIsRightToLeft)
      {
        // Done after InitializeComponent, which otherwise sets the version label back to
        // MiddleRight.
        this.myVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      }
    }

    protected override void OnCreateControl()
    {
      String sVersion = "";

      base.OnCreateControl();

      Loc.LocalizeControls(this);

      this.Text = Loc.GetString("GC_FormAbout_WindowText") + " " + Application.ProductName;

      try
      {
        Version cVersion = new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
        sVersion = String.Format("V {0}.{1}.{2}.{3}", cVersion.Major, cVersion.Minor, cVersion.Build, cVersion.Revision);
      }
      catch
      {
      }

      this.myVersion.Text = sVersion;

      DateTime cDateTime = DateTime.Now;
      // The year comes from the clock when the dialog is shown, not from the build.
      this.myDate.Text = "Copyright " + cDateTime.Year + " Obvoto Systems GmbH";
    }

    /// <summary>
    /// Called when the key down event happens inside this Dialog
    /// </summary>
    private void GameCaptureFormAbout_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyData)
      {
        // ESC key was hit
        case Keys.Escape :
          // KeyPreview is set in InitializeComponent, so the form gets Escape before any child
          // control.
          this.DialogResult = DialogResult.Cancel;
          this.Close();
          break;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// This method is called from the constructor to initialize the designer variables
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
      this.myPanel = new AdvancedTableLayoutPanel();
      this.myDate = new AdvancedLabel();
      this.myVersion = new AdvancedLabel();
      this.myPanel.SuspendLayout();
      this.SuspendLayout();
      //
      // GameCaptureFormAbout
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.BackColor = Color.FromArgb(9, 20, 33);
      this.BackgroundImage = VideoCaptureFilterProperties.Properties.Resources.ut;
      this.BackgroundImageLayout = ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(614, 455);
      this.Controls.Add(this.myPanel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GameCaptureFormAbout";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "About";
      this.KeyDown += new KeyEventHandler(this.GameCaptureFormAbout_KeyDown);
      //
      // myPanel
      //
      this.myPanel.BackColor = Color.Transparent;
      this.myPanel.BackgroundImage = VideoCaptureFilterProperties.Properties.Resources.ut;
      this.myPanel.BackgroundImageLayout = ImageLayout.None;
      this.myPanel.ColumnCount = 4;
      this.myPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.myPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.myPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
      this.myPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.myPanel.Controls.Add(this.myDate, 1, 1);
      this.myPanel.Controls.Add(this.myVersion, 2, 1);
      this.myPanel.Dock = DockStyle.Fill;
      this.myPanel.ImageLeftOrTop = null;
      this.myPanel.ImageMiddle = null;
      this.myPanel.ImageRightOrBottom = null;
      this.myPanel.Location = new System.Drawing.Point(0, 0);
      this.myPanel.Margin = new Padding(0);
      this.myPanel.Name = "tableLayoutPanel1";
      this.myPanel.Orientation = Orientation.Horizontal;
      this.myPanel.RowCount = 2;
      this.myPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.myPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
      this.myPanel.Size = new System.Drawing.Size(614, 455);
      this.myPanel.TabIndex = 1;
      //
      // myDate
      //
      this.myDate.AutoEllipsis = true;
      this.myDate.AutoSize = true;
      this.myDate.BackColor = Color.Transparent;
      this.myDate.Dock = DockStyle.Fill;
      this.myDate.FadingSteps = 5;
      this.myDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.myDate.ForeColor = Color.White;
      this.myDate.ForeColorDisabled = Color.FromArgb(100, 100, 100);
      this.myDate.Location = new System.Drawing.Point(10, 420);
      this.myDate.Margin = new Padding(0);
      this.myDate.Name = "myDate";
      this.myDate.ShadowDistance = 1;
      this.myDate.Size = new System.Drawing.Size(444, 35);
      this.myDate.TabIndex = 1;
      this.myDate.Text = "Copyright 1999-2018 Obvoto Systems GmbH";
      this.myDate.TextAlign = ContentAlignment.MiddleLeft;
      this.myDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.myDate.UseCompatibleTextRendering = true;
      //
      // myVersion
      //
      this.myVersion.AutoEllipsis = true;
      this.myVersion.AutoSize = true;
      this.myVersion.BackColor = Color.Transparent;
      this.myVersion.Dock = DockStyle.Fill;
      this.myVersion.FadingSteps = 5;
      this.myVersion.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.myVersion.ForeColor = Color.White;
      this.myVersion.ForeColorDisabled = Color.FromArgb(100, 100, 100);
      this.myVersion.Location = new System.Drawing.Point(454, 420);
      this.myVersion.Margin = new Padding(0);
      this.myVersion.Name = "myVersion";
      this.myVersion.ShadowDistance = 1;
      this.myVersion.Size = new System.Drawing.Size(150, 35);
      this.myVersion.TabIndex = 0;
      this.myVersion.Text = "V 99.99.9999.9999";
      this.myVersion.TextAlign = ContentAlignment.MiddleRight;
      this.myVersion.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
      this.myVersion.UseCompatibleTextRendering = true;
      this.myPanel.ResumeLayout(false);
      this.myPanel.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
