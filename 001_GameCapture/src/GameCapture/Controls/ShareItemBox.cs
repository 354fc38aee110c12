/*
 * Shows a share provider's image and name and raises ItemClick on a left click. The click can land
 * on the box, its image or its label. The progress manager is set once in the constructor and
 * exposed read-only.
 */
using System.Drawing;
using System.Windows.Forms;

using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Upload;
using Obvoto.VideoCapture;

namespace GameCapture.Controls
{
	/// <summary>
	/// A share target in the edit sidebar's share list: the provider's image and name. A left
	/// click on an enabled box asks the sidebar to export the selected clips to that provider.
	/// </summary>
	public class ShareItemBox : SelectableUserControl
	{
		public delegate void ShareItemClickDelegate(ShareItemBox sender);

		public event ShareItemClickDelegate ItemClick;

		private MultipleProgressManager progressManager = null;
		private PictureBox pictureBoxImage;
		private Label labelText;

		public ShareItemBox(MultipleProgressManager progressManager)
		{
			this.progressManager = progressManager;
			InitializeComponent();
		}

		/// <summary>
		/// The uploads of this provider; null for the box that only measures the height.
		/// </summary>
		public MultipleProgressManager ProgressManager
		{
			get { return progressManager; }
		}

		public VideoCapture_ShareProvider ShareProvider { get; set; }

		public Image Image
		{
			get { return pictureBoxImage.Image; }
			set { pictureBoxImage.Image = value; }
		}

		public override string Text
		{
			get { return labelText.Text; }
			set { labelText.Text = value; }
		}

		private void Item_MouseClick(object sender, MouseEventArgs e)
		{
			// Right or middle clicks, and any click while the box is disabled, return before
			// ItemClick is raised.
			if (e.Button != MouseButtons.Left || !Enabled) return;
			// With no subscriber the event is null and the click is ignored.
			if (ItemClick != null) ItemClick(this);
		}

		/// <summary>
		/// The image, the label and the box are all wired to Item_MouseClick.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.labelText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.Location = new System.Drawing.Point(4, 4);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxImage.TabIndex = 0;
			this.pictureBoxImage.TabStop = false;
			this.pictureBoxImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Item_MouseClick);
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(42, 0);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(238, 40);
			this.labelText.TabIndex = 1;
			this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Item_MouseClick);
			// 
			// ShareItemBox
			// 
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.pictureBoxImage);
			this.Name = "ShareItemBox";
			this.Size = new System.Drawing.Size(280, 40);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Item_MouseClick);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
