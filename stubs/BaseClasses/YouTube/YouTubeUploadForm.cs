// Stand-in for Obvoto.BaseClasses.YouTube.YouTubeUploadForm (the maker's framework library, not
// served): the dialog that signs in to YouTube and asks for the upload's details. Sign-in services
// are not stood in for: the dialog is refused (Cancel) and no upload starts.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.YouTube
{
	public partial class YouTubeUploadForm
	{
		public YouTubeUploadForm(YouTubeManagerV3 manager)
		{
		}

		public string YouTubeApplicationName { get; set; }
		public string DeveloperKey { get; set; }
		public string ApplicationLanguage { get; set; }
		public string ProductNameString { get; set; }
		public string OutputFilePath { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Tags { get; set; }
		public bool PrivateFlag { get; set; }
		public bool AddToObvotoGamingVisible { get; set; }
		public bool AddToObvotoGaming { get; set; }
		public int ChunkSizeBytes { get; set; }
		public string SelectedAccount { get; set; }
		public string SelectedCategory { get; set; }
		public string FallbackSelectedCategory { get; set; }
		public List<Common.AccessToken> YouTubeAccessTokens { get; set; }

		public DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
