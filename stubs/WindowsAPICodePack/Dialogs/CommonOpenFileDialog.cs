// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog (WindowsAPICodePack, not
// served): a WinForms OpenFileDialog, or a FolderBrowserDialog when it picks folders.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public sealed class CommonOpenFileDialog : CommonFileDialog
	{
		private string[] fileNames = new string[0];

		public CommonOpenFileDialog()
		{
		}

		public CommonOpenFileDialog(string name)
			: base(name)
		{
		}

		public bool IsFolderPicker { get; set; }
		public bool Multiselect { get; set; }

		public IEnumerable<string> FileNames
		{
			get { return fileNames; }
		}

		protected override CommonDialog CreateDialog()
		{
			if (IsFolderPicker)
			{
				// Folders are picked here with the WinForms tree browser, which ignores Filters,
				// Multiselect and RestoreDirectory; the Code Pack uses the shell's Open dialog set
				// to pick folders.
				var browser = new FolderBrowserDialog();
				browser.Description = Title;
				browser.ShowNewFolderButton = true;
				if (InitialFolder(InitialDirectory) != null)
					browser.SelectedPath = InitialDirectory;
				return browser;
			}

			var dialog = new OpenFileDialog();
			dialog.Title = Title;
			dialog.InitialDirectory = InitialFolder(InitialDirectory);
			dialog.RestoreDirectory = RestoreDirectory;
			dialog.Multiselect = Multiselect;
			dialog.Filter = FilterString;
			return dialog;
		}

		protected override bool TakeResult(CommonDialog dialog)
		{
			if (IsFolderPicker)
			{
				// The folder browser reports only the folder it ends on: that is the folder change.
				string folder = ((FolderBrowserDialog)dialog).SelectedPath;
				if (!OnFolderChanging(folder))
					return false;
				fileNames = new[] { folder };
			}
			else
			{
				var open = (OpenFileDialog)dialog;
				if (!OnFolderChanging(Path.GetDirectoryName(open.FileName)))
					return false;
				fileNames = open.FileNames;
			}
			FileName = fileNames.Length > 0 ? fileNames[0] : null;
			return true;
		}
	}
}
