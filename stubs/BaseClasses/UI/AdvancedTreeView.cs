// Stand-in for Obvoto.BaseClasses.UI.AdvancedTreeView (the maker's framework library, not served): a
// double-buffered tree view that selects whole rows and draws its rows in two alternating colours.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTreeView : TreeView
	{
		public AdvancedTreeView()
		{
			DoubleBuffered = true;
			FullRowSelect = true;
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		public Color PrimaryBackColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public Color SecondaryBackColor { get; set; } = SystemColors.Window;

		public Color SelectedForeColor { get; set; } = SystemColors.HighlightText;

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			int row = ItemHeight > 0 ? e.Bounds.Top / ItemHeight : 0;
			Color back = selected ? SystemColors.Highlight : (row % 2 == 0 ? PrimaryBackColor : SecondaryBackColor);
			using (Brush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, new Rectangle(0, e.Bounds.Top, Width, e.Bounds.Height));
			TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, selected ? SelectedForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			base.OnDrawNode(e);
		}
	}
}
