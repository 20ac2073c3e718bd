// A plain stand-in for the Unity engine's UI and scene modules: only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static readonly List<string> scenes = new();
        // Builds a scene's objects by its name, in place of the scene files; the host registers it.
        public static Action<string> builder;
        private static readonly List<(string, LoadSceneMode)> pending = new();

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => pending.Add((sceneName, mode));

        // Carried out at a frame's end; a single load destroys the objects of every loaded scene but the kept ones.
        internal static void Apply()
        {
            var loads = pending.ToList();
            pending.Clear();
            foreach (var (sceneName, mode) in loads)
            {
                if (mode == LoadSceneMode.Single)
                {
                    GameObject.all.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
                    scenes.Clear();
                }
                scenes.Add(sceneName);
                builder(sceneName);
            }
        }
    }
}
