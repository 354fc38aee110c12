namespace Obvoto.BaseClasses.Upload
{
	public partial class UploadManager
	{
		// How far the upload is (percent).
		public int Progress { get; set; }

		public bool IsActive
		{
			get
			{
				return UploadStatus == UploadStatus.PENDING || UploadStatus == UploadStatus.Connecting
					|| UploadStatus == UploadStatus.Loading || UploadStatus == UploadStatus.Uploading;
			}
		}
	}
}
