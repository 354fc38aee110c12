/*
 * Modal dialog that hosts an embedded Chromium frame for a streaming service's web login. The
 * StreamingManager given to the constructor supplies the window size, the cookie handling flags
 * and the authorisation URL the browser starts on. Each URL the frame reports is forwarded to the
 * manager along with success and failure callbacks, which set DialogResult and queue Close.
 * Closing stops the browser and raises Cancelled unless the result is OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obvoto.BaseClasses;

using Obvoto.BaseClasses.Streaming;

using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Signature;


using GameCapture.Controls;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// This dialog shows the streaming service web login.
	/// </summary>
	public class GameCaptureFormStreamingLogin : Form
	{
		private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

		string logoutUrl;
		/// <summary>
		/// Alias for the window caption.
		/// </summary>
		public string ProductNameString { 
			get {
			    return this.Text; 
			}
			set {
			    this.Text = value; 		
			}			
		}
		/// <summary>
		/// Handed to the manager with every reported navigation.
		/// </summary>
		public string LogoutUrl { get => logoutUrl; set => logoutUrl = value; }

		/// <summary>
		/// The resource manager to use for UI labels.
		/// </summary>
		private LocalizationManager _resourceManager = new LocalizationManager(true);

		/// <summary>
		/// The streaming manager.
		/// </summary>
		private StreamingManager streamingManager = null;

        /// <summary>
        /// The function to call when the web login is cancelled
        /// </summary>
        public VoidDelegate Cancelled = null;
        private CefFrame chromiumBrowser;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		// ========================================================================

		/// <summary>
		/// Constructor for GameCaptureFormStreamingLogin.
		/// </summary>
		public GameCaptureFormStreamingLogin(StreamingManager manager)
		{
			// Reading direction comes from this form's own LocalizationManager instance.
			if(this._resourceManager.IsRightToLeftText)
			{
				RightToLeft = RightToLeft.Yes;
				RightToLeftLayout = true;
			}
			new SignatureCheck();
			this.streamingManager = manager;

			// Required for Windows Form Designer support
			this.InitializeComponent();

			// With a null manager the designer size of 600 by 540 stays; otherwise the manager's
			// LoginFormSize replaces it.
			if(this.streamingManager != null)
			{
				this.ClientSize = this.streamingManager.LoginFormSize;
			}
		}

        /// <summary>
        /// Occurs before the form is displayed.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Passing IntPtr.Zero as the handle makes this a process-wide setting rather than one
            // tied to an open WinINet handle.
            if(this.streamingManager.EndBrowserSession)
            {
                // Delete all cookies.
                // InternetSetOption must be present in conjuction with INTERNET_SUPPRESS_COOKIE_PERSIST.
                Win32.InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            }
            
            // Suppress Windows IE style adding of "(3)" to duplicate cookie names.
            // Chrome / Firefox etc. don't do this as thay have proper partitioned cookies storage.
            if (this.streamingManager.SuppressCookiePersist) Win32.SuppressCookiePersist();
            
            this.CenterToScreen();
            this.BringToFront();

            Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Info, "OnCreateControl - setting WebBrowser.Url to: \"" + this.streamingManager.AuthorisationUrl);
            // The render size is set before StartBrowser loads the authorisation URL, and the
            // right mouse button is disabled only after the browser has been started.
            this.chromiumBrowser.SetRenderSize();
            this.chromiumBrowser.StartBrowser(this.streamingManager.AuthorisationUrl, false, 30);

            this.chromiumBrowser.disableRightMouseButton = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if(this.chromiumBrowser != null)
            {
                this.chromiumBrowser.StopBrowser();               
            }
            // Because DialogResult is checked here, the navigation callbacks must set it before
            // Close runs. A close from the title bar, for example, leaves a non-OK result and so
            // fires Cancelled.
            if(DialogResult != DialogResult.OK && Cancelled != null)
            {
                Cancelled();
            }
        }

        private void chromiumBrowser_OnUrlUpdate(string url)
        {
            if(this.streamingManager != null)
            {
                // Focus is queued with BeginInvoke onto the form's thread instead of being set
                // inside the browser event.
                if(url == this.streamingManager.AuthorisationUrl)
                {
                    this.BeginInvoke(new MethodInvoker(() => { this.chromiumBrowser.Focus(); }));
                }

                // new Uri throws UriFormatException for a URL that is not absolute. The manager
                // receives two callbacks: the first marks the dialog OK and the second Cancel, and
                // each queues Close through BeginInvoke.
                this.streamingManager.HandleWebbrowserNavigated(new Uri(url), null, LogoutUrl, () => 
                    {
                        DialogResult = DialogResult.OK;
                        this.BeginInvoke(new MethodInvoker(() => { this.Close(); }));
                    }, 
                    () =>
                    {
                        DialogResult = DialogResult.Cancel;
                        this.BeginInvoke(new MethodInvoker(() => { this.Close(); }));
                    }
                );
            }
        }

        // ========================================================================

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.chromiumBrowser = new GameCapture.Controls.CefFrame();
            this.SuspendLayout();
            // 
            // chromiumBrowser
            // 
            this.chromiumBrowser.BackColor = System.Drawing.Color.White;
            this.chromiumBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chromiumBrowser.Location = new System.Drawing.Point(0, 0);
            this.chromiumBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.chromiumBrowser.Name = "chromiumBrowser";
            this.chromiumBrowser.Size = new System.Drawing.Size(600, 540);
            this.chromiumBrowser.TabIndex = 0;
            this.chromiumBrowser.TabStop = false;
            this.chromiumBrowser.OnUrlUpdate += new Obvoto.BaseClasses.StringDelegate(this.chromiumBrowser_OnUrlUpdate);
            // 
            // GameCaptureFormStreamingLogin
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 540);
            this.Controls.Add(this.chromiumBrowser);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormStreamingLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GameCaptureFormStreamingLogin";
            this.ResumeLayout(false);

        }
        #endregion
    }

}
