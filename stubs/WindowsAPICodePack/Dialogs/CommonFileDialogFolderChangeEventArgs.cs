// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFolderChangeEventArgs
// (WindowsAPICodePack, not served): the folder a common dialog goes to; Cancel refuses it.
using System.ComponentModel;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public class CommonFileDialogFolderChangeEventArgs : CancelEventArgs
	{
		public CommonFileDialogFolderChangeEventArgs(string folder)
		{
			Folder = folder;
		}

		public string Folder { get; set; }
	}
}
