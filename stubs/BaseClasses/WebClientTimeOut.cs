// Stand-in for Obvoto.BaseClasses.WebClientTimeOut (the maker's framework library): a WebClient whose
// requests time out after TimeOut milliseconds. Nothing beyond this machine is reachable from here:
// an address off this machine answers as not available; file: and loopback addresses are served.
using System;
using System.Net;

namespace Obvoto.BaseClasses
{
	public class WebClientTimeOut : WebClient
	{
		public int TimeOut { get; set; } = 100000;

		protected override WebRequest GetWebRequest(Uri address)
		{
			if (!address.IsFile && !address.IsLoopback)
				throw new WebException("not available from this machine: " + address.Host, WebExceptionStatus.ConnectFailure);
			WebRequest request = base.GetWebRequest(address);
			request.Timeout = TimeOut;
			return request;
		}
	}
}
