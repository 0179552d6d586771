using System;
using UnityEngine;

namespace Host
{
    /// <summary>The scene layouts: the game's scripts on objects, with only what the scripts look up. No art.</summary>
    public static partial class Scenes
    {
        /// <summary>Every level name; one layout serves them all (build indices 2 and on, mall first).</summary>
        public static readonly string[] Levels = { "mall", "suburbia", "cemetery", "highway", "square", "oldtown", "desert", "arena",
            "airport", "beach", "hockey", "finland", "holiday", "trailerpark", "launchsite", "moon" };

        public static void Register()
        {
            Engine.RegisterScene("splash", Splash);
            Engine.RegisterScene("title", Title);
            foreach (string level in Levels) Engine.RegisterScene(level, Level);
            RegisterMenus(); RegisterOnline(); RegisterDebug(); RegisterAds(); RegisterFeatures();
        }

        // Each part of the game adds its scenes and its pieces of the shared layouts in its own file.
        static partial void RegisterMenus();
        static partial void RegisterOnline();
        static partial void RegisterDebug();
        static partial void RegisterAds();
        static partial void RegisterFeatures();
        static partial void MenusTitle();
        static partial void OnlineTitle();
        static partial void PlayGamesTitle();
        static partial void ShareTitle();
        static partial void AdsTitle(Transform purchasePopup);
        static partial void FeaturesLevel(string level);
        static partial void OnlineLevel();
        static partial void ShareLevel(Transform gui);
        static partial void AdsLevel();
        /// <summary>Gives an object that sends Play Games messages their receiver.</summary>
        static partial void PlayGames(GameObject sender);

        // ---- building blocks ----
        static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = null, int layer = 0)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            go.layer = layer;
            if (parent != null) go.transform.parent = parent;
            go.transform.position = position;
            return go;
        }
        static T Add<T>(GameObject go, Action<T> set = null) where T : Component
        {
            T c = go.AddComponent<T>();
            set?.Invoke(c);
            return c;
        }
        /// <summary>A text: TextMesh with its renderer.</summary>
        static TextMesh Text(GameObject go, string text = "")
        {
            go.AddComponent<MeshRenderer>();
            TextMesh tm = go.AddComponent<TextMesh>();
            tm.text = text;
            return tm;
        }
        /// <summary>A tappable object: tag Button, a box collider, a renderer and a text.</summary>
        static GameObject Button(string name, Vector3 position, Transform parent = null, string text = "", int layer = 0)
        {
            GameObject go = Make(name, position, parent, "Button", layer);
            Add<BoxCollider>(go, b => b.size = new Vector3(2f, 0.8f, 0.2f));
            Text(go, text);
            return go;
        }
        /// <summary>A camera looking along +z; orthographic unless a field of view is given.</summary>
        static Camera Cam(string name, Vector3 position, Transform parent = null, string tag = null, float depth = 0)
        {
            GameObject go = Make(name, position, parent, tag);
            return Add<Camera>(go, c => { c.orthographic = true; c.orthographicSize = 5; c.depth = depth; });
        }
        static Material[] Materials(int count)
        {
            var m = new Material[count];
            for (int i = 0; i < count; i++) m[i] = new Material((Shader)null) { name = "material" + i };
            return m;
        }

        // ---- scenes ----
        static void Splash()
        {
            GameObject splash = Make("splash", Vector3.zero);
            splash.AddComponent<splashScreen>();
            splash.AddComponent<splashScreen2>();
        }
    }
}
