// Stand-in for Obvoto.BaseClasses.Upload.UploadManager (the maker's framework library, not served):
// one upload or export of a clip to a sharing service, as the settings keep it. The job runs on a
// worker thread, reports its progress (0..100) and its end (with its status and message), and, when
// it finishes, hands its output files to the manager attached after it (a remux followed by an upload
// or a shell action). What a job does is its subclass's work; a plain manager only stands for a saved
// upload and has nothing to run. The upload services are not reachable here.
using System;
using System.Threading;

namespace Obvoto.BaseClasses.Upload
{
	public partial class UploadManager
	{
		public long ClipId { get; set; }
		public int ProviderId { get; set; }
		public System.Guid UploadGuid { get; set; }
		public System.Guid ParentGuid { get; set; }
		public UploadStatus UploadStatus { get; set; }
		public string StatusMessage { get; set; } = "";
		public UploadSettings UploadSettings { get; set; } = new UploadSettings();
		public bool IsSubProcess { get; set; }
		public bool IsSelectedUpload { get; set; }
		public bool ShowProgress { get; set; }
		// Set when the user clears the finished upload from the list.
		public bool StatusCleared { get; private set; }

		public void SetStatusCleared()
		{
			StatusCleared = true;
		}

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
