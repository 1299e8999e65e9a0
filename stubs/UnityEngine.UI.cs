// Stand-in for Unity's UI text, scene manager and social platforms namespace: only what the scripts
// and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public enum CanvasUpdate
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The host registers how each scene is built, as the build settings would list it.</summary>
        public static void AddScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            }
            foreach (GameObject go in Engine.objects.Where(go => !go.keep && go.transform.parent == null).ToArray())
            {
                Object.Destroy(go);
            }
            build();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
}
