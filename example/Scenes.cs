using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes as the engine project holds them: objects, serialized values and button
/// bindings, with placeholders for IDs, addresses, art and clips.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Main", MainScene);
        Engine.RegisterScene("GameMode", GameMode);
        Engine.RegisterScene("Game", Game);
        Engine.RegisterScene("TestAds", TestAds);
    }

    static void MainScene()
    {
        Add<GameManager>(Obj("GameManager"));
        MakeAds();
        Add<ElriDexHelper>(Obj("ElriDexHelper"),
            "androidDefaultMoreGames", "https://play.google.com/store/apps/developer?id=Example",
            "androidLikeUs", "https://www.facebook.com/example",
            "androidDefaulRateUs", "market://details?id=com.example.archery",
            "appStoreRateUs", "https://apps.apple.com/app/id0000000000",
            "appStoreLikeUs", "https://www.facebook.com/example");
        var audio = Obj("AudioManager");
        Add<AudioManager>(audio, "audioSource", Add<AudioSource>(audio), "shoot", Clip("shoot"), "hit", Clip("hit"));

        var win = Obj("WinMain");
        var arrow = Obj("arrow", win);
        var loading = Obj("loadingWin", win);
        var splash = Add<CanvasGroup>(Obj("splashWin", win));
        Buttons(win, Add<WinMain>(win, "arrow", arrow, "arrowHead", Obj("arrowHead", arrow, 50, 0),
            "target", Obj("target", win, 0, 300).transform, "loadingWin", loading, "splashWin", splash));
        Add<ElriDexGUIManager>(Obj("ElriDexGUIManager"), "splashWin", splash, "loadingWin", loading);
    }

    static void GameMode()
    {
        var win = Obj("WinPlayMode");
        var mode = Add<WinPlayMode>(win, "loadingWin", Obj("loadingWin", win));
        var buttons = Buttons(win, mode);
        Set(mode, "btRobinHood", buttons["btRobinHood"], "btHunter", buttons["btHunter"]);
    }

    static void Game()
    {
        Add<Camera>(Obj("Main Camera")).transform.localPosition = new Vector3(0, 0, -10);
        // Wide, below the screen: dead birds fall onto it and are removed.
        Add<BoxCollider2D>(Obj("Cube", null, 0, -8)).size = new Vector2(40, 2);
        var bow = Obj("bow", null, -7, 0);
        var target = Add<Target>(Obj("target", null, 6, 0));
        var arrow = Obj("arrow", null, -7, 0, false);

        var wg = Obj("WinGame");
        var time = Obj("Time", wg);
        var timer = Add<Timer>(Obj("Timer", time, 0, 0, false), "maxTimes", 60);
        var winGame = Add<WinGame>(wg, "Free", Obj("Free", wg), "Time", time, "Endless", Obj("Endless", wg), "Bonus", Obj("Bonus", wg),
            "txtTime", Txt("txtTime", time));
        Set(winGame, "tEndless", Toggles("tEndless", winGame.Endless, 3), "tBonus", Toggles("tBonus", winGame.Bonus, 5));
        Buttons(wg, winGame);

        var ws = Obj("WinScore", null, 0, 4);
        Add<WinScore>(ws, "txtScore", Txt("txtScore", ws));
        var wm = Obj("WinMenu");
        Add<WinMenu>(wm, "canvasGroup", Add<CanvasGroup>(wm), "txtBonus", Txt("txtBonus", wm));

        var wo = Obj("WinGameOver", null, 0, 0, false);
        var overArrow = Obj("arrow", wo, 0, 0, false);
        Buttons(wo, Add<WinGameOver>(wo, "txtBest", Txt("txtBest", wo),
            "bag", Add<Image>(Obj("bag", wo)).gameObject, "bow", Add<Image>(Obj("bow", wo)).gameObject,
            "bags", new[] { Blank("bag1"), Blank("bag2") }, "bows", new[] { Blank("bow1"), Blank("bow2") },
            "arrow", overArrow, "arrowHead", Obj("arrowHead", overArrow, 50, 0), "target", Obj("target", wo, 0, 300).transform));

        var birdObj = Obj("Bird");
        Add<Rigidbody2D>(birdObj, "isKinematic", true);
        Add<BoxCollider2D>(birdObj);
        var flap = Clip("flap");
        var bird = Add<Bird>(birdObj, "playerBird", Add<AudioSource>(birdObj, "clip", flap),
            "birdCoin", Clip("coin"), "birdFlap", flap, "birdDie", Clip("die"));
        var textObj = Obj("RisingText");
        Add<TextMesh>(textObj);
        Add<MeshRenderer>(textObj);

        Add<bowAndArrow>(Obj("bowAndArrow"), "bow", bow.transform, "arrow", arrow, "target", target, "timer", timer,
            "bird", Engine.Prefab(bird), "risingText", Engine.Prefab(Add<RisingText>(textObj)), "winGameOver", wo);
    }

    static void TestAds()
    {
        MakeAds();
        var win = Obj("TestAds");
        Buttons(win, Add<TestAds>(win, "txtInfo", Txt("txtInfo", win)));
    }

    static void MakeAds()
    {
        Add<Ads>(Obj("Ads"),
            "UnityID_Android", "1000000", "UnityID_IOS", "1000001",
            "AdmobID_Android", "ca-app-pub-0000000000000000/1000000000", "AdmobID_IOS", "ca-app-pub-0000000000000000/1000000001",
            "useBanner", true,
            "AdmobID_Banner_Android", "ca-app-pub-0000000000000000/2000000000", "AdmobID_Banner_iOS", "ca-app-pub-0000000000000000/2000000001",
            "vungleID", "000000000000000000000000", "adsEvery", 2);
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    /// <summary>Sets serialized fields, private ones too, from name and value pairs.</summary>
    static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            var type = target.GetType();
            FieldInfo field = null;
            for (; field == null; type = type.BaseType)
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(target, fields[i + 1]);
        }
    }

    /// <summary>A button for each "..._clicked" handler, named as the handler without "_clicked".</summary>
    static Dictionary<string, Button> Buttons(GameObject window, MonoBehaviour handler)
    {
        return handler.GetType().GetMethods().Where(m => m.Name.EndsWith("_clicked")).ToDictionary(
            m => m.Name.Replace("_clicked", ""),
            m => Add<Button>(Obj(m.Name.Replace("_clicked", ""), window), "onClick", (Action)(() => Engine.Send(handler, m.Name))));
    }

    static Text Txt(string name, GameObject parent)
    {
        return Add<Text>(Obj(name, parent));
    }

    static Toggle[] Toggles(string name, GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => Add<Toggle>(Obj(name + i, parent, i, 0))).ToArray();
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>Blank placeholder art.</summary>
    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }
}
