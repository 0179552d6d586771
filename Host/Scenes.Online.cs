using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // Online scores: the name screens (their names are not in the code), the name state and SYNC on
        // the title, and in every level `_code` with HS2, where carCtrl3 posts a new record.
        static partial void RegisterOnline()
        {
            Engine.RegisterScene("enterName", EnterName);
            Engine.RegisterScene("changeName", ChangeName);
        }

        /// <summary>The typed nickname (enterNamePrompt), RANDOM, and OK that registers it (buttonNamePrompt + register).</summary>
        static void EnterName()
        {
            TextMesh guide = NameScreen();
            GameObject ok = Button("ok", new Vector3(0, -1, 10), null, "OK");
            Add<buttonNamePrompt>(ok, b => b.materials = Materials(2));
            Add<register>(ok, r => r.guide = guide);
            Add<buttonRandomize>(Button("random", new Vector3(0, -2.5f, 10), null, "RANDOM"), b => b.materials = Materials(2));
        }

        /// <summary>The typed new nickname and OK that asks the server for it (buttonChangeNamePrompt + changeName).</summary>
        static void ChangeName()
        {
            TextMesh guide = NameScreen();
            GameObject ok = Button("ok", new Vector3(0, -1, 10), null, "OK");
            Add<buttonChangeNamePrompt>(ok, b => b.materials = Materials(2));
            Add<changeName>(ok, c => c.guide = guide);
        }

        static TextMesh NameScreen()
        {
            Add<clickButtonsTitle>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject);
            Add<enterNamePrompt>(Make("nameField", Vector3.zero));
            return Text(Make("guide", new Vector3(0, 2, 10)));
        }

        /// <summary>At the home spot, top rows: the name shown, the prompt and signed state, ENTER NAME, CHANGE NAME, SYNC.</summary>
        static partial void OnlineTitle()
        {
            Vector3 home = Spot(1) + new Vector3(0, 0, 10);
            Make("nameCheck", home).AddComponent<nameCheck>();
            Add<myNameIs>(Text(Make("myName", home + new Vector3(0, 4.5f, 0))).gameObject);
            Add<namePrompt>(Text(Make("namePrompt", home + new Vector3(-5, 4.5f, 0)), "ENTER A NICKNAME").gameObject);
            Add<signed>(Text(Make("signedIn", home + new Vector3(5, 4.5f, 0)), "ONLINE").gameObject, s => s.ra = true);
            Add<signed>(Text(Make("signedOut", home + new Vector3(5, 4.5f, 0)), "OFFLINE").gameObject, s => s.ra = false);
            foreach (var (name, whereTo, text, y) in new[] { ("enterName", "enterName", "ENTER NAME", 3.5f), ("changeName", "changeName", "CHANGE NAME", 2.5f) })
            {
                GameObject b = Button(name, home + new Vector3(-5, y, 0), null, text);
                Add<buttonGoTo>(b, g => { g.whereTo = whereTo; g.initText = text; g.teksti = b.GetComponent<TextMesh>(); });
            }
            GameObject sync = Button("sync", home + new Vector3(5, 3.5f, 0));
            Add<scoreSync>(sync, s => s.guide = sync.GetComponent<TextMesh>());
        }

        /// <summary>`_code` with HS2 in every level; in oldtown (no feature of its own) the player drives the old carCtrl3 car.</summary>
        static partial void OnlineLevel()
        {
            Make("_code", Vector3.zero).AddComponent<HS2>();
            GameObject spawn = GameObject.Find("playerSpawn");
            if (Application.loadedLevelName == "oldtown" && spawn != null)
                spawn.GetComponent<playerSpawn>().player = new[] { OldCar() };
        }

        static GameObject OldCar()
        {
            GameObject explo = Explosion();
            GameObject wreck = Engine.Prefab(() => { GameObject w = Make("wreck", Vector3.zero); w.AddComponent<MeshRenderer>(); return w; });
            return Engine.Prefab(() =>
            {
                GameObject car = Make("classic", Vector3.zero, null, "Player");
                Add<Rigidbody>(car, r => { r.mass = 1000; r.freezeRotation = true; });
                Add<BoxCollider>(car, b => b.size = new Vector3(2, 1, 4));
                car.AddComponent<MeshRenderer>();
                ParticleSystem left = Add<ParticleSystem>(Make("skidLeft", new Vector3(-1, -0.5f, -1.5f), car.transform));
                ParticleSystem right = Add<ParticleSystem>(Make("skidRight", new Vector3(1, -0.5f, -1.5f), car.transform));
                Add<carCtrl3>(car, c => { c.exploPrefab = explo; c.crashedCar = wreck; c.skidLeft = left; c.skidRight = right; });
                return car;
            });
        }
    }
}
