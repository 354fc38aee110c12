// Stand-in for Obvoto.BaseClasses.UI.AdvancedTextBox (the maker's framework library, not served):
// the colours the main window gives the text box (UpdateControlColors).
using System;
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTextBox
	{
		/// <summary>Background of the text field and of the panel around it.</summary>
		public Color TextBoxBackColor
		{
			get { return InternalTextBox.BackColor; }
			set { InternalTextBox.BackColor = value; BackColor = value; }
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			InternalTextBox.ForeColor = ForeColor;
		}
	}
}
