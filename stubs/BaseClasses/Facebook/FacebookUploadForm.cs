// Stand-in for Obvoto.BaseClasses.Facebook.FacebookUploadForm (the maker's framework library, not
// served): the dialog that signs in to Facebook and asks what to post. Sign-in services are not
// stood in for: the dialog is refused (Cancel) and nothing is posted.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookUploadForm
	{
		public FacebookUploadForm(FacebookManager manager)
		{
		}

		public List<Common.ProviderInfo> ProviderInfos { get; set; }
		public int SelectedProviderId { get; set; }
		public string ProductNameString { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public bool ForceMediaUpload { get; set; }
		public List<Common.AccessToken> FacebookAccessTokens { get; set; }
		public string SelectedAccount { get; set; }
		public Common.AccessToken AccessToken { get; set; }
		public FacebookPrivacy PrivacyLevel { get; set; }
		public bool ReUpload { get; set; }

		public DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
