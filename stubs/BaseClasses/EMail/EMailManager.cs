// Stand-in for Obvoto.BaseClasses.EMail.EMailManager (the maker's framework library, not served):
// sends a clip or its link by e-mail through the system's mail program (Simple MAPI, Windows only).
// No mail program is reachable here: the job ends as not allowed ("not available").
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.EMail
{
	public partial class EMailManager : UploadManager
	{
		public EMailManager(int providerId)
			: base(providerId)
		{
		}
	}
}
