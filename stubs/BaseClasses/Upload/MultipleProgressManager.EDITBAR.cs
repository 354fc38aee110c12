// Stand-in for Obvoto.BaseClasses.Upload.MultipleProgressManager (the maker's framework library, not
// served), the part the edit sidebar calls: managers are attached to it, and it forwards each
// manager's progress with itself as the sender, each finished upload with the manager as the
// sender, and the end once none is running.
using System;
using System.Linq;

namespace Obvoto.BaseClasses.Upload
{
	public partial class MultipleProgressManager
	{
		public int CountActive
		{
			get { return UploadManagers.ToArray().Count(x => x.IsActive); }
		}

		public void AttachUploadManager(UploadManager manager)
		{
			if (manager == null || UploadManagers.Contains(manager))
				return;
			UploadManagers.Add(manager);
			manager.ProgressChanged += Manager_ProgressChanged;
			manager.Finished += Manager_Finished;
		}

		public bool IsClipUploading(long clipId)
		{
			return UploadManagers.ToArray().Any(x => x.IsActive && x.ClipId == clipId);
		}

		public int NumUploadsWithProviderId(int providerId)
		{
			return UploadManagers.ToArray().Count(x => x.IsActive && x.ProviderId == providerId);
		}

		private void Manager_ProgressChanged(object sender, EventArgs e)
		{
			UploadProgressHandler?.Invoke(this, e);
		}

		private void Manager_Finished(object sender, EventArgs e)
		{
			UploadFinishedHandler?.Invoke(sender, e);
			if (CountActive == 0)
				UploadFinishedHandlerOverall?.Invoke(this, e);
		}
	}
}
