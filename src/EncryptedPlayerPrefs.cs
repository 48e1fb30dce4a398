using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves ints in PlayerPrefs, each beside a check value made from the key, the value and one of
/// keys, so a value edited outside the game reads 0. The value picks the key, so saving it again
/// stores the same check. StartSaveMgr fills keys.
/// </summary>
public static class EncryptedPlayerPrefs
{
    public static string[] keys;

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString(key + "_check", Check(key, value, keys[(uint)value % keys.Length]));
    }

    /// <summary>
    /// A missing key, or a value whose check matches none of keys, reads 0.
    /// </summary>
    public static int GetInt(string key)
    {
        int value = PlayerPrefs.GetInt(key);
        string check = PlayerPrefs.GetString(key + "_check");
        foreach (string secret in keys)
        {
            if (Check(key, value, secret) == check)
                return value;
        }
        return 0;
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
        PlayerPrefs.DeleteKey(key + "_check");
    }

    static string Check(string key, int value, string secret)
    {
        return System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key + ":" + value + ":" + secret)));
    }
}
