// Stand-in for Obvoto.BaseClasses.Streaming.Dailymotion.DailymotionManager (the maker's framework
// library, not served): Dailymotion live streaming, not reachable here (see StreamingManager).
using System.Collections.Generic;

namespace Obvoto.BaseClasses.Streaming.Dailymotion
{
	public partial class DailymotionManager : StreamingManager
	{
		public DailymotionManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}

		/// <summary>
		/// The categories by id; none, as the service is not reachable.
		/// </summary>
		public Dictionary<string, string> GetVideoCategories(string accessToken)
		{
			return new Dictionary<string, string>();
		}
	}
}
