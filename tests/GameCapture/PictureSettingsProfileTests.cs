/*
 * Exercises picture settings profiles. A profile parsed from a link clamps its values and maps
 * named values to numbers, and it formats back to the same link. Text without the link's scheme
 * gives no usable profile. The profile list keeps names unique by appending numbered suffixes.
 */
using Xunit;

namespace GameCapture.Tests
{
    public class PictureSettingsProfileTests
    {
        [Fact]
        public void LinkParsesAndFormatsBack()
        {
            string link = "selvevex://profile?name=Night&bri=20&con=-5&sat=300&hue=10&hdmiCL=standard&quality=150";
            PictureSettingsProfile profile = new PictureSettingsProfile(link, false);

            Assert.True(profile.IsUsefull());
            Assert.Equal("Night", profile.profilename);
            Assert.Equal(100, profile.settings[PictureSettingsProfile.saturationString]); // clamped
            Assert.Equal(0, profile.settings[PictureSettingsProfile.hdmiColorRangeLimitedString]);
            // Saturation 300 is clamped to 100, so the formatted link differs from the input only
            // in that pair.
            Assert.Equal(link.Replace("sat=300", "sat=100"), profile.ToString(false));

            // A link pasted from a web page, with text after it.
            PictureSettingsProfile pasted = new PictureSettingsProfile("see http://profiles.example/" + link + " here", true);
            // With the second argument true, the link is found inside the surrounding text; a
            // different object compares equal, so Equals compares the profile values.
            Assert.True(profile.Equals(pasted));
        }

        [Fact]
        public void TextWithoutAProfileIsNotUseful()
        {
            Assert.False(new PictureSettingsProfile("http://example.org/page", true).IsUsefull());
            // Well-formed parameters without the link's scheme and path are not taken as a
            // profile.
            Assert.False(new PictureSettingsProfile("name=Night&bri=20", false).IsUsefull());
        }

        [Fact]
        public void ProfileNamesStayUnique()
        {
            PictureSettingsProfiles profiles = new PictureSettingsProfiles(new string[] { "selvevex://profile?name=Night&bri=1", "selvevex://profile?name=Night_1&bri=2" });
            // Night and Night_1 are taken, so the first free suffix is _2; a name not yet used
            // comes back unchanged.
            Assert.Equal("Night_2", profiles.CreateUniqueName("Night"));
            Assert.Equal("Day", profiles.CreateUniqueName("Day"));

            // Adding refuses a name already in the list and accepts the newly free Night_2, while
            // deleting Night leaves the two suffixed names.
            Assert.False(profiles.AddPictureSettingsProfile(new PictureSettingsProfile("Night", 5, 5, 5, 5, 1, 150)));
            Assert.True(profiles.AddPictureSettingsProfile(new PictureSettingsProfile("Night_2", 5, 5, 5, 5, 1, 150)));
            Assert.True(profiles.DeletePictureSettingsProfile("Night"));
            Assert.Equal(new[] { "Night_1", "Night_2" }, profiles.GetPictureSettingsProfileNamesAsSortedList());
        }
    }
}
