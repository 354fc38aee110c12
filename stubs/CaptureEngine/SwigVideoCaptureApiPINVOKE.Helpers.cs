// Part of the capture-engine stand-in: the engine's helper functions behind SwigVideoCaptureApi
// (unique ids, audio track masks, string helpers).
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Obvoto.VideoCapture
{
	internal static partial class SwigVideoCaptureApiPINVOKE
	{
		static long uniqueIdBase;

		public static uint CreateUniqueId() => (uint)Interlocked.Increment(ref uniqueIdBase);

		public static void IncreaseUniqueIdBase(uint newMin)
		{
			long current;
			while ((current = Interlocked.Read(ref uniqueIdBase)) < newMin && Interlocked.CompareExchange(ref uniqueIdBase, newMin, current) != current)
			{
			}
		}

		public static bool EGCW_TRACK_HAS_GAME(uint mask) => (mask & EGCW_AUDIO_TRACK_GAME_get()) != 0;
		public static bool EGCW_TRACK_HAS_MIC(uint mask) => (mask & EGCW_AUDIO_TRACK_MIC_get()) != 0;
		public static bool EGCW_TRACK_HAS_SC(uint mask) => (mask & EGCW_AUDIO_TRACK_SC_get()) != 0;
		public static bool EGCW_TRACK_HAS_OVL(uint mask) => (mask & EGCW_AUDIO_TRACK_OVL_get()) != 0;

		static IntPtr Split(string text, bool toLower, char separator, bool dropEmpty)
		{
			var parts = (toLower ? (text ?? "").ToLowerInvariant() : text ?? "").Split(separator).Select(p => p.Trim());
			return SwigStore.New("vector<string>", "items", (dropEmpty ? parts.Where(p => p.Length > 0) : parts).Cast<object>().ToList());
		}

		public static IntPtr SplitOString__SWIG_0(string text, bool toLower, char separator) => Split(text, toLower, separator, true);
		public static IntPtr SplitOString__SWIG_1(string text, bool toLower) => Split(text, toLower, ',', true);
		public static IntPtr SplitOString__SWIG_2(string text) => Split(text, false, ',', true);
		public static IntPtr SplitString__SWIG_0(string text, bool toLower, char separator) => Split(text, toLower, separator, false);
		public static IntPtr SplitString__SWIG_1(string text, bool toLower) => Split(text, toLower, ',', false);
		public static IntPtr SplitString__SWIG_2(string text) => Split(text, false, ',', false);
		public static string TrimString(string text) => (text ?? "").Trim();
		public static string _StringToLower(string text) => (text ?? "").ToLowerInvariant();

		public static bool _IsIdenticalFile(string a, string b)
		{
			try
			{
				return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
	}

	internal static partial class CapturePackageWindowsPINVOKE
	{
		// The engine calls the listener when a source changes; the proxy's own call does nothing more.
		public static void IOverlaySourceChangeListener_OnOverlaySourceContentDidChange(System.Runtime.InteropServices.HandleRef self, System.Runtime.InteropServices.HandleRef sender)
		{
		}
	}
}
