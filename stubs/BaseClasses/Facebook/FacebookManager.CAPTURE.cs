namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookManager
	{
		// Lets the application ask for the publish permission although the library does not.
		public static bool PublishActionsOverride { get; set; }
	}
}
