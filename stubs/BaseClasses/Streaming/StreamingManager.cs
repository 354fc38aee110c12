// Stand-in for Obvoto.BaseClasses.Streaming.StreamingManager (the maker's framework library, not
// served): the account, channel and server services of a streaming platform and its web login. The
// platforms' services are not reachable here: sign-in is refused (every navigation of the login
// dialog ends the login as failed), and every request, ending a broadcast included, answers "not
// available" from a worker, without calling out. A custom RTMP server has no account service: its
// manager answers its token as valid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Streaming
{
	public delegate void AccessTokenDelegate(Common.AccessToken accessToken);
	public delegate void StreamingStatisticsDelegate(StreamingStatistics statistics);

	public partial class StreamingManager
	{
		public const string STREAMING_ENCRYPTION_KEY = "STREAMING_ENCRYPTION_KEY";

		protected readonly string clientId;
		protected readonly string clientSecret;

		public AccessTokenDelegate AccessTokenCompleted;
		public StringDelegate TokenRefreshedDelegate;

		public StreamingManager(string clientId = "", string clientSecret = "")
		{
			this.clientId = clientId;
			this.clientSecret = clientSecret;
		}

		public virtual string AuthorisationUrl { get { return ""; } }
		public virtual bool CanOpenChannelUrl { get { return false; } }

		// What the live stream is published to (Facebook); other platforms keep the defaults.
		public Facebook.FacebookPublishingType PublishingType { get; set; }
		public int DestinationType { get; set; }
		public string DestinationName { get; set; } = "";
		public int GroupPrivacy { get; set; }

		protected static void Answer(Action answer)
		{
			Task.Run(answer);
		}

		public virtual void ValidateAccessToken(string accessToken, BoolDelegate validated)
		{
			Answer(() => validated?.Invoke(false));
		}

		public void HasChannel(string accessToken, BoolDelegate hasChannel)
		{
			Answer(() => hasChannel?.Invoke(false));
		}

		public void LogoutUser(string accessToken, VoidDelegate done)
		{
			Answer(() => done?.Invoke());
		}

		public void UpdateChannel(string name, string accessToken, StreamingTags tags)
		{
		}

		public void UpdateStreamingChannel(string clientId, string productName, string encryptionKey, string appId, string appSecret, string accessToken, StreamingTags tags, StreamingServer server)
		{
		}

		public void SetStreamingLive(HttpStatusDelegate done)
		{
			Answer(() => done?.Invoke(HttpStatusCode.ServiceUnavailable));
		}

		public void GetStatistics(Common.AccessToken accessToken, StreamingStatisticsDelegate done)
		{
			Answer(() => done?.Invoke(null));
		}

		public DialogResult ShowLoginForm(string productName, string logoutUrl, VoidDelegate cancelled, IntPtrDelegate windowCreated)
		{
			cancelled?.Invoke();
			return DialogResult.Cancel;
		}

		public void OpenLiveStreamDashboardUrl(Common.AccessToken accessToken)
		{
		}

		public void OpenLiveStreamUrl(Common.AccessToken accessToken)
		{
		}

		public void OpenChannelUrl(Common.AccessToken accessToken)
		{
		}

		/// <summary>
		/// A server as the settings keep it: "name/url".
		/// </summary>
		public static StreamingServer ParseStreamingServerVersion(string text)
		{
			int slash = text.IndexOf('/');
			if (slash <= 0 || slash == text.Length - 1) return null;
			return new StreamingServer { name = text.Substring(0, slash), url_template = text.Substring(slash + 1) };
		}

		/// <summary>
		/// The platform's server list as last saved to the file; none when there is no file.
		/// </summary>
		public List<StreamingServer> GetServers(string serversFile, string clientId = "")
		{
			List<StreamingServer> servers = new List<StreamingServer>();
			if (!System.IO.File.Exists(serversFile)) return servers;
			foreach (string line in System.IO.File.ReadAllLines(serversFile))
			{
				StreamingServer server = ParseStreamingServerVersion(line.Trim());
				if (server != null) servers.Add(server);
			}
			return servers;
		}

		public void StopStreaming(string accessToken, bool waitForCompletion, HttpStatusDelegate answer)
		{
			Task.Run(() => answer?.Invoke(HttpStatusCode.ServiceUnavailable));
		}

		/// <summary>Size of the web-login window (the dialog's designer size).</summary>
		public virtual Size LoginFormSize
		{
			get { return new Size(600, 540); }
		}

		/// <summary>Whether the browser session's cookies are dropped before the login starts.</summary>
		public bool EndBrowserSession { get; set; }

		/// <summary>Whether cookies are kept from being stored during the login.</summary>
		public bool SuppressCookiePersist { get; set; }

		/// <summary>
		/// Decides from a page the login browser reached whether the sign-in succeeded; the
		/// stand-in has no sign-in service and refuses it.
		/// </summary>
		public virtual void HandleWebbrowserNavigated(Uri url, object state, string logoutUrl, Action succeeded, Action failed)
		{
			if (failed != null)
				failed();
		}
	}

	public partial class StreamingStatistics
	{
		public int numViews;
	}
}
