// Stand-in for Obvoto.BaseClasses.WebClientTimeOut (the maker's framework library): a WebClient whose
// requests time out after TimeOut milliseconds.
using System;
using System.Net;

namespace Obvoto.BaseClasses
{
	public class WebClientTimeOut : WebClient
	{
		public int TimeOut { get; set; } = 100000;

		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest request = base.GetWebRequest(address);
			request.Timeout = TimeOut;
			return request;
		}
	}
}
