// Stand-in for Obvoto.BaseClasses.Upload.UploadManager (the maker's framework library, not served):
// one upload of a clip to a sharing service, as the settings keep it. The upload services are not
// reachable here.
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
	}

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
	}
}
