// Stand-in for Microsoft.WindowsAPICodePack.Net.NetworkListManager (WindowsAPICodePack, not served):
// connectivity from the machine's network interfaces. Whether the internet is reached would need a
// probe to an outside server, which is not made: it answers "not connected".
using System.Net.NetworkInformation;

namespace Microsoft.WindowsAPICodePack.Net
{
	public static class NetworkListManager
	{
		public static bool IsConnected
		{
			get { return NetworkInterface.GetIsNetworkAvailable(); }
		}

		public static bool IsConnectedToInternet
		{
			get { return false; }
		}
	}
}
