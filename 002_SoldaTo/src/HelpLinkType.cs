namespace SoldaTo
{
	/// <summary>
	/// Kinds of help and information links of the sound capture app
	/// </summary>
	public enum HelpLinkType
	{
		NotSet,
		VersionExpired,
		MoreInfoOff,
		AdditionalHelpSkype,
		MoreInfoTeamChat,
		MoreInfoMusic,
		MoreInfoPcGameAudio,
		MoreInfoAdvanced,
	}
}
