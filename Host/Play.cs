using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>What a player does to the running game: start it, wait, tap, press keys.</summary>
    public static class Play
    {
        /// <summary>A fresh start: the scene layouts registered and the given scene loaded.</summary>
        public static void Boot(string scene = "splash")
        {
            Engine.Reset();
            Scenes.Register();
            Engine.LoadScene(scene);
            Engine.Step();
        }

        public static void Wait(float seconds) { Engine.Run(seconds); }

        /// <summary>Taps the named object where a camera shows it; false when no camera shows it.</summary>
        public static bool Tap(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null) { Debug.LogWarning("tap: no object " + name); return false; }
            Vector3 at = target.GetComponent<Collider>() ? target.GetComponent<Collider>().bounds.center : target.transform.position;
            foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
            {
                Vector3 s = cam.WorldToScreenPoint(at);
                if (s.z <= 0 || s.x < 0 || s.y < 0 || s.x > Screen.width || s.y > Screen.height) continue;
                if (Physics.Raycast(cam.ScreenPointToRay(s), out RaycastHit hit) && hit.collider.gameObject != target) continue;
                Input.Tap(new Vector2(s.x, s.y));
                Engine.Step();
                return true;
            }
            Debug.LogWarning("tap: no camera shows " + name);
            return false;
        }

        /// <summary>Taps the GUI button drawn last frame with the given text.</summary>
        public static bool TapGui(string text)
        {
            var button = GUI.drawn.FirstOrDefault(d => d.kind == "Button" && d.text == text);
            if (button.text == null) { Debug.LogWarning("tap: no GUI button " + text); return false; }
            Input.Tap(new Vector2(button.rect.center.x, Screen.height - button.rect.center.y));
            Engine.Step();
            return true;
        }

        public static void Key(KeyCode key) { Input.PressKey(key); Engine.Step(); }

        /// <summary>Holds a key for the given seconds, then lets it go.</summary>
        public static void Hold(KeyCode key, float seconds)
        {
            Input.PressKey(key, false);
            Engine.Run(seconds);
            Input.ReleaseKey(key);
        }

        public static void Type(string text) { Input.inputString = text; Engine.Step(); }
    }
}
