// Stand-in for the Unity engine (not Unity's code): scenes, prefab assets and the UI text.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public int buildIndex;
        public string name;
        internal Action build;

        public GameObject[] GetRootGameObjects() => GameObject.scene.Where(o => o.transform.parent == null).ToArray();
    }

    /// <summary>
    /// The host registers each scene's builder under its build index and name; a load takes effect at
    /// the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        static readonly List<Scene> scenes = new List<Scene>();
        static Scene active, pending;

        public static void Add(int buildIndex, string name, Action build)
        {
            scenes.Add(new Scene { buildIndex = buildIndex, name = name, build = build });
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = scenes.First(s => s.buildIndex == sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            pending = scenes.First(s => s.name == sceneName);
        }

        public static Scene GetActiveScene() => active;

        internal static void Apply()
        {
            if (pending == null)
                return;
            foreach (var obj in GameObject.scene.ToList())
                obj.Remove();
            active = pending;
            pending = null;
            active.build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The host registers prefabs under their paths in a Resources folder, without the extension; a
    /// registered GameObject leaves the scene.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, GameObject asset)
        {
            assets[path] = asset;
            foreach (var obj in asset.Tree())
                GameObject.scene.Remove(obj);
        }

        public static Object Load(string path, Type type) => assets.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset) ? asset : null;
    }
}
