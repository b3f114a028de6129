// Stand-in for the PlayerPrefsX helper script: bools and bool arrays kept in PlayerPrefs. A missing
// key reads false, or an empty array.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name) => PlayerPrefs.GetInt(name) == 1;

    public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);

    public static bool[] GetBoolArray(string key) =>
        PlayerPrefs.GetString(key).Split(',', System.StringSplitOptions.RemoveEmptyEntries).Select(v => v == "1").ToArray();

    public static void SetBoolArray(string key, bool[] boolArray) =>
        PlayerPrefs.SetString(key, string.Join(",", boolArray.Select(b => b ? "1" : "0")));
}
