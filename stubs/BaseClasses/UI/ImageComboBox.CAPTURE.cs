namespace Obvoto.BaseClasses.UI
{
	public partial class ImageComboBox
	{
		// The name of an item that only separates groups of items.
		public const string SEPARATOR = "-";
	}
}
