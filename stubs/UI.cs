// Stand-in for Unity's UI parts (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement):
// plain data that the host shows, and loads that the host's scene builders carry out.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>Holds the click listener that the scene binds.</summary>
    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame; an unknown scene prints an error and loads nothing.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName)) Engine.sceneToLoad = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
