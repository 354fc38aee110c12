// Stand-in for Obvoto.BaseClasses.Upload.MultipleProgressManager (the maker's framework library, not
// served): the uploads and exports of one sharing service, as the upload list shows them. This part
// holds the members the controls (ShareItemBox, UploadItemBox) call.
using System.Collections.Generic;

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
	}
}
