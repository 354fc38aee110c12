// Stand-in for Obvoto.BaseClasses.Streaming.Twitch.TwitchManager (the maker's framework library,
// not served): Twitch live streaming. Twitch's services are not reachable here (see
// StreamingManager): the server lists hold what was last saved with the settings; the ingest-server
// list address the main window sets from the remote configuration is kept, the service is not
// called.
using System.Collections.Generic;

namespace Obvoto.BaseClasses.Streaming.Twitch
{
	public partial class TwitchManager : StreamingManager
	{
		public TwitchManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}

		/// <summary>
		/// Fills the server lists (live, beta, alpha, test) from the saved "name/url" lines; with
		/// no download, the live list is what the settings hold.
		/// </summary>
		public static void GetStreamingServers(string clientId, string clientSecret, bool useSavedServers, string savedServers, bool allowUnknownServers, bool refresh,
			ref List<StreamingServer> servers, ref List<StreamingServer> serversBeta, ref List<StreamingServer> serversAlpha, ref List<StreamingServer> serversTest)
		{
			servers = new List<StreamingServer>();
			serversBeta = new List<StreamingServer>();
			serversAlpha = new List<StreamingServer>();
			serversTest = new List<StreamingServer>();
			if (!useSavedServers || string.IsNullOrEmpty(savedServers)) return;
			foreach (string line in savedServers.Split('\n'))
			{
				StreamingServer server = ParseStreamingServerVersion(line.Trim());
				if (server != null) servers.Add(server);
			}
		}

		public string IngestServersUrl { get; set; } = "";
	}
}
