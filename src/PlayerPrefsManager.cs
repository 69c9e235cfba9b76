/*
 * Exposes six PlayerPrefs keys as static properties, so each read and each write goes straight to
 * PlayerPrefs with nothing cached in between.
 */
using UnityEngine;

/// <summary>
/// The saved game values. ActivityPref is stored under "Activity", the key MyTimer reads.
/// </summary>
public static class PlayerPrefsManager
{
    public static int CashPref
    {
        get { return PlayerPrefs.GetInt("Cash"); }
        set { PlayerPrefs.SetInt("Cash", value); }
    }

    public static string ModePref
    {
        get { return PlayerPrefs.GetString("Mode"); }
        set { PlayerPrefs.SetString("Mode", value); }
    }

    /// <summary>
    /// ActivityManager.Init uses this value as an index into its Activities, so a stored value
    /// outside that array's range makes Init throw.
    /// </summary>
    public static int ActivityPref
    {
        get { return PlayerPrefs.GetInt("Activity"); }
        set { PlayerPrefs.SetInt("Activity", value); }
    }

    public static int CharacterPref
    {
        get { return PlayerPrefs.GetInt("Character"); }
        set { PlayerPrefs.SetInt("Character", value); }
    }

    public static int UnlockedActivityPref
    {
        get { return PlayerPrefs.GetInt("UnlockedActivity"); }
        set { PlayerPrefs.SetInt("UnlockedActivity", value); }
    }

    public static string EnvPref
    {
        get { return PlayerPrefs.GetString("Env"); }
        set { PlayerPrefs.SetString("Env", value); }
    }
}
