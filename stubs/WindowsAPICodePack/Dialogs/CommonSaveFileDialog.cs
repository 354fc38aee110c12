// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonSaveFileDialog (WindowsAPICodePack, not
// served): a WinForms SaveFileDialog.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public sealed class CommonSaveFileDialog : CommonFileDialog
	{
		public CommonSaveFileDialog()
		{
		}

		public CommonSaveFileDialog(string name)
			: base(name)
		{
		}

		protected override CommonDialog CreateDialog()
		{
			var dialog = new SaveFileDialog();
			dialog.Title = Title;
			dialog.InitialDirectory = InitialFolder(InitialDirectory);
			dialog.RestoreDirectory = RestoreDirectory;
			dialog.FileName = DefaultFileName;
			dialog.DefaultExt = DefaultExtension;
			dialog.AddExtension = !string.IsNullOrEmpty(DefaultExtension);
			dialog.Filter = FilterString;
			return dialog;
		}

		protected override bool TakeResult(CommonDialog dialog)
		{
			string file = ((SaveFileDialog)dialog).FileName;
			// A refused folder here turns an already confirmed save into Cancel; the Code Pack
			// asks while the user browses.
			if (!OnFolderChanging(Path.GetDirectoryName(file)))
				return false;
			FileName = file;
			return true;
		}
	}
}
