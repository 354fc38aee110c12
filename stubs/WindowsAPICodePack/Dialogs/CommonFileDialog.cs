// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog (WindowsAPICodePack, not served):
// the common file dialogs over the WinForms Open/Save/FolderBrowser dialogs, which every platform
// that runs WinForms has.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public enum CommonFileDialogResult
	{
		None = 0,
		Ok = 1,
		Cancel = 2
	}

	public abstract class CommonFileDialog : IDisposable
	{
		private readonly Collection<CommonFileDialogFilter> filters = new Collection<CommonFileDialogFilter>();

		protected CommonFileDialog()
		{
		}

		protected CommonFileDialog(string title)
		{
			Title = title;
		}

		/// <summary>
		/// Always true here; the Code Pack answers false before Windows Vista.
		/// </summary>
		public static bool IsPlatformSupported
		{
			get { return true; }
		}

		public string Title { get; set; }
		public string InitialDirectory { get; set; }
		public bool RestoreDirectory { get; set; }
		public bool ShowHiddenItems { get; set; }
		public bool AllowPropertyEditing { get; set; }
		public string DefaultExtension { get; set; }
		public string DefaultFileName { get; set; }
		public string FileName { get; protected set; }
		public Collection<CommonFileDialogFilter> Filters { get { return filters; } }

		/// <summary>
		/// Raised at most once per ShowDialog, after the user confirms, from TakeResult; the Code
		/// Pack raises it for each folder the user opens while browsing.
		/// </summary>
		public event EventHandler<CommonFileDialogFolderChangeEventArgs> FolderChanging;

		/// <summary>Raises FolderChanging for a folder the user went to; false when a handler refuses it.</summary>
		protected bool OnFolderChanging(string folder)
		{
			var e = new CommonFileDialogFolderChangeEventArgs(folder);
			if (FolderChanging != null)
				FolderChanging(this, e);
			return !e.Cancel;
		}

		protected string FilterString
		{
			get { return string.Join("|", filters.Select(f => f.ToString()).ToArray()); }
		}

		protected abstract CommonDialog CreateDialog();
		protected abstract bool TakeResult(CommonDialog dialog);

		public CommonFileDialogResult ShowDialog()
		{
			return ShowDialog(IntPtr.Zero);
		}

		public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
		{
			using (CommonDialog dialog = CreateDialog())
			{
				Control owner = ownerWindowHandle == IntPtr.Zero ? null : Control.FromHandle(ownerWindowHandle);
				DialogResult result = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
				if (result != DialogResult.OK || !TakeResult(dialog))
					return CommonFileDialogResult.Cancel;
				return CommonFileDialogResult.Ok;
			}
		}

		protected static string InitialFolder(string directory)
		{
			return !string.IsNullOrEmpty(directory) && Directory.Exists(directory) ? directory : null;
		}

		public void Dispose()
		{
		}
	}
}
