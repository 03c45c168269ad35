/*
 * Stores four on/off settings (audio, music, blood, inverted Y axis) as PlayerPrefs integers, each
 * with a check and a toggle.
 */
using UnityEngine;

public static class Constants {

    /// <summary>
    /// The stored value is inverted: 0, which is also the default for a missing key, means on, and
    /// 1 means off, so every setting starts on.
    /// </summary>
    public static bool isAudioOn()
    {
        if (PlayerPrefs.GetInt("audio", 0) == 0)
        {
            return true;
        }
        else
            return false;

    }
    /// <summary>
    /// Flips the stored value rather than setting one: on (0) becomes 1, and any other value
    /// becomes 0. The music, blood and Y-axis setters work the same way.
    /// </summary>
    public static void setAudio()
    {
        if (isAudioOn())
        {
            PlayerPrefs.SetInt("audio", 1);
        }
        else
        {
            PlayerPrefs.SetInt("audio", 0);
        }
    }
    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            return true;
        }
        else
            return false;
    }
    public static void setMusic()
    {
        if (isMusicOn())
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }
    }
    public static bool isBloodOn()
    {
        if (PlayerPrefs.GetInt("blood", 0) == 0)
        {
            return true;
        }
        else
            return false;
    }

    public static void setBlood()
    {
        if (isBloodOn())
        {
            PlayerPrefs.SetInt("blood", 1);
        }
        else
        {
            PlayerPrefs.SetInt("blood", 0);
        }
    }

    public static bool isInvertYaxisOn()
    {
        if (PlayerPrefs.GetInt("invertyaxis", 0) == 0)
        {
            return true;
        }
        else
            return false;
    }

    public static void setInvertYaxis()
    {
        if (isInvertYaxisOn())
        {
            PlayerPrefs.SetInt("invertyaxis", 1);
        }
        else
        {
            PlayerPrefs.SetInt("invertyaxis", 0);
        }
    }
}
