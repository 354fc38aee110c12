// Part of the capture-engine stand-in: the usage-statistics configuration. The configuration
// server is not reachable here: only a configuration file on this machine (a path or file: URL)
// is read; it holds the fields as "name=value" lines and "browserOverlayService=name|regex" lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCapturePluginPINVOKE
	{
		public static bool UserStatisticsInitParams_IsValid(HandleRef self)
		{
			return new[] { "clientName", "clientVersion", "dataFolder" }.All(f => !string.IsNullOrEmpty(SwigStore.Get<string>(self, f)));
		}

		public static bool UserStatisticsConfiguration_LoadConfiguration(HandleRef self, HandleRef initParams)
		{
			string url = SwigStore.Get<string>(initParams, "configUrl");
			if (string.IsNullOrEmpty(url))
				return false;
			string path = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : url;
			if (!Path.IsPathRooted(path) || !File.Exists(path))
				return false;
			var services = new List<object>();
			foreach (string line in File.ReadAllLines(path).Where(l => l.Contains("=")))
			{
				string key = line.Substring(0, line.IndexOf('=')).Trim(), value = line.Substring(line.IndexOf('=') + 1).Trim();
				if (key == "browserOverlayService")
					services.Add(value);
				else if (key == "token")
					SwigStore.Set(self, key, value);
				else if (key == "logIntervalDays" || key == "logIntervalSeconds")
					SwigStore.Set(self, key, int.Parse(value));
				else
					SwigStore.Set(self, key, bool.Parse(value));
			}
			SwigStore.Set(self, "services", services);
			return true;
		}

		static string[] Service(HandleRef self, int index)
		{
			List<object> services = SwigStore.Get<List<object>>(self, "services");
			return services != null && index >= 0 && index < services.Count ? ((string)services[index]).Split(new[] { '|' }, 2) : new[] { "", "" };
		}

		public static int UserStatisticsConfiguration_GetNumberOfBrowserOverlayServices(HandleRef self) => SwigStore.Get<List<object>>(self, "services")?.Count ?? 0;
		public static string UserStatisticsConfiguration_GetNameOfBrowserOverlayServices(HandleRef self, int index) => Service(self, index)[0];
		public static string UserStatisticsConfiguration_GetRegexOfBrowserOverlayServices(HandleRef self, int index) => Service(self, index).Last();
	}
}
