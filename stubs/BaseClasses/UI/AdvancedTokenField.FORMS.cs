// Stand-in for Obvoto.BaseClasses.UI.AdvancedTokenField (the maker's framework library, not served):
// a text box holding a comma-separated list of tags; TokenText is the cleaned list.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTokenField : UserControl
	{
		public event EventHandler TokenTextChanged;

		private readonly TextBox textBox = new TextBox();

		public AdvancedTokenField()
		{
			textBox.BorderStyle = BorderStyle.None;
			textBox.Dock = DockStyle.Fill;
			textBox.TextChanged += delegate { if (TokenTextChanged != null) TokenTextChanged(this, EventArgs.Empty); };
			Controls.Add(textBox);
			ActiveControl = textBox;
		}

		/// <summary>Background of the tags.</summary>
		public Color TokenBackColor
		{
			get { return textBox.BackColor; }
			set { textBox.BackColor = value; BackColor = value; }
		}

		/// <summary>Colour of the tags' text.</summary>
		public Color TokenForeColor
		{
			get { return textBox.ForeColor; }
			set { textBox.ForeColor = value; }
		}

		/// <summary>Colour of a selected tag's text; the plain text field draws its selection itself.</summary>
		public Color TokenSelectedForeColor { get; set; }

		/// <summary>The tokens, trimmed, without empty ones, joined by ", ".</summary>
		public string TokenText
		{
			get { return string.Join(", ", textBox.Text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray()); }
			set { textBox.Text = value ?? ""; }
		}

		/// <summary>While the owner animates its size, layout waits until resizing ends.</summary>
		public void SetResizing(bool resizing)
		{
			if (resizing)
				SuspendLayout();
			else
				ResumeLayout(true);
		}
	}
}
