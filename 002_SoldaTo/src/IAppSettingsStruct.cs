namespace SoldaTo
{
	/// <summary>
	/// A part of the settings file that corrects its own values after loading.
	/// </summary>
	public interface IAppSettingsStruct
	{
		void Validate();
	}
}
