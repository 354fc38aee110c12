namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// Library property ids of the group-by menu that the control bar treats specially.
	/// </summary>
	public static class PropertyIDsMenu
	{
		public static class StringID
		{
			public const string DateCreated = "/Obvoto_Gaming/Date_Created";
			public const string Tags = "/Obvoto_Gaming/Recorded_Tags";
		}
	}
}
