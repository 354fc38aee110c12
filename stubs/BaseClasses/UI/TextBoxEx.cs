// Stand-in for Obvoto.BaseClasses.UI.TextBoxEx (the maker's framework library, not served):
// a text box that shows a grey suggestion while it is empty and has no focus.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class TextBoxEx : TextBox
	{
		private const int WM_PAINT = 0x000F;
		private string suggestionText = "";

		public string SuggestionText
		{
			get { return suggestionText; }
			set { suggestionText = value ?? ""; Invalidate(); }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			if (m.Msg == WM_PAINT && Text.Length == 0 && !Focused && suggestionText.Length > 0)
			{
				using (Graphics graphics = CreateGraphics())
					TextRenderer.DrawText(graphics, suggestionText, Font, ClientRectangle, SystemColors.GrayText, BackColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			}
		}
	}
}
