/*
 * Combo box items whose ToString gives the shown label: a streaming entry is labelled from its
 * account name and provider, and a dubbing entry by its audio input name.
 */
using System.Windows.Forms;
using System.Text;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;

namespace GameCapture.GameCaptureUI {
	public class ComboBoxStreamingItem {
		public Common.AccessToken accessToken = null;
		public GameCapture_StreamingProvider provider = GameCapture_StreamingProvider.Invalid;
		public bool singleEntry = false;

		public ComboBoxStreamingItem(Common.AccessToken accessToken, GameCapture_StreamingProvider provider, bool singleEntry) {
			this.accessToken = accessToken;
			this.provider = provider;
			this.singleEntry = singleEntry;
		}

		public override string ToString() {
			string ret = "";
			// singleEntry drops the account name, which leaves only the provider name.
			if (!singleEntry && accessToken!=null) ret = accessToken.displayName;
			string providerName = GameCaptureSidebarCapture.GetProviderName(provider);
			// Custom RTMP joins the two with a plain space, so "main" and "X" give "main X". Other
			// providers put the localized separator between the names. A blank provider name
			// leaves only the account name.
			if (provider==GameCapture_StreamingProvider.CustomRtmp) {
				if (!string.IsNullOrEmpty(providerName)) ret = new StringBuilder().AppendFormat((ret+" {0}"), providerName).ToString();
			} else {
				if (!string.IsNullOrWhiteSpace(providerName)) {
					if (!string.IsNullOrWhiteSpace(ret)) ret = ret+" "+Loc.GetString("IDS_GcProviderLanguageSeparator")+" ";
					ret = ret+providerName;
				}
			}
			return ret;
		}
	}

	public class ComboBoxDubbingItem {
		public VIDEO_CAPTURE_AUDIO_ENDPOINT device;

		public ComboBoxDubbingItem(VIDEO_CAPTURE_AUDIO_ENDPOINT device) {
			this.device = device;
		}

		public override string ToString() {
			return device.InputName;
		}
	}
}
