/*
 * Puts the edit sidebar's string keys under LocDefs.GlobalDefs; each constant is a compile-time
 * string.
 */
namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureSidebarEdit
	{
		/// <summary>
		/// Loc keys of the delete-recording questions.
		/// </summary>
		private static class LocDefs
		{
			/// <summary>
			/// Each value spells its constant's name, but renaming a constant leaves its key text
			/// unchanged; the string must be edited too.
			/// </summary>
			public static class GlobalDefs
			{
				public const string StringKey_DeleteRecordingMessage = "StringKey_DeleteRecordingMessage";
				public const string StringKey_DeleteMultipleRecordingsMessage = "StringKey_DeleteMultipleRecordingsMessage";
				public const string StringKey_DeleteRecordingTitle = "StringKey_DeleteRecordingTitle";
				public const string StringKey_YesNo = "StringKey_YesNo";
				public const string StringKey_No = "StringKey_No";
			}
		}
	}
}
