// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter (WindowsAPICodePack, not
// served): a display name and its extensions ("*.png, *.jpg", "png;jpg" or "bin"), written as a
// WinForms filter entry.
using System;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public class CommonFileDialogFilter
	{
		public CommonFileDialogFilter(string displayName, string extensionList)
		{
			DisplayName = displayName;
			Extensions = (extensionList ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(x => x.Trim().TrimStart('*').TrimStart('.')).Where(x => x.Length > 0).ToArray();
		}

		public string DisplayName { get; set; }
		public string[] Extensions { get; private set; }

		public override string ToString()
		{
			string patterns = string.Join(";", Extensions.Select(x => "*." + x).ToArray());
			return DisplayName + "|" + (patterns.Length > 0 ? patterns : "*.*");
		}
	}
}
