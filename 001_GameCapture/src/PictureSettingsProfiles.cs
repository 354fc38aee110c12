/*
 * Keeps a list of PictureSettingsProfile objects in which the name acts as the key, always
 * compared with case-sensitive Equals. Stored strings are parsed without the external search, and
 * entries are dropped unless IsUsefull. New profiles are added only when their name is not already
 * taken, and CreateUniqueName can produce a free name first. Lookup and deletion by name or by
 * full equality, plus ToStrings for saving, complete the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameCapture;

public class PictureSettingsProfiles
{
    private List<PictureSettingsProfile> pictureSettingsProfiles = new List<PictureSettingsProfile>();

    #region Constructor and Destructors
    public PictureSettingsProfiles()
    {

    }

    /// <summary>
    /// A null or empty array gives an empty list. Each string must start with "profile" or the link
    /// token, and unusable entries are dropped silently. Duplicate names are not filtered here,
    /// unlike in AddPictureSettingsProfile.
    /// </summary>
    public PictureSettingsProfiles(string[] profileStrings)
    {
        this.pictureSettingsProfiles = new List<PictureSettingsProfile>();
        if (profileStrings != null)
        {
            if (profileStrings.Length > 0)
            {
                foreach (string sSting in profileStrings)
                {
                    PictureSettingsProfile proSet = new PictureSettingsProfile(sSting, false);
                    if (proSet.IsUsefull())
                    {
                        this.pictureSettingsProfiles.Add(proSet);
                    }
                }
            }
        }
    }
    #endregion Constructor and Destructors

    #region methods
    public string[] ToStrings(bool externLink)
    {
        List<string> stringProfList = new List<string>();
        foreach(PictureSettingsProfile proSet in this.pictureSettingsProfiles)
        {
            stringProfList.Add(proSet.ToString(externLink));
        }

        return stringProfList.ToArray();
    }

    public string[] GetPictureSettingsProfileNames()
    {
        List<string> profileNames = new List<string>();
        foreach(PictureSettingsProfile proSet in this.pictureSettingsProfiles)
        {
            profileNames.Add(proSet.profilename);
        }

        return profileNames.ToArray();
    }

    public List<string> GetPictureSettingsProfileNamesAsSortedList()
    {
        List<string> profileNames = new List<string>();

        while (true)
        {
            // The surrounding loop body runs once, because of the break that follows.
            foreach (PictureSettingsProfile var in this.pictureSettingsProfiles)
            {
                profileNames.Add(var.profilename);
            }
            break;
        }

        profileNames.Sort();

        return profileNames;
    }

    /// <summary>
    /// Returns false if the name is already taken or the profile is not usable. The profile object
    /// itself is stored, not a copy, and a null profile throws.
    /// </summary>
    public bool AddPictureSettingsProfile(PictureSettingsProfile profile)
    {
        bool ret = true;

        // as name is the unique parameter we ignore all other parameters
        List<string> profileNames = new List<string>();

        while (true) {
            profileNames.AddRange(this.GetPictureSettingsProfileNames());

            if (profileNames.Contains(profile.profilename))
            {
                ret = false;
                break;
            }

            if (!profile.IsUsefull())
            {
                ret = false;
                break;
            }

            this.pictureSettingsProfiles.Add(profile);
            break;
        }

        return ret;
    }

    /// <summary>
    /// Returns the first profile whose name matches exactly, or null if none does.
    /// </summary>
    public PictureSettingsProfile GetPictureSettingsProfile(string profileName)
    {
        while (true) {
            foreach (PictureSettingsProfile proSet in this.pictureSettingsProfiles)
            {
                if (proSet.profilename.Equals(profileName))
                {
                    return proSet;
                }
            }
            return null;
        }
    }

    public bool DeletePictureSettingsProfile(PictureSettingsProfile profile)
    {
        // for saving we do only check against 100% equality
        if(this.pictureSettingsProfiles.Contains(profile))
        {
            this.pictureSettingsProfiles.Remove(profile);
            return true;
        }

        return false;
    }

    public bool DeletePictureSettingsProfile(string profileName)
    {
        // for saving we do only check against 100% equality
        bool b = false;

        // Matches are collected first and removed afterwards, because removing during the foreach
        // would change the list while it is being enumerated. The result is true if any match was
        // removed.
        List<PictureSettingsProfile> toRemove = new List<PictureSettingsProfile>();

        foreach(PictureSettingsProfile var in this.pictureSettingsProfiles)
        {
            if(var.profilename.Equals(profileName))
            {
                toRemove.Add(var);
            }
        }

        foreach(PictureSettingsProfile var in toRemove)
        {
            b = DeletePictureSettingsProfile(var) || b;
        }

        return b;
    }

    /// <summary>
    /// Null or empty input returns "", and a free name is returned unchanged. Otherwise "_1", "_2"
    /// and so on are tried in turn, e.g. "Game" with "Game" and "Game_1" taken gives "Game_2".
    /// </summary>
    public string CreateUniqueName(string proposedName)
    { 
        while (true)
        {
            if(String.IsNullOrEmpty(proposedName))
            {
                return "";
            }

            if (this.GetPictureSettingsProfile(proposedName) == null)
            {
                return proposedName;
            }

            List<string> allNames = new List<string>();
            allNames.AddRange(this.GetPictureSettingsProfileNames());

            for (int i = 1; i <= int.MaxValue; ++i)
            {
                if (!allNames.Contains(proposedName + "_" + i))
                {
                    proposedName = proposedName + "_" + i;
                    break;
                }

                if (i == int.MaxValue)
                {
                    // well nearly impossible to happen....
                    return "";
                }
            }

            return proposedName;
        }
    }

    public bool IsEmpty()
    {
        if(this.pictureSettingsProfiles.Count == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses full Equals, so the name and every setting must match.
    /// </summary>
    public bool ContainsEqualProfile(PictureSettingsProfile profile)
    {
        foreach(PictureSettingsProfile a in this.pictureSettingsProfiles)
        {
            if(a.Equals(profile))
            {
                return true;
            }
        }

        return false;
    }

    #endregion methods
}
