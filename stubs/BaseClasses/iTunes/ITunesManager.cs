// Stand-in for Obvoto.BaseClasses.iTunes.ITunesManager (the maker's framework library, not served):
// adds an exported clip to the iTunes library, which is not stood in for (see iTunesHelper): the job
// ends as not allowed.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.iTunes
{
	public partial class ITunesManager : UploadManager
	{
		public ITunesManager(int providerId)
			: base(providerId)
		{
		}
	}
}
