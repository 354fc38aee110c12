using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Obvoto.BaseClasses.Localization;

namespace SoldaTo
{
    /// <summary>
    /// The hidden main window that Application.Run runs: it owns the tray icon and the settings
    /// window. The settings window is shown at start, or with the hide-settings switch started hidden
    /// so that its handle exists and capture starts. Closing the tray app ends the program.
    /// </summary>
    public class TrayApp : Form
    {
        private NotifyIcon trayIcon;
        private ContextMenuStrip trayMenu;
        private FormMain formMain;
        private System.Windows.Forms.Timer timerCloseRequest;
        private EventWaitHandle closeRequestEvent;
        private bool showSettings = true;

        public bool ShowSettings
        {
            get { return showSettings; }
            set { showSettings = value; }
        }

        public FormMain FormMain
        {
            get { return formMain; }
        }

        /// <summary>
        /// The file that asks every tray app of this user started before it was written to close; it
        /// lies in the settings folder. Named events and the process list do not reach other
        /// processes everywhere, so the request is also made with this file.
        /// </summary>
        public static string CloseRequestFile
        {
            get
            {
                string settingsFile, logFile;
                Program.Settings.GetSettingsPath(out settingsFile, out logFile);
                return Path.Combine(Path.GetDirectoryName(settingsFile), String.Format(SoldaToGlobals.CLOSE_PROCESS_TOKEN, "All"));
            }
        }

        public TrayApp()
        {
            trayMenu = new ContextMenuStrip();
            trayMenu.Items.Add(Loc.GetString("TrayApp_Open"), null, TrayApp_Open);
            trayMenu.Items.Add(Loc.GetString("TrayApp_Exit"), null, TrayApp_Exit);

            trayIcon = new NotifyIcon();
            trayIcon.Text = SoldaToGlobals.PRODUCT_NAME_LONG;
            trayIcon.Icon = Program.Icon;
            trayIcon.ContextMenuStrip = trayMenu;
            trayIcon.DoubleClick += TrayApp_Open;

            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(-32000, -32000);
            Size = new System.Drawing.Size(1, 1);
            Text = SoldaToGlobals.PRODUCT_NAME_LONG;

            int processId = Process.GetCurrentProcess().Id;
            closeRequestEvent = new EventWaitHandle(false, EventResetMode.ManualReset, String.Format(SoldaToGlobals.CLOSE_PROCESS_TOKEN, processId));
            timerCloseRequest = new System.Windows.Forms.Timer();
            timerCloseRequest.Interval = 500;
            timerCloseRequest.Tick += timerCloseRequest_Tick;
        }

        /// <summary>
        /// Application.Run shows the tray app once, off the screen; that starts the settings window,
        /// and the tray app hides itself again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Start();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Hide();
        }

        private void Start()
        {
            SoldaToApi.TraceIn("TrayApp", "Start");
            trayIcon.Visible = true;

            formMain = new FormMain();
            formMain.TrayAppRunning = true;
            if (showSettings)
            {
                formMain.Show();
            }
            else
            {
                formMain.StartSpecialBehavior();
            }

            timerCloseRequest.Start();
            SoldaToApi.TraceOut("TrayApp", "Start");
        }

        /// <summary>
        /// Opens the settings window; called from the control pipe's thread.
        /// </summary>
        public void OpenSettingsExternal()
        {
            BeginInvoke(new MethodInvoker(OpenSettings));
        }

        private void OpenSettings()
        {
            if (formMain == null)
            {
                return;
            }

            if (formMain.visibleTrueButFalse)
            {
                formMain.StopSpecialBehavior();
            }
            if (formMain.WindowState == FormWindowState.Minimized)
            {
                formMain.WindowState = FormWindowState.Normal;
            }
            formMain.Show();
            formMain.Activate();
        }

        private void TrayApp_Open(object sender, EventArgs e)
        {
            SoldaToApi.TraceIn("TrayApp", "TrayApp_Open");
            OpenSettings();
            SoldaToApi.TraceOut("TrayApp", "TrayApp_Open");
        }

        private void TrayApp_Exit(object sender, EventArgs e)
        {
            SoldaToApi.TraceIn("TrayApp", "TrayApp_Exit");
            Close();
            SoldaToApi.TraceOut("TrayApp", "TrayApp_Exit");
        }

        private void timerCloseRequest_Tick(object sender, EventArgs e)
        {
            if (closeRequestEvent.WaitOne(0) || File.GetLastWriteTimeUtc(CloseRequestFile) > Process.GetCurrentProcess().StartTime.ToUniversalTime())
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Close requested");
                Close();
            }
        }

        /// <summary>
        /// The settings window cancels every close, so it is disposed here; that restores the
        /// default devices and hides the virtual device.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SoldaToApi.TraceIn("TrayApp", "OnFormClosed");
            timerCloseRequest.Stop();
            trayIcon.Visible = false;

            if (formMain != null)
            {
                if (formMain.HideFormForUpdate)
                {
                    formMain.Hide();
                }
                formMain.TrayAppRunning = false;
                formMain.Dispose();
                formMain = null;
            }

            base.OnFormClosed(e);
            SoldaToApi.TraceOut("TrayApp", "OnFormClosed");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timerCloseRequest.Dispose();
                trayIcon.Dispose();
                trayMenu.Dispose();
                closeRequestEvent.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
