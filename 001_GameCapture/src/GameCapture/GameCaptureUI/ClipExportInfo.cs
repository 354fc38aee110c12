using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// One export of a clip: the clip list the player saved for it, plus the export modes that
	/// changed the output. Properties of the saved clip list are kept as they were read.
	/// </summary>
	public class ClipExportInfo
	{
		public const int EXPORTMODE_MUTE_VOICE_OVER = 1;
		public const int EXPORTMODE_STREAM_COMMAND = 2;
		public const int EXPORTMODE_MUTE_SOUNDCAPTURE = 4;

		public int ExportModeMask = 0;

		[JsonExtensionData]
		public IDictionary<string, JToken> Clip = new Dictionary<string, JToken>();
	}

	/// <summary>
	/// The exports already made from a clip, stored next to it as JSON.
	/// </summary>
	public class ExportInfoList
	{
		public List<ClipExportInfo> Exports = new List<ClipExportInfo>();

		public void Add(ClipExportInfo info)
		{
			Exports.Add(info);
		}

		/// <summary>
		/// An export is known when an entry has the same clip list and the same export modes.
		/// </summary>
		public bool HasExport(ClipExportInfo info)
		{
			string wanted = JsonConvert.SerializeObject(info);
			return Exports.Exists(e => JsonConvert.SerializeObject(e) == wanted);
		}
	}
}
