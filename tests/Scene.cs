using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine and a wiped save, and builds its scene's objects by path.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        GameData.Load();
        GameLogic.Resume();
        GameLogic.OpenUICount = 0;
    }

    protected static Transform Obj(Transform parent, string path, bool active = true) { return Program.Obj(parent, path, active); }

    protected static T Add<T>(Transform parent, string path, bool active = true) where T : Component, new()
    {
        return Obj(parent, path, active).gameObject.AddComponent<T>();
    }

    protected static Text Txt(Transform parent, string path) { return Add<Text>(parent, path); }

    protected static string Read(Transform parent, string path)
    {
        return parent.At(path).GetComponent<Text>().text;
    }

    /// <summary>A list template: inactive, ID -99, with a Text child for each name given.</summary>
    protected static Transform Template(Transform grid, string name, params string[] texts)
    {
        Transform t = Obj(grid, name, false);
        t.gameObject.AddComponent<OptionData>().ID = -99;
        t.gameObject.AddComponent<Image>();
        foreach (string text in texts) Txt(t, text);
        return t;
    }

    /// <summary>The texts of the messages shown so far under ui, oldest first.</summary>
    protected static string[] Messages(Transform ui)
    {
        var list = new List<string>();
        foreach (Transform t in ui)
            if (t.name == "msgTip(Clone)") list.Add(Read(t, "msg"));
        return list.ToArray();
    }

    protected static GameLogic MakeGame(Transform canvas) { return Program.BuildGame(canvas); }

    protected static void Frames(float seconds, float step = 0.1f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += step) Host.Frame(step);
    }
}

/// <summary>Lookups by path ("a/b") in a built scene.</summary>
static class TreeQuery
{
    public static Transform At(this Transform t, string p) { foreach (var s in p.Split('/')) t = t?.Find(s); return t; }
    public static bool On(this Transform t, string p = null) => (p == null ? t : t.At(p)).gameObject.activeSelf;
    public static IEnumerable<Transform> Items(this Transform g) => g.Cast<Transform>().Where(c => c.name.EndsWith("(Clone)"));
    public static string[] Cols(this Transform g, params string[] f) => f.SelectMany(x => g.Items().Select(c => c.At(x).GetComponent<Text>().text)).ToArray();
}
