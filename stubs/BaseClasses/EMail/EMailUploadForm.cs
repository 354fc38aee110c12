// Stand-in for Obvoto.BaseClasses.EMail.EMailUploadForm (the maker's framework library, not
// served): the dialog that asks for the mail's subject, text and the service whose link it carries.
// The mail program it leads to is not reachable here (see EMailManager): the dialog is refused
// (Cancel) and nothing is sent.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.EMail
{
	public partial class EMailUploadForm
	{
		public EMailUploadForm(EMailManager manager)
		{
		}

		public string ProductNameString { get; set; }
		public List<Common.ProviderInfo> ProviderInfos { get; set; }
		public int SelectedProviderId { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public string ProviderUrl { get; set; }

		public DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
