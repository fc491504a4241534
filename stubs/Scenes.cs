// Stand-in for the Unity engine, not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI { public class Text { public string text; } }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> layouts = new();
        public static void LoadScene(string name) { GameObject.scene.Clear(); layouts[name](); }
    }
}
