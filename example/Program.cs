using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scenes, loads the start scene (Main, or the one named as the
/// argument) and runs frames for the commands typed, one a line, until end of input.
/// </summary>
public static class Program
{
    const string Usage = "Commands: click NAME, tap X Y, wait S, look";

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Start(args.Length > 0 ? args[0] : "Main");
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        bool numbers = words.Length > 1 && Number(words[1], out x) && (words.Length < 3 || Number(words[2], out y));
        if (words.Length == 2 && words[0] == "click")
        {
            Click(words[1]);
        }
        else if (words.Length == 3 && words[0] == "tap" && numbers)
        {
            Engine.Tap(new Vector3(x, y));
        }
        else if (words.Length == 2 && words[0] == "wait" && numbers)
        {
            Engine.Wait(x);
        }
        else if (words.Length == 1 && words[0] == "look")
        {
            foreach (var go in Engine.objects.Where(g => g.transform.parent == null && g.activeInHierarchy))
            {
                Look(go, "");
            }
        }
        else if (words.Length > 0)
        {
            Console.WriteLine(Usage);
        }
    }

    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static void Click(string name)
    {
        var button = Engine.objects.Where(g => g.name == name && g.activeInHierarchy)
            .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
        {
            Console.WriteLine("No active button " + name);
            return;
        }
        button.onClick();
        Engine.Frame();
    }

    static void Look(GameObject go, string indent)
    {
        var p = go.transform.position;
        string line = indent + go.name + string.Format(CultureInfo.InvariantCulture, " ({0:0.00}, {1:0.00})", p.x, p.y);
        var text = go.GetComponent<Text>();
        var mesh = go.GetComponent<TextMesh>();
        var toggle = go.GetComponent<Toggle>();
        var group = go.GetComponent<CanvasGroup>();
        if (text != null) line += " \"" + text.text + "\"";
        if (mesh != null) line += " \"" + mesh.text + "\"";
        if (toggle != null) line += toggle.isOn ? " [x]" : " [ ]";
        if (group != null) line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.00}", group.alpha);
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            var child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf) Look(child, indent + "  ");
        }
    }
}
