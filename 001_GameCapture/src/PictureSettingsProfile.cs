/*
 * Holds a named set of picture values, keyed by short strings, and converts it to and from
 * link-style text made of a prefix, "profile?", then key=value pairs joined by '&'. A profile is
 * built from the current app settings, from explicit values, by copying another profile, or by
 * parsing such text. Parsing clamps each numeric value through the Validate methods and keeps only
 * the first occurrence of each key. ToString writes the text back and spells the HDMI color range
 * flag as a word, which the parser maps back to 0 or 1. Equals compares the name and every
 * setting, while EqualForAllContainedSettings ignores the name and any key missing on either side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameCapture;

public class PictureSettingsProfile
{
    public string profilename;
    public Dictionary<string, int> settings;

    /// <summary>
    /// Parsing of external text cuts the link off at the first of these characters, so surrounding
    /// whitespace or tooltip text is not read as part of a value.
    /// </summary>
    public static readonly char[] stopReadingAt = new char[] {' ', '\t', '\n', '\r', '\0'};

    /// <summary>
    /// Builds default profile text from the current app settings, each passed through
    /// VALUE_FROM_SETTING with its range bounds. Unlike ToString, it adds no external prefix and
    /// writes hdmiCL as the number 1 rather than as a word; the parser accepts both forms.
    /// </summary>
    public static string DefaultProfile
    {
        get
        {
            AppSettings_PictureSettings pict_set = new AppSettings_PictureSettings();
            AppSettings_Device device_set = new AppSettings_Device();

            int bri = GameCaptureGlobals.VALUE_FROM_SETTING(pict_set.brightness,
               GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX,
               GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN);

            int con = GameCaptureGlobals.VALUE_FROM_SETTING(pict_set.contrast,
                GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX,
                GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN);

            int sat = GameCaptureGlobals.VALUE_FROM_SETTING(pict_set.saturation,
                GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX,
                GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN);

            int hue = GameCaptureGlobals.VALUE_FROM_SETTING(pict_set.hue,
                GameCaptureGlobals.SETTINGS_HUE_MAX,
                GameCaptureGlobals.SETTINGS_HUE_MIN);

            // The bitrate factor is scaled by 100 and truncated to an int before conversion, e.g.
            // 0.756 becomes 75. This is the same scaling the default constructor uses.
            int cqual = GameCaptureGlobals.VALUE_FROM_SETTING((int)((device_set.videoBitrateFactor) * 100),
               GameCaptureGlobals.SETTINGS_BITRATEFACTOR_MAX,
               GameCaptureGlobals.SETTINGS_BITRATEFACTOR_MIN);

            string default_pict_profile = "";
            default_pict_profile += PictureSettingsProfile.linkToken;
            default_pict_profile += PictureSettingsProfile.settingsToken + PictureSettingsProfile.linkDividerToken;
            default_pict_profile += PictureSettingsProfile.nameString + PictureSettingsProfile.setOptionToken + GameCaptureGlobals.DEFAULT_PICTURE_SETTINGS_PROFILE_NAME + PictureSettingsProfile.dividerToken;

            default_pict_profile += PictureSettingsProfile.brightnessString + PictureSettingsProfile.setOptionToken + bri + PictureSettingsProfile.dividerToken;
            default_pict_profile += PictureSettingsProfile.contrastString + PictureSettingsProfile.setOptionToken + con + PictureSettingsProfile.dividerToken;
            default_pict_profile += PictureSettingsProfile.saturationString + PictureSettingsProfile.setOptionToken + sat + PictureSettingsProfile.dividerToken;
            default_pict_profile += PictureSettingsProfile.hueString + PictureSettingsProfile.setOptionToken + hue + PictureSettingsProfile.dividerToken;
            default_pict_profile += PictureSettingsProfile.hdmiColorRangeLimitedString + PictureSettingsProfile.setOptionToken + Convert.ToInt32(true) + PictureSettingsProfile.dividerToken;
            // The last pair has no trailing '&'. A trailing one would only add an empty piece,
            // which the parser skips because it does not split into two parts.
            default_pict_profile += PictureSettingsProfile.captureQualityString + PictureSettingsProfile.setOptionToken + cqual;

            return default_pict_profile;
        }
    }

    public const string settingsToken = "profile";
    public const string protocolToken = "selvevex";
    public const string httpToken = "http";

    public const string linkToken = "selvevex://";
    public const string externalLinkToken = "http://profiles.example/";
    public const string domaintoken = "profiles.example/";

    public const string brightnessString = "bri";
    public const string contrastString = "con";
    public const string saturationString = "sat";
    public const string hueString = "hue";
    public const string nameString = "name";
    public const string hdmiColorRangeLimitedString = "hdmiCL";
    public const string captureQualityString = "quality";

    public const char linkDividerToken = '?';
    public const char dividerToken = '&';
    public const char setOptionToken = '=';

    public const string defaultProfileName = "Default";

    public const bool defaultHdmiColorRangeLimited = true;
    public const string HdmiColorRangeStandard = "standard";
    public const string HdmiColorRangeExpanded = "expanded";

    #region constructors and destructors

    /// <summary>
    /// Stores the app settings values as they are read, with no VALUE_FROM_SETTING conversion or
    /// Validate clamping. The HDMI flag becomes 1 from the constant true.
    /// </summary>
    public PictureSettingsProfile()
    {
        AppSettings_PictureSettings pict_set = new AppSettings_PictureSettings();
        AppSettings_Device device_set = new AppSettings_Device();

        this.profilename = defaultProfileName;

        this.settings = new Dictionary<string, int>();
        this.settings.Add(brightnessString, pict_set.brightness);
        this.settings.Add(contrastString, pict_set.contrast);
        this.settings.Add(saturationString, pict_set.saturation);
        this.settings.Add(hueString, pict_set.hue);
        this.settings.Add(hdmiColorRangeLimitedString, Convert.ToInt32(defaultHdmiColorRangeLimited));
        this.settings.Add(captureQualityString, (int)(device_set.videoBitrateFactor * 100));
    }

    /// <summary>
    /// Passing int.MinValue for a value leaves that key out of the dictionary. Brightness,
    /// contrast, saturation, hue and quality are clamped; hdmicl is stored as given. The name is
    /// trimmed, so a null name throws.
    /// </summary>
    public PictureSettingsProfile(string name, int b, int c, int s, int h, int hdmicl, int cq)
    {
        this.profilename = name.Trim();
        this.settings = new Dictionary<string, int>();

        if (b > int.MinValue) this.settings.Add(brightnessString, ValidateBriConSat(b));
        if (c > int.MinValue) this.settings.Add(contrastString, ValidateBriConSat(c));
        if (s > int.MinValue) this.settings.Add(saturationString, ValidateBriConSat(s));
        if (h > int.MinValue) this.settings.Add(hueString, ValidateHue(h));
        if (hdmicl > int.MinValue) this.settings.Add(hdmiColorRangeLimitedString, hdmicl);
        if (cq > int.MinValue) this.settings.Add(captureQualityString, ValidateCQual(cq));
    }

    /// <summary>
    /// Only the six known keys are copied, and only when present. The new dictionary is separate,
    /// so later edits to either profile's settings do not affect the other.
    /// </summary>
    public PictureSettingsProfile(PictureSettingsProfile profile)
    {
        this.profilename = profile.profilename;
        this.settings = new Dictionary<string, int>();

        if (profile.settings.ContainsKey(brightnessString)) this.settings.Add(brightnessString, profile.settings[brightnessString]);
        if (profile.settings.ContainsKey(contrastString)) this.settings.Add(contrastString, profile.settings[contrastString]);
        if (profile.settings.ContainsKey(saturationString)) this.settings.Add(saturationString, profile.settings[saturationString]);
        if (profile.settings.ContainsKey(hueString)) this.settings.Add(hueString, profile.settings[hueString]);
        if (profile.settings.ContainsKey(hdmiColorRangeLimitedString)) this.settings.Add(hdmiColorRangeLimitedString, profile.settings[hdmiColorRangeLimitedString]);
        if (profile.settings.ContainsKey(captureQualityString)) this.settings.Add(captureQualityString, profile.settings[captureQualityString]);
    }
    #endregion constructors and destructors

    #region methods

    /// <summary>
    /// With fromExternSource true, the text is searched case-insensitively for "profile?" or the
    /// older "profile=", cut to start there, and then cut at the first stop character. Otherwise
    /// the text must start with "profile" or with the link token plus "profile". Text that fails
    /// these checks returns with an empty name and no settings, which IsUsefull rejects.
    /// </summary>
    public PictureSettingsProfile(string settingsString, bool fromExternSource)
    {
        this.profilename = "";
        this.settings = new Dictionary<string,int>();

        if (fromExternSource)
        {
            // looking for the first token in the whole string
            int start = settingsString.ToLower().IndexOf(settingsToken.ToLower() + linkDividerToken);
            // The search falls back to the '=' form only when the '?' form is absent anywhere in
            // the text.
            if (start == -1)
            {
                // old way with a '=' as token
                start = settingsString.ToLower().IndexOf(settingsToken.ToLower() + setOptionToken);
            }

            // this may look strange but may be ok because further after the relevant html script are spaces and the like
            // OR isn't it sensitive of what one copies into his browser
            if (start > -1)
            {
                // Example: "see profile?name=A&bri=5 here" becomes "profile?name=A&bri=5 here"
                // here, then "profile?name=A&bri=5" after the cut below.
                settingsString = settingsString.Substring(start);

                // the tool tip text showing the GameCapture link starts with a space
                int end = settingsString.IndexOfAny(PictureSettingsProfile.stopReadingAt);
                // A stop character in the very last position is not cut off.
                if (end != -1 && end < settingsString.Length - 1)
                {
                    settingsString = settingsString.Remove(end);
                }
            }
            else
            {
                return;
            }
        }
        else if (!(settingsString.ToLower().StartsWith(settingsToken.ToLower()) ||
            settingsString.ToLower().StartsWith(linkToken + settingsToken.ToLower())))
        {
            // Nothing is parsed, and the profile stays empty.
            return;
        }

        // now remove the first part containing the profile token
        // first token is always a '?'
        string[] sl = settingsString.Split(linkDividerToken);

        // should always be the case!
        if (sl.Length > 1)
        {
            // Only the text between the first and second '?' is read. Text with no '?' yields a
            // single piece, so no settings are read from it.
            settingsString = sl[1];
            string[] ss = settingsString.Split(dividerToken);
            for (int i = 0; i < ss.Length; i++)
            {
                string p = ss[i];

                // each message should look like: 'name=value' in string, resulting in two parts
                string[] ps = p.Split(setOptionToken);
                // Pieces with no '=' or with more than one are skipped, e.g. "bri" or "bri=1=2".
                if (ps.Length == 2)
                {
                    // Keys match case-insensitively, so "BRI=10" is accepted. A later name pair
                    // overwrites an earlier one, whereas each setting keeps its first occurrence.
                    if (ps[0].ToLower().Equals(nameString.ToLower()))
                    {
                        this.profilename = ps[1].Trim();
                    }
                    else if (ps[0].ToLower().Equals(brightnessString.ToLower()))
                    {
                        // On duplicates the first occurrence wins, e.g. "bri=10&bri=20" stores 10.
                        if (!this.settings.ContainsKey(brightnessString))
                        {
                            int value = 0;
                            // A failed parse leaves 0, which is then clamped, so "bri=abc" stores
                            // ValidateBriConSat(0).
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(brightnessString, ValidateBriConSat(value));
                        }
                    }
                    else if (ps[0].ToLower().Equals(contrastString.ToLower()))
                    {
                        if (!this.settings.ContainsKey(contrastString))
                        {
                            int value = 0;
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(contrastString, ValidateBriConSat(value));
                        }
                    }
                    else if (ps[0].ToLower().Equals(saturationString.ToLower()))
                    {
                        if (!this.settings.ContainsKey(saturationString))
                        {
                            int value = 0;
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(saturationString, ValidateBriConSat(value));
                        }
                    }
                    else if (ps[0].ToLower().Equals(hueString.ToLower()))
                    {
                        if (!this.settings.ContainsKey(hueString))
                        {
                            int value = 0;
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(hueString, ValidateHue(value));
                        }
                    }
                    else if (ps[0].ToLower().Equals(hdmiColorRangeLimitedString.ToLower()))
                    {
                        if (!this.settings.ContainsKey(hdmiColorRangeLimitedString))
                        {
                            // The words written by ToString map back to 0 and 1. Numeric text is
                            // accepted and stored without clamping, and any other text ends up as
                            // 0.
                            if (ps[1].ToLower().Equals(HdmiColorRangeStandard.ToLower()))
                            {
                                ps[1] = "0";
                            }
                            else if (ps[1].ToLower().Equals(HdmiColorRangeExpanded.ToLower()))
                            {
                                ps[1] = "1";
                            }
                            int value = 0;
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(hdmiColorRangeLimitedString, value);
                        }
                    }
                    else if (ps[0].ToLower().Equals(captureQualityString.ToLower()))
                    {
                        if (!this.settings.ContainsKey(captureQualityString))
                        {
                            int value = 0;
                            Int32.TryParse(ps[1], out value);
                            this.settings.Add(captureQualityString, ValidateCQual(value));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// By default the text carries the external web prefix in front of the link token.
    /// </summary>
    public override string ToString()
    {
        return ToString(true);
    }

    /// <summary>
    /// Writes the prefix, then "profile?name=" with the trimmed name, then each setting as '&amp;'
    /// plus key=value in dictionary enumeration order. The name is not escaped here, so a name
    /// containing '&amp;', '=' or '?' must go through EscapeName first, or the parser will split it
    /// apart.
    /// </summary>
    public string ToString(bool externalLink)
    {
        string result = "";

        if (externalLink)
        {
            result += PictureSettingsProfile.externalLinkToken + linkToken;
        }
        else
        {
            result += linkToken;
        }
        result += PictureSettingsProfile.settingsToken + linkDividerToken;
        result += PictureSettingsProfile.nameString + PictureSettingsProfile.setOptionToken + profilename.Trim();

        foreach (KeyValuePair<string, int> var in settings)
        {
            if (!var.Key.ToLower().Equals(hdmiColorRangeLimitedString.ToLower()))
            {
                result += PictureSettingsProfile.dividerToken + var.Key + PictureSettingsProfile.setOptionToken + var.Value.ToString();
            }
            else
            {
                // Convert.ToBoolean is true for any nonzero value, so 2 is written as "expanded"
                // and is read back as 1.
                if (Convert.ToBoolean(var.Value))
                {
                    result += PictureSettingsProfile.dividerToken + var.Key + PictureSettingsProfile.setOptionToken + PictureSettingsProfile.HdmiColorRangeExpanded;
                }
                else
                {
                    result += PictureSettingsProfile.dividerToken + var.Key + PictureSettingsProfile.setOptionToken + PictureSettingsProfile.HdmiColorRangeStandard;
                }
            }
        }

        return result;
    }

    // is used to show the user the settings stored in a profile
    public string[] HumanReadable()
    {
        // Values are shown as their raw integers, including the HDMI flag as 0 or 1.
        List<string> a = new List<string>();
        a.Add("profile = " + profilename);

        foreach (KeyValuePair<string, int> var in settings)
        {
            a.Add(var.Key + " = " + var.Value);
        }

        return a.ToArray();
    }

    /// <summary>
    /// Percent-encodes the name so the separator characters survive a ToString and parse round
    /// trip; DeEscapeName reverses it. Escaping twice encodes the '%' signs again.
    /// </summary>
    public void EscapeName()
    {
        this.profilename = Uri.EscapeDataString(this.profilename);
    }

    public void DeEscapeName()
    {
        this.profilename = Uri.UnescapeDataString(this.profilename);
    }

    /// <summary>
    /// Clamps into the inclusive MIN..MAX range: a value below MIN returns MIN, a value above MAX
    /// returns MAX, and anything in between is unchanged. ValidateHue and ValidateCQual follow the
    /// same pattern with their own bounds.
    /// </summary>
    public int ValidateBriConSat(int value)
    {
        int result = Math.Min(
            Math.Max(value, GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN),
            GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX);

        return result;
    }

    public int ValidateHue(int value)
    {
        int result = Math.Min(
            Math.Max(value, GameCaptureGlobals.SETTINGS_HUE_MIN),
            GameCaptureGlobals.SETTINGS_HUE_MAX);

        return result;
    }

    public int ValidateCQual(int value)
    {
        int result = Math.Min(
            Math.Max(value, GameCaptureGlobals.SETTINGS_BITRATEFACTOR_MIN),
            GameCaptureGlobals.SETTINGS_BITRATEFACTOR_MAX);

        return result;
    }

    /// <summary>
    /// A profile counts as usable only with at least one setting and a name that is not blank after
    /// trimming. Parsed text that failed the prefix checks fails here.
    /// </summary>
    public bool IsUsefull()
    {
        if (this.settings.Count <= 0)
        {
            return false;
        }

        if (String.IsNullOrEmpty(this.profilename.Trim()))
        {
            return false;
        }

        return true;
    }

    public bool HasSettings()
    {
        if (this.settings.Count <= 0)
        {
            return false;
        }

        return true;
    }

    // this makes it possible to compare a profile which could every time have another name with
    // another one which all has the same name but different ids
    public bool EqualForAllContainedSettings(PictureSettingsProfile toBeCompared)
    {
        // A null argument counts as equal.
        if (toBeCompared == null)
        {
            return true;
        }

        foreach (KeyValuePair<string, int> keyVal in this.settings)
        {
            string key = keyVal.Key;
            int value = keyVal.Value;

            // Only keys present in both profiles are compared; a key held by just one side is
            // ignored. A profile with no settings therefore equals any other.
            if (toBeCompared.settings.ContainsKey(key))
            {
                if (!(value == toBeCompared.settings[key]))
                {
                    return false;
                }
            }
        }

        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        PictureSettingsProfile p = obj as PictureSettingsProfile;

        return Equals(p);
    }

    public bool Equals(PictureSettingsProfile p)
    {
        if (p == null)
        {
            return false;
        }

        // Names are compared case-sensitively, and the setting counts must match before the
        // per-key check. The order of keys does not matter.
        if (this.settings.Count != p.settings.Count || !this.profilename.Equals(p.profilename))
        {
            return false;
        }

        foreach (KeyValuePair<string, int> keyVal in this.settings)
        {
            if (!p.settings.ContainsKey(keyVal.Key))
            {
                return false;
            }
            if (!(p.settings[keyVal.Key] == keyVal.Value))
            {
                return false;
            }
        }


        return true;
    }

    /// <summary>
    /// Shifts and XORs the name characters, then XORs in every setting value. Keys are left out,
    /// and XOR ignores order, so profiles that Equals reports as equal get the same hash.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = profilename.Length;
        for (int i = 0; i < profilename.Length; ++i)
            hash = (hash << 1) ^ profilename[i];
        foreach (KeyValuePair<string, int> keyVal in this.settings)
        {
            hash ^= keyVal.Value;
        }
        return hash;
    }

    #endregion methods
}
