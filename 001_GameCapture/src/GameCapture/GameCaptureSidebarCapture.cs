using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml.Xsl;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.Streaming.Ustream;

using Obvoto.VideoCapture;

namespace GameCapture
{
    namespace GameCaptureUI
    {
        public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
        {
			private sealed partial class StreamingLoginHandler
			{
				/// <summary>
				/// Stores a refreshed access token for the account that is being logged in.
				/// </summary>
				/// <param name="newToken">The new token.</param>
				internal void OnAccessTokenRefreshed(string newToken)
				{
					// Only the entry whose displayName matches loginDisplayName gets the new token; if none
					// matches, the list is written back unchanged and listeners still receive
					// newToken.
					List<Common.AccessToken> accessTokens = sidebar.GetStreamingAccessTokens(provider);
					for (int i = 0; i < accessTokens.Count; i++)
					{
						if (accessTokens[i].displayName == loginDisplayName)
						{
							// The refresh token is passed as null, while name and displayName are
							// carried over so the entry keeps identifying the same account.
							accessTokens[i].UpdateAccessToken(newToken, null, accessTokens[i].name, accessTokens[i].displayName, StreamingManager.STREAMING_ENCRYPTION_KEY);
							break;
						}
					}
					sidebar.SetStreamingAccessTokens(provider, accessTokens);
					App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming access tokens saved");
					if (sidebar.StreamingTokenChanged != null)
						sidebar.StreamingTokenChanged.Invoke(newToken);
				}

				/// <summary>
				/// Called once it is known whether the stored access token still grants access.
				/// Without access the streaming service is checked and the login dialog is shown.
				/// </summary>
				/// <param name="accessGranted">Whether access was granted.</param>
				internal void OnAccessChecked(bool accessGranted)
				{
					if (accessGranted)
					{
						App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming access granted");
						if (sidebar.StreamingTokenChanged != null)
						{
							// An empty token is still reported as a token when allowEmptyToken is set;
							// otherwise listeners receive null rather than an empty string.
							if (!string.IsNullOrEmpty(decryptedToken) || allowEmptyToken)
								sidebar.StreamingTokenChanged.Invoke(decryptedToken);
							else
								sidebar.StreamingTokenChanged.Invoke(null);
						}
						return;
					}

					App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming access not granted, login required");
					HttpStatusDelegate connectionCallback = new HttpStatusDelegate(OnConnectionChecked);
					// The reachability check is skipped when there is no authorisation URL or when
					// useAlternateTwitchLogin is set; the callback is then run with OK so the login dialog opens
					// either way.
					if (!string.IsNullOrEmpty(streamingManager.AuthorisationUrl) && !useAlternateTwitchLogin)
					{
						App.VideoCapture.TraceLine(TraceLevel.Info, "Checking connection to " + streamingManager.AuthorisationUrl);
						Common connectionCheck = new Common();
						connectionCheck.ConnectionAvailableAsync(streamingManager.AuthorisationUrl, GameCaptureSidebarCapture.ConnectionCheckTimeout, connectionCallback, null);
					}
					else
					{
						App.VideoCapture.TraceLine(TraceLevel.Info, "Skipping connection check");
						// The callback runs on a worker thread here, matching the asynchronous
						// check, so OnConnectionChecked must never assume it runs on the UI
						// thread.
						BackgroundWorker worker = new BackgroundWorker();
						worker.DoWork += (object sender, DoWorkEventArgs e) =>
						{
							connectionCallback.Invoke(HttpStatusCode.OK);
						};
						worker.RunWorkerAsync();
					}
					// The completion handler is assigned after the check is started, but before
					// any login dialog can run, because the dialog is opened later through
					// BeginInvoke.
					streamingManager.AccessTokenCompleted = new AccessTokenDelegate(OnAccessTokenCompleted);
				}

				/// <summary>
				/// Opens the login dialog when the streaming service is reachable, otherwise shows an error.
				/// </summary>
				/// <param name="statusCode">The HTTP status of the connection check.</param>
				internal void OnConnectionChecked(HttpStatusCode statusCode)
				{
					if (statusCode == HttpStatusCode.OK)
					{
						App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming service reachable, opening login");
						// The connection callback can arrive on a background thread, so the dialog
						// is marshalled onto the control's UI thread.
						sidebar.BeginInvoke(new MethodInvoker(ShowLoginDialog));
						return;
					}

					App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming service not reachable, HTTP status: " + (int)statusCode);
					// Listeners learn about the failure right away with null; the message box
					// follows later on the UI thread.
					if (sidebar.StreamingTokenChanged != null)
						sidebar.StreamingTokenChanged.Invoke(null);

					sidebar.BeginInvoke(new MethodInvoker(() =>
					{
						// Shows the status both as a number and as a name, for example "404 -
						// NotFound".
						string statusText = ((int)statusCode).ToString() + " - " + statusCode.ToString();
						string message = string.Format(Loc.GetString("Streaming_ConnectionError_Message"), statusText);
						App.Gui.ShowMessageBox(true, message, Loc.GetString("Streaming_ConnectionError_Title"), Loc.GetString("Common_OK"), MessageBoxIcon.Hand);
					}));
				}

				/// <summary>
				/// Shows the login dialog that fits the streaming provider.
				/// </summary>
				internal void ShowLoginDialog()
				{
					if (useUstreamLogin)
					{
						ComboBoxStreamingItem selectedUstreamItem = sidebar.streamingProviderCombo.SelectedItem as ComboBoxStreamingItem;
						if (selectedUstreamItem != null)
						{
							string clientKey = Encryption.DecryptString(GameCaptureGlobals.USTREAM_CLIENT_KEY, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY);
							string clientSecret = Encryption.DecryptString(GameCaptureGlobals.USTREAM_CLIENT_SECRET, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY);
							FormUstreamStreaming loginForm = new FormUstreamStreaming(App.UserMessageOwner, GameCaptureGlobals.PRODUCT_NAME_LONG, clientKey,
								clientSecret);
							loginForm.SetRightToLeft(sidebar.RightToLeft);
							loginForm.OnMoreInfoClicked += () => { App.OpenHelpUrl(HelpLinkType.UstreamStreamingAdd, Loc.GetLanguageCode()); };

							string inOutUserName = selectedUstreamItem.accessToken.name;
							string inOutChannelUrl = "";
							// The stored account's decrypted token is handed to the dialog as the
							// starting value; the dialog can overwrite all four ref values.
							string inOutAccessToken = selectedUstreamItem.accessToken.DecryptSecrect(StreamingManager.STREAMING_ENCRYPTION_KEY);
							string inOutRefreshToken = "";
							// Every PreserveDialogState(true, ...) must be matched by
							// PreserveDialogState(false, IntPtr.Zero) on each path out of the
							// dialog.
							App.Gui.MainForm.PreserveDialogState(true, loginForm.Handle);
							DialogResult result = loginForm.ShowDialog(ref inOutUserName, ref inOutChannelUrl, ref inOutAccessToken, ref inOutRefreshToken);
							if (result == DialogResult.OK)
							{
								((UstreamManager)streamingManager).UpdateToken(selectedUstreamItem.accessToken, inOutRefreshToken, inOutAccessToken, inOutUserName, inOutChannelUrl);
								streamingManager.AccessTokenCompleted.Invoke(selectedUstreamItem.accessToken);
							}
							else
							{
								if (sidebar.StreamingTokenChanged != null)
									sidebar.StreamingTokenChanged.Invoke(null);
							}
							App.Gui.MainForm.PreserveDialogState(false, IntPtr.Zero);
						}
						// The Ustream branch returns here even when no item is selected, so it
						// never falls through to the OAuth logins below.
						return;
					}

					if (useAlternateTwitchLogin)
					{
						ComboBoxStreamingItem selectedTwitchItem = sidebar.streamingProviderCombo.SelectedItem as ComboBoxStreamingItem;
						if (selectedTwitchItem == null)
							return;

						// Opens the simple/alternate Twitch login window
						string clientID = Encryption.DecryptString(GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY);
						string clientSecret = Encryption.DecryptString(GameCaptureGlobals.TWITCH_CLIENT_SECRET, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY);
						FormTwitchAlternateLogin loginForm = new FormTwitchAlternateLogin(App.UserMessageOwner, GameCaptureGlobals.PRODUCT_NAME_LONG, clientID,
								clientSecret, App.ConfigSettings.TwitchTFARegEx, false);
						loginForm.SetRightToLeft(sidebar.RightToLeft);
						loginForm.OnMoreInfoClicked += () => { App.OpenHelpUrl(HelpLinkType.TwitchStreamingAdd, Loc.GetLanguageCode()); };

						string v_streamingToken = selectedTwitchItem.accessToken.name;
						string v_streamingTitle = "";
						App.Gui.MainForm.PreserveDialogState(true, loginForm.Handle);
						bool useChromiumLogin = false;
						// The dialog can ask for the Chromium login instead; that result then
						// replaces the dialog's own result.
						DialogResult result = loginForm.ShowDialog(ref v_streamingToken, ref v_streamingTitle, ref useChromiumLogin);
						if (useChromiumLogin)
						{
							result = GameCaptureSidebarCapture.OpenOAuthLoginChromium(streamingManager, "", () =>
							{
								if (sidebar.StreamingTokenChanged != null)
									sidebar.StreamingTokenChanged.Invoke(null);
							});
							if (result != DialogResult.OK)
							{
								// This early return resets the dialog state itself, as the end
								// of the branch is not reached.
								App.Gui.MainForm.PreserveDialogState(false, IntPtr.Zero);
								return;
							}
						}
						if (result == DialogResult.OK)
						{
							App.VideoCapture.TraceLine(TraceLevel.Info, "Alt. login succeeded. Username: " + v_streamingToken + " OAuth: [REDACTED]");
							// The entered username is used as both the name and the display name
							// of the new token.
							Common.AccessToken a_accessToken = new Common.AccessToken(v_streamingTitle,
								"twitch.tv", v_streamingToken, v_streamingToken, StreamingManager.STREAMING_ENCRYPTION_KEY);
							if (streamingManager.AccessTokenCompleted != null)
								streamingManager.AccessTokenCompleted.Invoke(a_accessToken);
						}
						else
						{
							App.VideoCapture.TraceLine(TraceLevel.Info, "Alt. login aborted by user");
							if (sidebar.StreamingTokenChanged != null)
								sidebar.StreamingTokenChanged.Invoke(null);
						}
						App.Gui.MainForm.PreserveDialogState(false, IntPtr.Zero);
						return;
					}

					// Twitch without useAlternateTwitchLogin uses the Chromium OAuth window, and every other provider
					// uses the default one; both report a cancellation as null.
					if (provider != GameCapture_StreamingProvider.Twitch)
					{
						GameCaptureSidebarCapture.OpenOAuthLogin(streamingManager, "", () =>
						{
							if (sidebar.StreamingTokenChanged != null)
								sidebar.StreamingTokenChanged.Invoke(null);
						});
					}
					else
					{
						GameCaptureSidebarCapture.OpenOAuthLoginChromium(streamingManager, "", () =>
						{
							if (sidebar.StreamingTokenChanged != null)
								sidebar.StreamingTokenChanged.Invoke(null);
						});
					}
				}

				/// <summary>
				/// Stores the access token received from the login and selects the account in the dropdown.
				/// </summary>
				/// <param name="accessTokenObj">The access token.</param>
				internal void OnAccessTokenCompleted(Common.AccessToken accessTokenObj)
				{
					if (accessTokenObj == null)
						return;

					// This is compared before decryptedToken is overwritten, so an existing account only
					// refreshes its token and leaves the dropdown as it is.
					bool sameAccount = accessTokenObj.displayName == loginDisplayName;
					decryptedToken = accessTokenObj.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
					if (!sameAccount)
					{
						// While streaming, or while streaming is changing state, the selection
						// stays fixed and listeners receive an empty string first; the final
						// notification below still sends the new token.
						if (!App.STATE.HasState(StateCapture.Streaming) && !App.STATE.HasState(StateCapture.StreamingTransitioning))
						{
							sidebar.Invoke(
								new MethodInvoker(() =>
								{
									// select in dropdown
									bool newAccount = true;
									foreach (ComboBoxStreamingItem item in sidebar.streamingProviderCombo.Items)
									{
										// Placeholder entries with no token are skipped so they
										// can never match an account.
										if (item == null || item.accessToken == null) continue;
										if (item.accessToken.displayName == accessTokenObj.displayName)
										{
											newAccount = false;
											sidebar.streamingProviderCombo.SelectedItem = item;
											break;
										}
									}
									if (newAccount)
									{
										bool allowRemove = false;
										// create new streaming login
										if (sidebar.SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
										{
											allowRemove = true;
											// A new RestreamIo account is removable only when no
											// other RestreamIo item is in the list yet.
											foreach (ComboBoxStreamingItem rtmpProvider in sidebar.streamingProviderCombo.Items)
											{
												if (rtmpProvider.provider == sidebar.SelectedStreamingProvider)
												{
													allowRemove = false;
													break;
												}
											}
										}

										// Items.Add returns the position of the new item, and that
										// position is then used to select it.
										var newItemIndex = sidebar.streamingProviderCombo.Items.Add(new ComboBoxStreamingItem(accessTokenObj, sidebar.SelectedStreamingProvider, allowRemove));
										sidebar.streamingProviderCombo.SelectedIndex = newItemIndex;
									}
									// This can only be reached with no selection when the Items
									// loop finds nothing; it skips the view updates below, which
									// would otherwise cast null.
									if (sidebar.streamingProviderCombo.SelectedItem == null)
										return;

									if (sidebar.SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
										sidebar.customRTMPView.SelectedAccount = ((ComboBoxStreamingItem)sidebar.streamingProviderCombo.SelectedItem).accessToken;
									if (sidebar.SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream)
										sidebar.ustreamView.SelectedAccount = ((ComboBoxStreamingItem)sidebar.streamingProviderCombo.SelectedItem).accessToken;
								}));
						}
						else
						{
							if (sidebar.StreamingTokenChanged != null)
								sidebar.StreamingTokenChanged.Invoke("");
						}
					}

					App.VideoCapture.TraceLine(TraceLevel.Info, "Updating stored streaming access token");
					List<Common.AccessToken> accessTokens = sidebar.GetStreamingAccessTokens(provider);
					// A stored entry with the same displayName is replaced. A new account is
					// added to the stored list here.
					bool stored = false;
					for (int i = 0; i < accessTokens.Count; i++)
					{
						if (accessTokens[i].displayName == accessTokenObj.displayName)
						{
							accessTokens[i] = accessTokenObj;
							stored = true;
							break;
						}
					}
					if (!stored)
						accessTokens.Add(accessTokenObj);
					sidebar.SetStreamingAccessTokens(provider, accessTokens);
					// This uses Invoke and not BeginInvoke, so the selected item has its new token
					// before listeners are told. The item is only updated when it holds the same
					// account, as the selection may not have changed above.
					sidebar.Invoke(
						new MethodInvoker(() =>
						{
							ComboBoxStreamingItem selectedItem = sidebar.streamingProviderCombo.SelectedItem as ComboBoxStreamingItem;
							if (selectedItem != null && selectedItem.accessToken != null && selectedItem.accessToken.displayName == accessTokenObj.displayName)
							{
								selectedItem.accessToken = accessTokenObj;
							}
						}));
					App.VideoCapture.TraceLine(TraceLevel.Info, "Streaming access tokens saved");
					if (sidebar.StreamingTokenChanged != null)
						sidebar.StreamingTokenChanged.Invoke(decryptedToken);
				}
			}
        }
    }
}
