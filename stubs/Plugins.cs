// Stand-ins for three small plug-ins: the device toast (ToastPlugin), the array preferences script
// (PlayerPrefsX, arrays kept as one PlayerPrefs string) and the camera blur effect (BlurScript, a
// renderer effect: only its enabled flag is used).
using System.Linq;
using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string message, bool isLong) { Host.Report("Toast " + message); }
    }
}

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string s = PlayerPrefs.GetString(key);
        return s == "" ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(",", values)); }
}

public class BlurScript : MonoBehaviour { }
