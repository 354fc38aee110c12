// Stand-in for Obvoto.BaseClasses.UI.AdvancedTextBox (the maker's framework library, not served): a
// panel around a borderless text box; buttons the designer adds sit on its right, in the room kept
// free by TextOffsetAfter.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTextBox : UserControl
	{
		public delegate void TextChangedDelegate(AdvancedTextBox advancedTextBox);

		public event TextChangedDelegate AdvancedTextChanged;

		private readonly TextBox textBox = new TextBox();
		private uint textOffsetAfter = 6;

		public AdvancedTextBox()
		{
			DoubleBuffered = true;
			textBox.BorderStyle = BorderStyle.None;
			textBox.TextChanged += delegate { if (AdvancedTextChanged != null) AdvancedTextChanged(this); };
			Controls.Add(textBox);
		}

		public TextBox InternalTextBox
		{
			get { return textBox; }
		}

		public string TextBoxText
		{
			get { return textBox.Text; }
			set { textBox.Text = value ?? ""; }
		}

		public bool EnableBlend { get; set; }

		/// <summary>Background of the text field and of the panel around it.</summary>
		public Color TextBoxBackColor
		{
			get { return textBox.BackColor; }
			set { textBox.BackColor = value; BackColor = value; }
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			textBox.ForeColor = ForeColor;
		}

		/// <summary>Room in pixels kept free right of the text (for the buttons inside).</summary>
		public uint TextOffsetAfter
		{
			get { return textOffsetAfter; }
			set { textOffsetAfter = value; PerformLayout(); }
		}

		public AutoCompleteStringCollection AutoCompleteCustomSource
		{
			get { return textBox.AutoCompleteCustomSource; }
			set
			{
				textBox.AutoCompleteCustomSource = value;
				textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
				textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			}
		}

		/// <summary>While the owner animates its size, layout waits until resizing ends.</summary>
		public void SetResizing(bool resizing)
		{
			if (resizing)
				SuspendLayout();
			else
				ResumeLayout(true);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int left = 6;
			textBox.Bounds = new Rectangle(left, Math.Max(0, (Height - textBox.Height) / 2), Math.Max(0, Width - left - (int)textOffsetAfter), textBox.Height);
		}
	}
}
