// Stand-in for Obvoto.BaseClasses.Twitter.TwitterUploadForm (the maker's framework library, not
// served): the dialog that signs in to Twitter and asks for the tweet. Sign-in services are not
// stood in for: the dialog is refused (Cancel), the accounts stay as they were and nothing is sent.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Twitter
{
	public partial class TwitterUploadForm
	{
		public TwitterUploadForm(TwitterManager manager)
		{
		}

		public string ProductNameString { get; set; }
		public string Message { get; set; }
		public List<Common.AccessToken> AccessTokens { get; set; }
		public string SelectedScreenName { get; set; }
		public List<Common.ProviderInfo> ProviderInfos { get; set; }
		public int SelectedProviderId { get; set; }
		public string PinSearchPattern { get; set; }
		public string ProviderUrl { get; set; }

		public DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
