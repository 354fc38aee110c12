namespace GameCapture
{
    /// <summary>
    /// Base of the sections of Settings.xml. Each section declares its own fields and its own
    /// Validate().
    /// </summary>
    public abstract class AppSettingsBase
    {
    }

    /// <summary>
    /// Base of the sections that hold the user's contact and application data.
    /// </summary>
    public abstract class SETTINGS_CONTACT_BASE : AppSettingsBase
    {
    }

    /// <summary>
    /// Base of the sections that are serialized on their own type.
    /// </summary>
    public abstract class Settings<T> : AppSettingsBase where T : Settings<T>
    {
    }
}
