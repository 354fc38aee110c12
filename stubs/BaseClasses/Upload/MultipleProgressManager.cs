// Stand-in for Obvoto.BaseClasses.Upload.MultipleProgressManager (the maker's framework library, not
// served): the uploads and exports of one sharing service, as the upload list shows them. Managers
// are attached to it, and it forwards each manager's progress with itself as the sender, each
// finished upload with the manager as the sender, and the end once none is running.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvoto.BaseClasses.Upload
{
	public partial class MultipleProgressManager
	{
		public UploadEventHandler UploadProgressHandler;
		public UploadEventHandler UploadFinishedHandler;
		public UploadEventHandler UploadFinishedHandlerOverall;

		public List<UploadManager> UploadManagers { get; } = new List<UploadManager>();

		/// <summary>
		/// The upload marked as selected, else the latest one; null while there is none.
		/// </summary>
		public UploadManager SelectedUploadManager
		{
			get
			{
				UploadManager result = null;
				foreach (UploadManager manager in UploadManagers)
					if (result == null || !result.IsSelectedUpload)
						result = manager;
				return result;
			}
		}

		/// <summary>
		/// Percent of the uploads that have ended (finished, failed, stopped or canceled).
		/// </summary>
		public int OverallProgress
		{
			get
			{
				if (UploadManagers.Count == 0)
					return 0;
				int ended = 0;
				foreach (UploadManager manager in UploadManagers)
					if (manager.UploadStatus >= UploadStatus.Stopped)
						ended++;
				return ended * 100 / UploadManagers.Count;
			}
		}

		public void CancelAllUploads()
		{
			foreach (UploadManager manager in UploadManagers)
				if (manager.UploadStatus < UploadStatus.Stopped)
					manager.UploadStatus = UploadStatus.Canceled;
			UploadFinishedHandlerOverall?.Invoke(this, System.EventArgs.Empty);
		}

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
