/*
 * Sets an application language and runs Validate on it: Italian is expected to stay as set, while
 * Korean is expected to come back replaced by English.
 */
using Obvoto.BaseClasses.Localization;
using Xunit;

namespace GameCapture.Tests
{
    public class AppSettingsTests
    {
        [Fact]
        public void ValidateKeepsTheRegisteredLanguagesOnly()
        {
            AppSettings_Application application = new AppSettings_Application();
            application.language = Loc.LANGUAGE_STR_ITALIAN;
            application.Validate();
            Assert.Equal(Loc.LANGUAGE_STR_ITALIAN, application.language);

            application.language = Loc.LANGUAGE_STR_KOREAN;
            application.Validate();
            Assert.Equal(Loc.LANGUAGE_STR_ENGLISH, application.language);
        }
    }
}
