// Stand-in for Obvoto.BaseClasses.Upload.UploadManager (the maker's framework library, not served),
// the running part: an upload or export job runs on a worker thread, reports its progress (0..100)
// and its end, and, when it finishes, hands its output files to the manager attached after it
// (a remux followed by an upload or a shell action). Its end is reported with its status and message. What a job does is its subclass's work; a
// plain manager only stands for a saved upload and has nothing to run.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Obvoto.BaseClasses.Upload
{
	public partial class UploadSettings
	{
		public List<string> outFilePathes = new List<string>();
		public long maxSize = long.MaxValue;
		public long maxDurationMs = long.MaxValue;
		public string url = "";
	}

	public partial class UploadManager
	{
		private volatile bool canceled;

		public event UploadEventHandler ProgressChanged;
		public event UploadEventHandler Finished;

		public UploadManager()
		{
		}

		public UploadManager(int providerId)
		{
			ProviderId = providerId;
		}

		public int Progress { get; private set; }
		public UploadManager ChildManager { get; set; }
		public UploadManager ParentManager { get; set; }
		public bool IsSplitpoint { get; set; }
		public string UploadUrl { get; protected set; }
		public string VideoId { get; protected set; }
		public bool hasBeenStarted { get; private set; }

		public bool IsActive
		{
			get
			{
				return UploadStatus == UploadStatus.PENDING || UploadStatus == UploadStatus.Connecting
					|| UploadStatus == UploadStatus.Loading || UploadStatus == UploadStatus.Uploading;
			}
		}

		protected bool Canceled
		{
			get { return canceled; }
		}

		public virtual void Init()
		{
			UploadGuid = Guid.NewGuid();
			UploadStatus = UploadStatus.PENDING;
		}

		public void SetUploadSettings(UploadSettings settings)
		{
			UploadSettings = settings;
		}

		/// <summary>Runs the given manager with this one's output once this one has finished.</summary>
		public void AttachManager(UploadManager manager)
		{
			ChildManager = manager;
			manager.ParentManager = this;
			manager.ParentGuid = UploadGuid;
			manager.IsSubProcess = true;
			if (manager.UploadStatus == UploadStatus.NotStarted)
				manager.UploadStatus = UploadStatus.PENDING;
		}

		public void CancelUpload(string message)
		{
			canceled = true;
			if (!IsActive)
				return;
			StatusMessage = message ?? "";
			UploadStatus = UploadStatus.Canceled;
			if (!hasBeenStarted)
				OnFinished();
			if (ChildManager != null)
				ChildManager.CancelUpload(message);
		}

		/// <summary>Starts the job on a worker thread.</summary>
		public void UploadFile()
		{
			if (hasBeenStarted || canceled)
				return;
			hasBeenStarted = true;
			UploadStatus = UploadStatus.Uploading;
			SetProgress(0);
			new Thread(Run) { IsBackground = true, Name = GetType().Name }.Start();
		}

		private void Run()
		{
			UploadStatus status;
			try
			{
				status = Process();
			}
			catch (Exception ex)
			{
				StatusMessage = ex.Message;
				status = UploadStatus.Failed;
			}
			if (canceled)
				status = UploadStatus.Canceled;
			UploadStatus = status;
			if (status == UploadStatus.Finished)
				SetProgress(100);
			OnFinished();
			if (ChildManager == null)
				return;
			if (status == UploadStatus.Finished)
			{
				if (ChildManager.UploadSettings.outFilePathes.Count == 0)
					ChildManager.UploadSettings.outFilePathes.AddRange(UploadSettings.outFilePathes);
				ChildManager.UploadFile();
			}
			else
			{
				ChildManager.CancelUpload(StatusMessage);
			}
		}

		/// <summary>The job itself, on the worker thread; returns the status it ends with.</summary>
		protected virtual UploadStatus Process()
		{
			StatusMessage = "not available";
			return UploadStatus.NotAllowed;
		}

		protected void SetProgress(int progress)
		{
			Progress = Math.Max(0, Math.Min(100, progress));
			ProgressChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnFinished()
		{
			Finished?.Invoke(this, new EventArgs<UploadStatus, string>(UploadStatus, StatusMessage));
		}
	}
}
