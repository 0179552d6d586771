// The start: does the host's part for the game's scripts on the engine stand-in. It registers the
// scene layouts, loads `splash`, runs the frames and feeds the input named on the command line:
//   wait:SECONDS  tap:OBJECT  gui:BUTTON TEXT  key:KEYCODE  hold:KEYCODE:SECONDS  type:TEXT
//   button:VIRTUAL BUTTON  axis:NAME:VALUE  ad:Finished|Skipped|Failed|NotReady  scene:NAME
//   show:NAME (where the objects named NAME... are, and their text)
// With no steps it runs 3 seconds. It prints the log and, at the end, the scene, the GUI drawn in
// the last frame and the PlayerPrefs it changed.
// PLAYERPREFS_FILE names the settings file (default host.playerprefs in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            PlayerPrefs.path = PlayerPrefs.path ?? "host.playerprefs";
            var before = new Dictionary<string, object>(PlayerPrefs.All);
            string start = args.Where(a => a.StartsWith("scene:")).Select(a => a.Substring(6)).FirstOrDefault() ?? "splash";
            Play.Boot(start);
            foreach (string step in args.Length == 0 ? new[] { "wait:3" } : args)
            {
                if (Engine.quitRequested) break;
                Console.WriteLine("> " + step);
                string[] p = step.Split(new[] { ':' }, 2);
                string arg = p.Length > 1 ? p[1] : "";
                switch (p[0])
                {
                    case "wait": Play.Wait(Number(arg)); break;
                    case "tap": Play.Tap(arg); break;
                    case "gui": Play.TapGui(arg); break;
                    case "key": Play.Key(Enum.Parse<KeyCode>(arg, true)); break;
                    case "hold":
                        string[] h = arg.Split(':');
                        Play.Hold(Enum.Parse<KeyCode>(h[0], true), Number(h[1]));
                        break;
                    case "type": Play.Type(arg); break;
                    case "button": Input.PressButton(arg); Engine.Step(); Input.ReleaseButton(arg); break;
                    case "axis":
                        int c = arg.LastIndexOf(':');
                        Input.SetAxis(arg.Substring(0, c), Number(arg.Substring(c + 1)));
                        break;
                    case "ad":
                        Advertisement.ready = arg != "NotReady";
                        if (Advertisement.ready) Advertisement.result = Enum.Parse<ShowResult>(arg, true);
                        break;
                    case "scene": break;
                    case "show": Show(arg); break;
                    default: Console.Error.WriteLine("unknown step: " + step); return 2;
                }
            }
            PlayerPrefs.Save();
            Console.WriteLine("Scene: " + Application.loadedLevelName);
            foreach (var d in GUI.drawn) Console.WriteLine("GUI " + d.kind + ": " + d.text.Replace("\n", " | "));
            Console.WriteLine("PlayerPrefs changed:");
            foreach (var kv in PlayerPrefs.All.OrderBy(kv => kv.Key))
                if (!before.TryGetValue(kv.Key, out object old) || !Equals(old, kv.Value))
                    Console.WriteLine("  " + kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            return 0;
        }

        /// <summary>Prints where the active objects whose name starts with the given text are, and their text if they show one.</summary>
        static void Show(string name)
        {
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.name.StartsWith(name)))
                Console.WriteLine("  " + go.name + " at " + go.transform.position + (go.GetComponent<TextMesh>() ? " shows \"" + go.GetComponent<TextMesh>().text + "\"" : ""));
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    }
}
