// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library), the members the edit
// sidebar calls: the share targets an upload dialog offers.
namespace Obvoto.BaseClasses
{
	public partial class Common
	{
		/// <summary>
		/// One share target of an upload dialog: the service, its name, the address of a clip
		/// already shared there, and whether that address is posted instead of uploading again.
		/// </summary>
		public partial class ProviderInfo
		{
			[System.Flags]
			public enum ProviderFlags
			{
				None = 0,
				DirectLink = 1
			}

			public int providerId;
			public string providerName;
			public string providerUrl;
			public ProviderFlags providerFlags;

			public ProviderInfo(int providerId, string providerName, string providerUrl, ProviderFlags providerFlags)
			{
				this.providerId = providerId;
				this.providerName = providerName;
				this.providerUrl = providerUrl;
				this.providerFlags = providerFlags;
			}
		}
	}
}
