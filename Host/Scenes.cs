using System;
using UnityEngine;

namespace Host
{
    /// <summary>The scene layouts: the game's scripts on objects, with only what the scripts look up. No art.</summary>
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("splash", Splash);
        }

        static GameObject Make(string name, Vector3 position, string tag = null, Transform parent = null)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent;
            go.transform.position = position;
            return go;
        }

        static void Splash()
        {
            Make("splash", Vector3.zero).AddComponent<splashScreen>();
        }
    }
}
