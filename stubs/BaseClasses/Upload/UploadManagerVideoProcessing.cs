// Stand-in for Obvoto.BaseClasses.Upload.UploadManagerVideoProcessing (the maker's framework library,
// not served): an upload job that produces a video file; once the file is written, the check its
// owner hooks in (size and length limits of the service it goes to) decides the job's end status.
namespace Obvoto.BaseClasses.Upload
{
	public delegate UploadStatus UploadManagerDelegate(UploadManager manager);

	public abstract partial class UploadManagerVideoProcessing : UploadManager
	{
		public UploadManagerDelegate del_OnUploadFileFinished;

		protected UploadManagerVideoProcessing(int providerId)
			: base(providerId)
		{
		}

		protected sealed override UploadStatus Process()
		{
			UploadStatus status = ProcessVideo();
			if (status == UploadStatus.Finished && del_OnUploadFileFinished != null)
			{
				UploadStatus = status;
				status = del_OnUploadFileFinished(this);
			}
			return status;
		}

		/// <summary>Writes the video file on the worker thread; returns the status it ends with.</summary>
		protected abstract UploadStatus ProcessVideo();
	}
}
