/*
 * Builds and drives the streaming part of the capture sidebar. Startup creates one manager per
 * streaming service from decrypted credentials, loads the custom RTMP logo, starts two UI timers,
 * lays out the overlay icons and fills the account and server lists. Mouse handlers on the sidebar
 * icons then open dashboards, add or remove accounts through popovers and login forms, and push
 * status text through the selected manager. Account lists are kept in settings as access tokens
 * per provider and are read and written back through GetStreamingAccessTokens and
 * SetStreamingAccessTokens. ReleaseControls_Streaming undoes the timers and saves the status text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.ComponentModel;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Facebook;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.Streaming.Ustream;
using Obvoto.BaseClasses.Streaming.Facebook;
using Obvoto.BaseClasses.Streaming.Dailymotion;
using Obvoto.BaseClasses.Streaming.RestreamIo;
using Obvoto.BaseClasses.Streaming.CustomRtmp;

using Obvoto.VideoCapture;

using GameCapture.Properties;
using GameCapture.Controls.WPF;

using AccessToken = Obvoto.BaseClasses.Common.AccessToken;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureSidebarCapture: GameCaptureSidebarBase
	{
		/// <summary>
		/// Reads the capture API's Constructor value on the UI thread; when called from a worker
		/// thread, Invoke runs the lambda synchronously on the UI thread and blocks until it
		/// finishes, so _current is filled before it is returned.
		/// </summary>
		private string CurrentConstructor
		{
			get
			{
				// Stays empty only if the lambda never assigns it.
				string _current = "";
				MethodInvoker invoker = new MethodInvoker( () => { _current = Game.VideoCaptureApi.Constructor; } );
				// Thread affinity is tested on the account combo box, while the call is marshalled
				// through the form itself.
				if ( twitchAccountComboBox.InvokeRequired )
					this.Invoke( invoker );
				else
					invoker.Invoke();
				return _current;
			}
		}

		#region Public Properties

		public bool CanStream           { get { return canStream; } }
		public bool CanSelectStreamingAccount { get { return canSelectStreamingAccount; } }
		public bool CanSelectStreamingServer { get { return canSelectStreamingServer; } }
		public bool CanSetStreamingBitrate { get { return canSetStreamingBitrate; } }
		public bool CanOpenStreamingSettings { get { return canOpenStreamingSettings; } }
		public Image ImageLogoStreamingRtmp { get { return sImageLogoStreamingRtmp; } }
		/// <summary>
		/// Write-only property; it does nothing when the on-air picture box has not been created.
		/// </summary>
		public Boolean ShowOnAirIcon { set { if ( pictureBoxOnAirIcon !=null ) pictureBoxOnAirIcon.Visible = value; } }

		/// <summary>
		/// Converts the track bar's current position into kilobits per second, or returns 0 when
		/// the track bar does not exist.
		/// </summary>
		public int StreamingBitrateKbps
		{
			get
			{
				if ( trackBarStreamingBitrate == null )
					return 0;
				// The conversion result is cast to int, so any fractional part is dropped.
				return (int)StreamingBitrateFromTrackBar( trackBarStreamingBitrate.Value );
			}
		}

		#endregion

		/// <summary>
		/// Sets up the streaming part of the sidebar once. Managers must exist before the account
		/// and server lists are filled at the end, because those updates look up the selected
		/// manager.
		/// </summary>
		private void InitControls_Streaming()
		{
			Game.VideoCaptureApi.TraceIn( Name, this.Name );

			// 
			// Streaming : Default account details
			// 

			string clientId = Encryption.DecryptString( GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY );
			// Both Twitch values are decrypted with the same Twitch key; each later service pairs
			// its id and secret with its own key.
			string clientSecret = Encryption.DecryptString( GameCaptureGlobals.TWITCH_CLIENT_SECRET, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY );
			twitchManager = new TwitchManager( clientId, clientSecret );

			clientId = Encryption.DecryptString( GameCaptureGlobals.YOUTUBE_STREAMING_CLIENT_ID, GameCaptureGlobals.YOUTUBE_STREAMING_ENCRYPTION_KEY );
			clientSecret = Encryption.DecryptString( GameCaptureGlobals.YOUTUBE_STREAMING_CLIENT_SECRET, GameCaptureGlobals.YOUTUBE_STREAMING_ENCRYPTION_KEY );
			YouTubeManagerVar = new YouTubeStreamingManager( clientId, clientSecret );
			// The YouTube manager stores its credentials under the application data folder and
			// takes its auth-code pattern and monitor-stream flag from settings.
			YouTubeManagerVar.CredentialBasePath = GetAppDataFolder();
			YouTubeManagerVar.AuthCodeRegEx = Game.Settings.YouTubeAuthCodeRegEx;
			YouTubeManagerVar.UseMonitorStream = Game.Settings.YouTubeUseMonitorStream;

			customRtmpManager = new CustomRtmpManager();

			// 
			// Streaming : Logos
			// 

			string settingsPath, settingsFileName;
			// Only the directory part of the settings path is used, to find a logo file placed
			// next to the settings.
			Game.Settings.GetSettingsPath( out settingsPath, out settingsFileName );

			string rtmpLogoPath = Path.Combine( Path.GetDirectoryName( settingsPath ), GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME );

			// The logo is looked up first by its bare file name, relative to the working
			// directory, then beside the settings file, and otherwise the grey built-in resource
			// is used.
			if (File.Exists(GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME))
				sImageLogoStreamingRtmp = Image.FromFile( GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME );
			else if ( File.Exists( rtmpLogoPath ) )
				sImageLogoStreamingRtmp = Image.FromFile( rtmpLogoPath );
			else
				sImageLogoStreamingRtmp = Resources.logo_streaming_rtmp_grey;

			string clientKey = Encryption.DecryptString( GameCaptureGlobals.USTREAM_CLIENT_KEY, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY );
			string clientSecret2 = Encryption.DecryptString( GameCaptureGlobals.USTREAM_CLIENT_SECRET, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY );
			ustreamManager = new UstreamManager( clientKey, clientSecret2 );

			clientKey = Encryption.DecryptString( GameCaptureGlobals.DAILYMOTION_CLIENT_KEY, GameCaptureGlobals.DAILYMOTION_ENCRYPTION_KEY );
			string clientSecret3 = Encryption.DecryptString( GameCaptureGlobals.DAILYMOTION_CLIENT_SECRET, GameCaptureGlobals.DAILYMOTION_ENCRYPTION_KEY );
			m_DailymotionManager = new DailymotionManager( clientKey, clientSecret3 );

			// The Facebook publish-actions override is a static setting applied before the
			// Facebook streaming manager is created.
			FacebookManager.PublishActionsOverride = Game.Settings.FacebookVideoUploadEnabledOverrideForApi;

			string appId = Encryption.DecryptString( GameCaptureGlobals.FACEBOOK_APP_ID, GameCaptureGlobals.FACEBOOK_ENCRYPTION_KEY );
			string appSecret = Encryption.DecryptString( GameCaptureGlobals.FACEBOOK_APP_SECRET, GameCaptureGlobals.FACEBOOK_ENCRYPTION_KEY );
			facebookStreamingManager = new FacebookStreamingManager( appId, appSecret );
			// The Facebook manager reports when a stream hits its maximum duration through this
			// handler.
			facebookStreamingManager.ReachedMaximumDuration += new FacebookMaxDurationDelegate( FacebookManager_ReachedMaximumDuration );

			string appId2 = Encryption.DecryptString( GameCaptureGlobals.RESTREAM_IO_APP_ID, GameCaptureGlobals.RESTREAM_IO_ENCRYPTION_KEY );
			string appSecret2 = Encryption.DecryptString( GameCaptureGlobals.RESTREAM_IO_APP_SECRET, GameCaptureGlobals.RESTREAM_IO_ENCRYPTION_KEY );
			restreamIoManager = new RestreamIoManager( appId2, appSecret2 );

			// 
			// Streaming : Streaming Bitrate Timer
			// 

			S_timerStreamingSetBitrate = new Timer();
			// These are Windows Forms timers, so their ticks run on the UI thread. The bitrate
			// timer starts disabled with a one-second interval, and the server tooltip timer runs
			// at once every three seconds.
			S_timerStreamingSetBitrate.Tick += new EventHandler( timerStreamingSetBitrate_Tick );
			S_timerStreamingSetBitrate.Enabled = false;
			S_timerStreamingSetBitrate.Interval = 1000;

			S_timerStreamingServerTooltip = new Timer();
			S_timerStreamingServerTooltip.Tick += new EventHandler( timerStreamingServerTooltip_Tick );
			S_timerStreamingServerTooltip.Enabled = true;
			S_timerStreamingServerTooltip.Interval = 3000;

			// 
			// Streaming : Status
			// 

			Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "setting streaming.setting.txt_status.show_twitch_tags_box" );
			// Settings are not read at design time; at run time the status box is refilled with
			// the last saved status text.
			if ( DesignMode == false )
			{
				textBoxStreamingStatus.TextBoxText = Game.Settings.TwitchStatusText;
			}

			// 
			// Let's anchor any controls that we couldn't from the designer
			// 

			Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "move controls" );

			// Right-aligns the logo inside the status box with a 6 pixel margin and centres it
			// vertically. For a 200x30 box and a 24x24 logo the point is (200-24-6, (30-24)/2) =
			// (170, 3).
			if ( pictureBoxStreamingLogo != null && textBoxStreamingStatus != null )
			{
				int x = textBoxStreamingStatus.Width - pictureBoxStreamingLogo.Width - 6;
				int y = ( textBoxStreamingStatus.Height - pictureBoxStreamingLogo.Height ) / 2;
				pictureBoxStreamingLogo.Location = new Point( x,y );
			}

			// Puts the dashboard icon 7 pixels from the right edge of the panel and one pixel
			// above its vertical centre.
			if ( pictureBoxStreamingDashboard != null && panelStreaming != null )
			{
				int x = panelStreaming.Width - pictureBoxStreamingDashboard.Width - 7;
				int y = ( panelStreaming.Height - pictureBoxStreamingDashboard.Height ) / 2 - 1;
				pictureBoxStreamingDashboard.Location = new Point( x,y );
			}

			// Pins the on-air icon to the bottom-right corner with 7 pixel margins; BringToFront
			// keeps it above the panel's other controls.
			if ( pictureBoxStreamingOnAir != null && panelStreamingCapture != null )
			{
				int x = panelStreamingCapture.Width - pictureBoxStreamingOnAir.Width - 7;
				int y = panelStreamingCapture.Height - pictureBoxStreamingOnAir.Height - 7;
				pictureBoxStreamingOnAir.Location = new Point( x,y );
				pictureBoxStreamingOnAir.BringToFront();
			}

			// Right-aligns and vertically centres the setup icon in the server panel, in front of
			// its other controls.
			if ( pictureBoxStreamingSetup != null && panelStreamingServer != null )
			{
				int x = panelStreamingServer.Width - pictureBoxStreamingSetup.Width - 7;
				int y = ( panelStreamingServer.Height - pictureBoxStreamingSetup.Height ) / 2;
				pictureBoxStreamingSetup.Location = new Point( x,y );
				pictureBoxStreamingSetup.BringToFront();
			}

			Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "arrange tooltips" );

			// 
			// Let's arrage tooltips
			// 

			Game.ToolTips.SetToolTip( pictureBoxStreamingAddAccount, Loc.GetString("dialogCustom_sidebarPanel_content_addAccount_button_toolTip") );
			// The remove-account icon gets the streaming-account aria label as its tooltip.
			Game.ToolTips.SetToolTip( pictureBoxStreamingRemoveAccount, Loc.GetString("dialogCustom_sidebarPanel_streaming_account_ariaLabel") );
			// These four tooltips insert the selected provider's name;
			// comboBoxStreamingAccount_SelectedIndexChanged rebuilds them when the account
			// changes.
			Game.ToolTips.SetToolTip( pictureBoxStreamingLogo, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( pictureBoxStreamingDashboard, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( pictureBoxStreamingOnAir, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( pictureBoxStreamingSetup, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( trackBarStreamingBitrate, Loc.GetString("dialogCustom_recordContent_qualityBar_ariaLabel") );
			Game.ToolTips.SetToolTip( checkBoxStreamingRecord, Loc.GetString("dialogCustom_pannel_capture_recorded_stream_with_game_remember") );
			Game.ToolTips.SetToolTip( buttonStreamingSettings, Loc.GetString("dialogCustom_sidebarPanel_content_advanced_settings_hover") );
			Game.ToolTips.SetToolTip( buttonStreamingStatus, Loc.GetString("dialogCustom_sidebarPanel_content_teamNameTitle_sendButton_toolTip") );

			Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "update controls" );

			// 
			// Update Streaming Accounts
			// 

			UpdateStreamingAccounts( false );
			// Accounts are filled first so that the server list can be built for the selected
			// account. The server selection handler is then called directly with null arguments to
			// apply the current server, so that handler must accept a null sender and event args.
			UpdateStreamingServers( true );
			ServerComboBox_SelectedIndexChanged( null, null );

			// Control states are refreshed only after accounts and servers are in place, since
			// they depend on the selection.
			UpdateControls_Streaming();
			UpdateStreamingAutoCompleteStrings();

			Game.VideoCaptureApi.TraceOut( Name, this.Name );
		}

		/// <summary>
		/// Stops and disposes both timers and saves the status text back to settings.
		/// </summary>
		private void ReleaseControls_Streaming()
		{
			Game.VideoCaptureApi.TraceIn( Name, this.Name );

			// Each timer is disabled and unhooked before Dispose and then set to null, so a second
			// call skips it.
			if ( S_timerStreamingSetBitrate != null )
			{
				S_timerStreamingSetBitrate.Enabled = false;
				S_timerStreamingSetBitrate.Tick -= new EventHandler( timerStreamingSetBitrate_Tick );
				S_timerStreamingSetBitrate.Dispose();
				S_timerStreamingSetBitrate = null;
			}

			if ( S_timerStreamingServerTooltip != null )
			{
				S_timerStreamingServerTooltip.Enabled = false;
				S_timerStreamingServerTooltip.Tick -= new EventHandler( timerStreamingServerTooltip_Tick );
				S_timerStreamingServerTooltip.Dispose();
				S_timerStreamingServerTooltip = null;
			}

			// The status text is written to settings here, and InitControls_Streaming reads it
			// back on the next start.
			Game.Settings.TwitchStatusText = textBoxStreamingStatus.TextBoxText;

			UpdateStreamingAutoCompleteStrings();

			Game.VideoCaptureApi.TraceOut( Name, this.Name );
		}

		private void ReleaseApi_Streaming()
		{
		}

		#region Mouse Click Events

		/// <summary>
		/// Left click on the dashboard icon opens the dashboard of the selected account's service.
		/// Nothing happens without a selected account holding an access token and a selected
		/// manager.
		/// </summary>
		private void buttonStreamingDashboard_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button != MouseButtons.Left ) return;
			if ( twitchAccountComboBox == null ) return;

			ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
			if ( item == null ) return;
			if ( item.accessToken == null ) return;

			if ( SelectedStreamingManager == null )
			{
				return;
			}

			// For YouTube the dashboard is opened only when the manager already knows a live
			// stream id; otherwise a help page on live events opens in the current language. If
			// the selected manager is not a YouTube manager, nothing opens.
			if ( SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube )
			{
				YouTubeStreamingManager YouTubeManager = SelectedStreamingManager as YouTubeStreamingManager;
				if ( YouTubeManager != null )
				{
					if ( !string.IsNullOrEmpty( YouTubeManager.LiveStreamId ) )
					{
						SelectedStreamingManager.OpenLiveStreamDashboardUrl( item.accessToken );
					}
					else
					{
						Game.OpenHelpUrl( HelpLinkType.YouTubeLiveEvents, Loc.GetLanguageCode() );
					}
				}
			}
			else
			{
				SelectedStreamingManager.OpenLiveStreamDashboardUrl( item.accessToken );
			}
		}

		/// <summary>
		/// Opens the popover that lets the user choose a service for a new account. Only one
		/// popover can be open, because S_popoverStreamingAccount stays set until
		/// popoverStreamingAccount_PopoverClosed clears it.
		/// </summary>
		private void buttonStreamingAddAccount_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button != MouseButtons.Left ) return;
			if ( pictureBoxStreamingAddAccount == null ) return;
			if ( pictureBoxStreamingAddAccount.Parent == null ) return;
			if ( S_popoverStreamingAccount != null ) return;

			bool enableTwitch = false;
			bool enableYouTube = false;

			bool enableRtmp = false;
			bool enableFacebook = false;

			bool enableRestreamIo = false;
			bool enableUstream = false;

			// Custom RTMP and Restream are always offered, Ustream never is, and Facebook depends
			// on the live streaming setting.
			enableYouTube = true;
			enableRtmp = true;

			if ( Game.Settings.FacebookLiveStreamingEnabled ) enableFacebook = true;

			enableRestreamIo = true;
			enableTwitch = true;

			PopoverStreamingAccount popover = new PopoverStreamingAccount( enableRtmp, enableUstream, false, enableFacebook, enableRestreamIo, false );
			// The sidebar must not auto-hide and fullscreen is blocked while the popover is open;
			// popoverStreamingAccount_PopoverClosed restores both.
			Game.UiManager.AutoHideSidebar = false;
			S_popoverStreamingAccount = new PopoverWindow( popover, new EventHandler( popoverStreamingAccount_PopoverClosed ) );
			Game.UiManager.AllowFullscreen = false;
			S_popoverStreamingAccount.Show( pictureBoxStreamingAddAccount, null );
		}

		/// <summary>
		/// Runs when the account popover closes. Clears the open-popover marker, restores sidebar
		/// behaviour and, when the user picked a service, starts adding an account for it.
		/// </summary>
		private void popoverStreamingAccount_PopoverClosed( object sender, EventArgs e )
		{
			if ( S_popoverStreamingAccount == null ) return;
			// The sender must be exactly a PopoverStreamingAccount; a derived type or any other
			// sender leaves the popover marked as open.
			if ( sender.GetType() != typeof( PopoverStreamingAccount ) ) return;

			PopoverStreamingAccount popover = (PopoverStreamingAccount)sender;
			GameCapture_StreamingProvider provider = GameCapture_StreamingProvider.Invalid;
			if ( popover != null ) provider = popover.StreamingProvider;

			S_popoverStreamingAccount = null;
			Game.UiManager.AllowFullscreen = true;
			Game.UiManager.AutoHideSidebar = true;

			// Invalid means the popover closed without a service being chosen, so no login starts.
			if ( GameCapture_StreamingProvider.Invalid == provider )
			{
				return;
			}

			StreamingManager manager = GetStreamingManager( provider );
			AddStreamingAccount( provider, manager, "" );
		}
		/// <summary>
		/// Lets other code add a YouTube account with a manager it already holds; any manager that
		/// is not a YouTube manager is ignored.
		/// </summary>
		public void AddYouTubeAccount(StreamingManager manager)
		{
			if ( manager is YouTubeStreamingManager )
			{
				AddStreamingAccount( GameCapture_StreamingProvider.YouTube, manager, "" );
			}
		}

		/// <summary>
		/// Chooses the login style for the provider and hands off to the AddStreamingAccount
		/// overload that takes the manager first.
		/// </summary>
		private void AddStreamingAccount( GameCapture_StreamingProvider provider, StreamingManager manager, string logoutUrl )
		{
			if ( Game.Settings == null ) return; //No settings no streaming accounts

			if ( manager == null ) return;

			// 
			// Let's authenticate with the manager
			// 

			bool ForceEnableCustomLogin = false;
			// Ustream forces custom login and custom RTMP uses custom login; every other provider
			// leaves both flags false.
			bool useCustom = false;
			bool useOauth = false;

			// 
			// Ustream always acts as custom login
			// 
			ForceEnableCustomLogin = provider == GameCapture_StreamingProvider.Ustream;

			// 
			// also Rtmp needs custom login
			// 
			useCustom = provider == GameCapture_StreamingProvider.CustomRtmp;

			// 
			// Override for Testing 
			// 
			if ( provider == GameCapture_StreamingProvider.TwitchTV ) useOauth = !Game.Settings.TwitchUseOauthLogin;

			// 
			// Universal Control modifier
			// This allows us to forcibly switch login methods for API debugging - has to survive any changes from API
			// 
			if ( ModifierKeys.HasFlag( Keys.Control ) ) useOauth = !useOauth;

			// 
			// The login that stores the account it gets (its token handler is set before any dialog opens)
			// 
			AddStreamingAccount( manager, provider, ForceEnableCustomLogin, useCustom, useOauth, logoutUrl );
			return;

			// 
			// Youtube needs a backgroundWorker that also opens custom boxes
			// 
			bool useYouTubeLogin = provider == GameCapture_StreamingProvider.YouTube;

			HttpStatusDelegate statusDelegate = delegate( HttpStatusCode statusCode )
			{
				// Called off the UI thread, so it waits for localisation to be loaded before
				// resolving the status text. A reachable service continues with the login.
				Loc.Wait();
				if ( statusCode == HttpStatusCode.OK )
				{
					OpenOAuthLogin( manager, logoutUrl );
					return;
				}
				string message = string.Format( Loc.GetString( "Streaming_ConnectionError_Message" ), ( (int)statusCode ).ToString() + " - " + statusCode.ToString() );
				BeginInvoke( new MethodInvoker( () => Game.UiManager.ShowMessageBox( true, message, Loc.GetString( "Streaming_ConnectionError_Title" ), Loc.GetString( "Common_OK" ), MessageBoxIcon.Hand ) ) );
			};

			if ( useYouTubeLogin && manager is YouTubeStreamingManager )
			{
				// 
				// CustomLogin
				// 
				BackgroundWorker bw = new BackgroundWorker();
				bw.DoWork += new DoWorkEventHandler( delegate( object sender, DoWorkEventArgs e )
				{
					Loc.Wait();

					Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, "Searching for YouTube Credentials.");

					//Are there any Youtube Accounts already.
					int foundAccounts = 0;
					List<AccessToken> streams = GetStreamingAccessTokens( provider );

					//
					//Try to open new window
					//
					Task<DialogResult> t = ( manager as YouTubeStreamingManager ).UseManagedBrowserToLoginAsync( logoutUrl );
					t.Wait();

					if ( t.Result == DialogResult.Cancel ) //user has selected cancel => finish login
					{
						Game.VideoCaptureApi.TraceLine( TraceLevel.Warning, "User chose cancel => Finishing YouTube Login" );
						return;
					}

					Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, "NEW OPENWINDOW HERE FINISHED");

					// The stored accounts are written back, not replaced by an empty list.
					SetStreamingAccessTokens( provider, streams );
				} );
				bw.RunWorkerAsync();
			}
			else
			{
				if ( !string.IsNullOrEmpty( manager.AuthorisationUrl ) && !useOauth )
				{
					Common API = new Common();
					API.ConnectionAvailableAsync( manager.AuthorisationUrl, ConnectionCheckTimeout, statusDelegate, null );
				}
				else
				{
					BackgroundWorker bw = new BackgroundWorker();
					bw.DoWork += new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e)
					{
						DialogResult result = DialogResult.Cancel;
						if (result == DialogResult.Cancel) //do not keep the cancel if it already exists 
						{
							VoidDelegate cancelVoidDelegation = delegate()
							{
								var API = Game.VideoCaptureApi;
								if (API != null)
									API.SidebarIdle = false;
							};

							if (useCustom)
								result = OpenOAuthLoginChromium(manager, logoutUrl, cancelVoidDelegation);
							else
								result = OpenOAuthLogin(manager, logoutUrl);
						}
					});
					bw.RunWorkerAsync();
				}
			}
		}

		/// <summary>
		/// Shows the manager's own login form. The callback hands the form's window handle to the
		/// main form so its dialog state is kept while the login is open, and the state is cleared
		/// once the form returns.
		/// </summary>
		private static DialogResult OpenOAuthLogin( StreamingManager manager, string logoutUrl, VoidDelegate cancelDelegate = null )
		{
			var result = manager.ShowLoginForm( GameCaptureGlobals.PRODUCT_NAME_LONG, logoutUrl, cancelDelegate, hwndForm =>
			{
				Game.UiManager.MainForm.PreserveDialogState( true, hwndForm );
			} );

			Game.UiManager.MainForm.PreserveDialogState( false, IntPtr.Zero );

			return result;
		}
			             
		/// <summary>
		/// Shows the modal login form as a dialog. Reading Handle creates the window handle before
		/// ShowDialog so it can be passed to the main form first; the state is cleared when the
		/// dialog closes.
		/// </summary>
		private static DialogResult OpenOAuthLoginChromium( StreamingManager manager, string logoutUrl, VoidDelegate cancelDelegate = null )
		{
			GameCaptureFormStreamingLogin loginForm = new GameCaptureFormStreamingLogin( manager ) ;
			loginForm.ProductNameString = GameCaptureGlobals.PRODUCT_NAME_LONG;
			loginForm.LogoutUrl = logoutUrl;
			loginForm.Cancelled = cancelDelegate;

			Game.UiManager.MainForm.PreserveDialogState( true, loginForm.Handle );
			DialogResult result = loginForm.ShowDialog();
			Game.UiManager.MainForm.PreserveDialogState( false, IntPtr.Zero );

			return result;
		}

		/// <summary>
		/// Removes the selected streaming account after the user confirms. The loop body runs at
		/// most once, because every path ends in return or break.
		/// </summary>
		private void buttonStreamingRemoveAccount_MouseClick(object sender, MouseEventArgs e)
		{
			for ( ; ; )
			{
				if ( e.Button != MouseButtons.Left ) return;
				if ( Game.Settings == null ) return;
				if ( twitchAccountComboBox == null ) return;
				if ( twitchAccountComboBox.SelectedItem == null ) return;

				ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
				if ( item == null ) return;
				if ( item.accessToken == null ) return;
				if ( GameCapture_StreamingProvider.Invalid == item.provider ) return;
				// An account without a display name cannot be removed, since the stored token is
				// matched by display name further down.
				if ( string.IsNullOrEmpty( item.accessToken.displayName ) ) return;

				// 
				// Remove the host from the list
				// 
				DialogResult result = Game.UiManager.ShowMessageBox( false, "", Loc.GetString( "dialogStandard_sidebarPanel_streaming_remove_title_header" ), string.Format( Loc.GetString( "dialogStandard_sidebarPanel_streaming_remove_body_holder" ), item.ToString() ), Loc.GetString( "dialogCustom_webconsent_removeCoupon_button" ), Loc.GetString( "dialogStandard_generic_cancel" ), MessageBoxIcon.Question, true, "dialogStandard_sidebarPanel_streaming_remove_body_holder" );
				// Any answer but OK leaves the account and settings unchanged.
				if ( DialogResult.OK != result ) return;

                // 
                // Clear StreamingManager
                // 
                StreamingManager manager = SelectedStreamingManager;

				// YouTube credentials are cleared by account name on a background worker, which
				// blocks on the task there instead of on the UI thread.
				if ( manager != null && manager is YouTubeStreamingManager )
				{
					YouTubeStreamingManager YouTubeManager = manager as YouTubeStreamingManager;
					BackgroundWorker bw = new BackgroundWorker();
					bw.DoWork += new DoWorkEventHandler( ( a, b ) =>
					{ 
							Task task = YouTubeManager.ClearCredentials(item.accessToken.name);
							task.Wait();
					} );
					bw.RunWorkerAsync();
				} 
				else if ( manager != null )
				{
					// Other services get the decrypted access token and a logout call with an
					// empty completion callback.
					string accessToken = item.accessToken.DecryptKey( StreamingManager.STREAMING_ENCRYPTION_KEY );

					manager.LogoutUser( accessToken, () => { } );
				}

				// 
				// Now lets remove the access token from the settings file
				// 
				List<AccessToken> streams = GetStreamingAccessTokens( item.provider );
				if ( streams != null )
				{
					// Only the first token whose display name matches is removed. The break right
					// after Remove ends the enumeration, because continuing over the changed list
					// would throw.
					foreach(AccessToken token in streams)
					{
						if ( token.displayName == item.accessToken.displayName )
						{
							streams.Remove(token);
							break;
						}
					}
					// 
					// Save the new list of streaming tokens
					// 
					SetStreamingAccessTokens( item.provider, streams );
				}

				// 
				// Also reset the streaming
				// 
				Game.Settings.StreamingSelectedScreenName = "";
				Game.Settings.StreamingSelectedProvider = GameCapture_StreamingProvider.Invalid;
				UpdateStreamingAccounts( true );
				break;
			}
		}

		/// <summary>
		/// Sends the status box text to the selected service as a tag set with only Status filled,
		/// then refreshes the auto-complete strings so the text can be offered again.
		/// </summary>
		private void buttonStreamingSendStatus_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button != MouseButtons.Left ) return;

			StreamingTags tags = new StreamingTags();
			tags.Status = textBoxStreamingStatus.TextBoxText;

			UpdateStreamingChannel( true, tags );
			UpdateStreamingAutoCompleteStrings();
		}

		/// <summary>
		/// Left click on the on-air icon opens the live stream page of the selected account through
		/// its manager.
		/// </summary>
		private void pictureBoxStreamingOnAir_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button != MouseButtons.Left ) return;
			if ( twitchAccountComboBox == null ) return;

			ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
			if ( item == null ) return;
			if ( item.accessToken == null ) return;

			if ( SelectedStreamingManager == null ) return;

			SelectedStreamingManager.OpenLiveStreamUrl( item.accessToken );
		}

		#endregion

		#region Update Events

		/// <summary>
		/// Reacts to a new account choice. Controls and servers are refreshed for any selected
		/// item, the YouTube categories are reloaded on a background worker, and the item's name
		/// and provider are stored as the selection in settings.
		/// </summary>
		private void comboBoxStreamingAccount_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( Game.Settings == null ) return;
			if ( twitchAccountComboBox == null ) return;
			if ( twitchAccountComboBox.SelectedItem == null ) return;

			UpdateControls_Streaming();
			UpdateStreamingServers( true );
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler( delegate( object sender2, DoWorkEventArgs e2 )
			{
				UpdateYouTubeCategories();
			} );
			bw.RunWorkerAsync();


			ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
			if ( item == null ) return;
			if ( item.accessToken == null ) return;
			// An item whose token has no name stops here, after the refreshes above, and the saved
			// selection is not changed.
			if ( string.IsNullOrEmpty( item.accessToken.name ) ) return;

			Game.Settings.StreamingSelectedScreenName = item.accessToken.displayName;
			Game.Settings.StreamingSelectedProvider = item.provider;

			// Restream accounts hide the status text box and its label; every other provider shows
			// them.
			textBoxStreamingStatus.Visible = (item.provider != GameCapture_StreamingProvider.RestreamIo);
			labelStreamingLiveStatus.Visible = (item.provider != GameCapture_StreamingProvider.RestreamIo);

			// The tooltips are rebuilt so they name the newly selected provider.
			Game.ToolTips.SetToolTip( pictureBoxStreamingLogo, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( pictureBoxStreamingDashboard, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ) );
			Game.ToolTips.SetToolTip( pictureBoxStreamingOnAir, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ));
			Game.ToolTips.SetToolTip( pictureBoxStreamingSetup, string.Format( Loc.GetString("dialogCustom_sidebarPanel_content_openDashboard_button_toolTip"), SelectedStreamingProviderName ));
		}

		#endregion
	}
}
