// Stand-in for Obvoto.BaseClasses.Upload.MultipleProgressManager (the maker's framework library,
// not served): the uploads of one share provider (or of all) seen as one: how many run, their
// overall progress, and the handlers told of progress and ends.
using System.Collections.Generic;
using System.Linq;

namespace Obvoto.BaseClasses.Upload
{
	public partial class MultipleProgressManager
	{
		private readonly List<UploadManager> uploadManagers = new List<UploadManager>();

		public UploadEventHandler UploadProgressHandler;
		public UploadEventHandler UploadFinishedHandler;
		public UploadEventHandler UploadFinishedHandlerOverall;

		public void AttachUploadManager(UploadManager uploadManager)
		{
			if (uploadManager != null && !uploadManagers.Contains(uploadManager)) uploadManagers.Add(uploadManager);
		}

		public List<UploadManager> UploadManagers
		{
			get { return new List<UploadManager>(uploadManagers); }
		}

		public UploadManager SelectedUploadManager
		{
			get { return uploadManagers.FirstOrDefault(m => m.IsSelectedUpload) ?? uploadManagers.LastOrDefault(); }
		}

		public int CountActive
		{
			get { return uploadManagers.Count(m => m.IsActive); }
		}

		// The mean progress of the running uploads (percent); 0 when none runs.
		public int OverallProgress
		{
			get
			{
				List<UploadManager> active = uploadManagers.Where(m => m.IsActive).ToList();
				return active.Count == 0 ? 0 : (int)active.Average(m => m.Progress);
			}
		}

		public bool IsClipUploading(long clipId)
		{
			return uploadManagers.Any(m => m.IsActive && m.ClipId == clipId);
		}

		public int NumUploadsWithProviderId(int providerId)
		{
			return uploadManagers.Count(m => m.IsActive && m.ProviderId == providerId);
		}

		public void CancelAllUploads()
		{
			foreach (UploadManager uploadManager in uploadManagers.Where(m => m.IsActive).ToList())
			{
				uploadManager.UploadStatus = UploadStatus.Canceled;
				UploadFinishedHandler?.Invoke(uploadManager, System.EventArgs.Empty);
			}
			UploadFinishedHandlerOverall?.Invoke(this, System.EventArgs.Empty);
		}
	}
}
