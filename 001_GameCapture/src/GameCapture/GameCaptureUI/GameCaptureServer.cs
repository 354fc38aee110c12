namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The url_template values of the two entries of the server list that are no servers: the
	/// fastest server found by ping, and the entry that adds a custom server.
	/// </summary>
	public static class GameCaptureServer
	{
		public const string s_server_data_type_best_server = "best";
		public const string s_server_data_type_custom = "custom";
	}
}
