// Stand-in for Obvoto.BaseClasses.Streaming.StreamingManager (the maker's framework library, not
// served): what the web-login dialog asks of a streaming platform. The platforms' sign-in is not
// reachable here: every navigation ends the login as failed.
using System;
using System.Drawing;

namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingManager
	{
		/// <summary>Size of the web-login window (the dialog's designer size).</summary>
		public virtual Size LoginFormSize
		{
			get { return new Size(600, 540); }
		}

		/// <summary>Whether the browser session's cookies are dropped before the login starts.</summary>
		public bool EndBrowserSession { get; set; }

		/// <summary>Whether cookies are kept from being stored during the login.</summary>
		public bool SuppressCookiePersist { get; set; }

		/// <summary>
		/// Decides from a page the login browser reached whether the sign-in succeeded; the
		/// stand-in has no sign-in service and refuses it.
		/// </summary>
		public virtual void HandleWebbrowserNavigated(Uri url, object state, string logoutUrl, Action succeeded, Action failed)
		{
			if (failed != null)
				failed();
		}
	}
}
