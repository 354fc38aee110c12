namespace SoldaTo
{
	/// <summary>
	/// What a device list holds; None (0) is the default of a list that a mode does not use.
	/// </summary>
	public enum AudioEndpointType
	{
		None = 0,
		Input,
		Output,
	}
}
