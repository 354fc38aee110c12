// Stand-in for Obvoto.BaseClasses.UI.AdvancedTextBox (the maker's framework library, not served):
// a text box inside a padded panel that reports every change of its text, in the colours the main
// window gives it (UpdateControlColors).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTextBox : UserControl
	{
		public delegate void TextChangedDelegate(AdvancedTextBox advancedTextBox);

		public event TextChangedDelegate AdvancedTextChanged;

		public TextBox InternalTextBox { get; } = new TextBox();

		public AdvancedTextBox()
		{
			InternalTextBox.BorderStyle = BorderStyle.None;
			InternalTextBox.Dock = DockStyle.Fill;
			InternalTextBox.TextChanged += (s, e) => AdvancedTextChanged?.Invoke(this);
			Controls.Add(InternalTextBox);
		}

		// Blending of the frame when the box is enabled or disabled.
		public bool EnableBlend { get; set; }

		// Room kept free at the right of the text (pixels).
		public uint TextOffsetAfter
		{
			get { return (uint)Padding.Right; }
			set { Padding = new Padding(Padding.Left, Padding.Top, (int)value, Padding.Bottom); }
		}

		public AutoCompleteStringCollection AutoCompleteCustomSource
		{
			get { return InternalTextBox.AutoCompleteCustomSource; }
			set
			{
				InternalTextBox.AutoCompleteCustomSource = value;
				InternalTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
				InternalTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			}
		}

		// While its parent is resized the box skips its layout.
		public void SetResizing(bool resizing)
		{
			if (resizing) SuspendLayout(); else ResumeLayout();
		}

		public string TextBoxText
		{
			get { return InternalTextBox.Text; }
			set { InternalTextBox.Text = value; }
		}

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
