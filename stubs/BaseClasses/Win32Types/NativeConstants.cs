// Stand-in for Obvoto.BaseClasses.Win32Types.NativeConstants (the maker's framework library, not
// served): the Windows message and style numbers the main window uses.
namespace Obvoto.BaseClasses.Win32Types
{
	public static class NativeConstants
	{
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_DRAWCLIPBOARD = 0x0308;
		public const int WM_CHANGECBCHAIN = 0x030D;
		public const uint CS_DBLCLKS = 0x0008;
		public const uint WS_EX_COMPOSITED = 0x02000000;
	}
}
