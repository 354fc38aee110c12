// Stand-in for Obvoto.BaseClasses.Upload.UploadSettings (the maker's framework library, not served):
// the settings of one upload or export of a clip, as the settings keep them, and the files it hands
// on to the upload attached after it, within the size and length limits of the service it goes to.
using System.Collections.Generic;

namespace Obvoto.BaseClasses.Upload
{
	public partial class UploadSettings
	{
		public string title = "";
		public string description = "";
		public string clipDir = "";

		public virtual void Reset()
		{
			title = "";
			description = "";
			clipDir = "";
		}

		public List<string> outFilePathes = new List<string>();
		public long maxSize = long.MaxValue;
		public long maxDurationMs = long.MaxValue;
		public string url = "";
	}
}
