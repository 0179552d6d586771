using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // The menu side: the rate prompt, credits, the vehicle select (also its Christmas name), the paint
        // screen, and on the title the locked looks, the records, the settings and the buttons to those scenes.
        static partial void RegisterMenus()
        {
            Engine.RegisterScene("rate", Rate);
            Engine.RegisterScene("credits", Credits);
            Engine.RegisterScene("selectCar", SelectCar);
            Engine.RegisterScene("selectCarXmas", SelectCar);
            Engine.RegisterScene("customize", Customize);
        }

        /// <summary>YES rates the game (store URL, NagTime 20), NO goes on to the title.</summary>
        static void Rate()
        {
            Add<clickButtonsTitle>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject);
            Text(Make("question", new Vector3(0, 2, 10)), "ENJOYING THE GAME? PLEASE RATE IT!");
            Add<rate>(Button("yes", new Vector3(-3, -1, 10), null, "YES"), r => r.teksti = r.GetComponent<TextMesh>())
                .gameObject.AddComponent<buttonHighlight>(); // YES pulses
            GoTo(Button("no", new Vector3(3, -1, 10)), "title", "NO");
        }

        /// <summary>Three credit lines that trade places on a tap anywhere behind them; BACK or Escape to the title.</summary>
        static void Credits()
        {
            Add<clickButtonsTitle>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject);
            string[] roles = { "CODE", "GRAPHICS", "SOUND" };
            var lines = new Transform[roles.Length];
            for (int i = 0; i < lines.Length; i++) lines[i] = Text(Make("line" + i, new Vector3(0, 2 - 1.5f * i, 10)), roles[i]).transform;
            GameObject shuffle = Make("shuffle", new Vector3(0, 0.5f, 11), null, "Button");
            Add<BoxCollider>(shuffle, b => b.size = new Vector3(16, 5, 0.2f));
            Add<creditsShuffle>(shuffle, c => { c.credits = lines; c.lines = new[] { -5f, 0f, 5f }; });
            Add<buttonGoTo1>(Button("back", new Vector3(-6, -4, 10)), b => { b.whereTo = "title"; b.initText = "BACK"; b.teksti = b.GetComponent<TextMesh>(); });
            Add<escapeGoTo>(Make("escape", Vector3.zero), e => e.whereTo = "title");
            MenuMusic();
        }

        /// <summary>The cars in PlayerCar order (Scenes.Cars), arrows to browse, START (CONTINUE) or UNLOCK, the purchase popup.</summary>
        static void SelectCar()
        {
            Add<clickButtonsPurchaseScreen>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject);
            CarRail(null);
            Add<nameTagLocked>(Text(Make("carName", new Vector3(0, 3.5f, 10))).gameObject);
            Add<priceTag>(Text(Make("carPrice", new Vector3(0, 2.5f, 10))).gameObject, p => p.teksti = p.GetComponent<TextMesh>());
            Material[] looks = Materials(2);
            GameObject unlock = Button("unlock", new Vector3(-3, -1, 10), null, "UNLOCK");
            unlock.AddComponent<purchaseVehicles>();
            GameObject stripe = Make("redStripe", new Vector3(-3, -1, 10.5f));
            stripe.AddComponent<MeshRenderer>();
            GameObject start = Button("start", new Vector3(3, -1, 10), null, "START");
            Add<buttonStartContinue>(start, s =>
            {
                s.initText = "START"; s.lappurendi = start.GetComponent<Renderer>(); s.colli = start.GetComponent<Collider>();
                s.uusiRedstripe = stripe; s.colliyla = unlock.GetComponent<Collider>(); s.lappurendiyla = unlock.GetComponent<Renderer>();
                s.tekstiyla = unlock.GetComponent<TextMesh>(); s.harmaamatsku = looks[0]; s.redstripematsku = looks[1];
            });
            PlayGames(start);
            GoTo(Button("back", new Vector3(-6, 4, 10)), "title", "BACK");
            Add<escapeFromSelectionScreen>(Make("escape", Vector3.zero));
            PurchasePopup();
            MenuMusic();
        }

        /// <summary>The cars again, each with PAINT (buttonColorize keyed by the car's name, as setCarTexture reads it in levels).</summary>
        static void Customize()
        {
            Add<clickButtonsTitle>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject);
            Make("kustomize", Vector3.zero).AddComponent<kustomize>();
            Texture2D[] paints = Paints();
            CarRail((car, carName) =>
            {
                GameObject kori = Make("kori", car.transform.position, car.transform);
                kori.AddComponent<MeshRenderer>();
                Add<buttonColorize>(Button("paint", new Vector3(0, -2.5f, 10), car.transform, "PAINT"),
                    b => { b.maalit = paints; b.maalattavakohde = new[] { kori }; b.carType = carName; });
            });
            GameObject back = Make("back", new Vector3(-6, 4, 10), null, "Button");
            Add<BoxCollider>(back, b => b.size = new Vector3(2f, 0.8f, 0.2f));
            back.AddComponent<SpriteRenderer>();
            Add<spriteButtonGoTo>(back, s => { s.whereTo = "title"; s.frames = new[] { new Sprite { name = "back" }, new Sprite { name = "backPressed" } }; });
            Add<escapeGoTo>(Make("escape", Vector3.zero), e => e.whereTo = "title");
            MenuMusic();
        }

        /// <summary>The paints a body can wear: the paint screen and the level's cars index the same list.</summary>
        static Texture2D[] Paints()
        {
            var paints = new Texture2D[4];
            for (int i = 0; i < paints.Length; i++) paints[i] = new Texture2D(20, 28) { name = "paint" + i };
            return paints;
        }

        /// <summary>One shown car a name (VAN free; TRUCK, PLANE, DUMMY opened by purchases) under chooseCar `target`, and the arrows.</summary>
        static void CarRail(Action<GameObject, string> dress)
        {
            var cars = new GameObject[Cars.Length];
            for (int i = 0; i < Cars.Length; i++)
            {
                string carName = Cars[i];
                int price = 15000 + 5000 * i;
                cars[i] = Make(carName, new Vector3(0, 0.5f, 10));
                cars[i].AddComponent<MeshRenderer>();
                Add<carMetadata>(cars[i], m =>
                {
                    m.carName = carName; m.carPrice = price; m.free = carName == Cars[0];
                    m.specialUnlock = carName == "TRUCK" || carName == "PLANE" || carName == "DUMMY";
                });
                dress?.Invoke(cars[i], carName);
            }
            GameObject target = Make("target", Vector3.zero);
            Add<chooseCar>(target, c => c.autot = cars);
            Add<menuButton>(Button("arrow_left", new Vector3(-7, -4, 10), null, "<"), b => { b.forwardButton = false; b.target = target; });
            Add<menuButton>(Button("arrow_right", new Vector3(7, -4, 10), null, ">"), b => { b.forwardButton = true; b.target = target; });
        }

        /// <summary>setMusic starts the menu music unless it already plays: kept through the menu scenes, dropped elsewhere.</summary>
        static void MenuMusic()
        {
            GameObject music = Engine.Prefab(() =>
            {
                GameObject a = Make("menuMusic", Vector3.zero, null, "Audio");
                a.AddComponent<AudioSource>();
                Add<jukebox>(a, j => j.tracks = new[] { new AudioClip { name = "menu0" }, new AudioClip { name = "menu1" }, new AudioClip { name = "menu2" } });
                a.AddComponent<myVolume>();
                a.AddComponent<dontDestroyUnless>();
                return a;
            });
            Add<setMusic>(Make("setMusic", Vector3.zero), s => s.musa = music);
        }

        static void GoTo(GameObject button, string scene, string text)
        {
            Add<buttonGoTo>(button, g => { g.whereTo = scene; g.initText = text; g.teksti = button.GetComponent<TextMesh>(); });
        }

        /// <summary>Spot 0: the garage and the settings. Home: records, CREDITS, HOLIDAY, QUIT, Escape. Level spots: locked look and records.</summary>
        static partial void MenusTitle()
        {
            Vector3 garage = Spot(0) + new Vector3(0, 0, 10);
            GoTo(Button("goto_selectCar", garage + new Vector3(-3, 2, 0)), "selectCar", "SELECT CAR");
            GoTo(Button("goto_customize", garage + new Vector3(3, 2, 0)), "customize", "CUSTOMIZE");
            Add<buttonMusicVolume>(Button("music", garage + new Vector3(-6, -1.5f, 0)), b => b.teksti = b.GetComponent<TextMesh>());
            Add<buttonSFXVolume>(Button("sfx", garage + new Vector3(-3, -1.5f, 0)), b => b.teksti = b.GetComponent<TextMesh>());
            Add<buttonNextSong>(Button("nextSong", garage + new Vector3(0, -1.5f, 0)), b => b.teksti = b.GetComponent<TextMesh>());
            Add<buttonQuality>(Button("quality", garage + new Vector3(3, -1.5f, 0)), b => b.teksti = b.GetComponent<TextMesh>());
            Add<buttonWeather>(Button("weather", garage + new Vector3(6, -1.5f, 0)), b => b.teksti = b.GetComponent<TextMesh>());
            // the settings row: keys of a remote that dip when pressed
            foreach (string key in new[] { "music", "sfx", "nextSong", "quality", "weather" }) GameObject.Find(key).AddComponent<remoteCtrlButton>();

            Vector3 home = Spot(1) + new Vector3(0, 0, 10);
            // the sum first: the global record below shows what it writes
            GameObject sum = Make("sumUpGlobalTime", home);
            sum.AddComponent<sumUpGlobalTime>();
            PlayGames(sum);
            Text(Make("hiScore", home + new Vector3(0, 1, 0))).gameObject.AddComponent<hiscore>();
            Add<hitimeLocal>(Text(Make("hiTimeLocal_global", home + new Vector3(0, 0, 0))).gameObject, h => h.level = "global");
            GoTo(Button("goto_credits", home + new Vector3(-6, -2.5f, 0)), "credits", "CREDITS");
            Add<buttonQuit>(Button("quit", home + new Vector3(6, -2.5f, 0), null, "QUIT"), q => q.materials = Materials(2));
            Make("escape", Vector3.zero).AddComponent<escape>();
            // holiday sits off the rail, above home: menuButtonXmas moves the camera there and back (the rail spot stays)
            Vector3 holiday = Spot(1) + new Vector3(0, 30, 0);
            Add<menuButtonXmas>(Button("goto_holiday", home + new Vector3(0, -2.5f, 0), null, "HOLIDAY"), b => b.targetPos = holiday);
            Add<menuButtonXmas>(Button("holiday_back", holiday + new Vector3(0, -2.5f, 10), null, "BACK"), b => b.targetPos = Spot(1));
            GameObject holidayNew = Button("holiday_new", holiday + new Vector3(0, -1, 10), null, "NEW GAME");
            Add<buttonStartNew>(holidayNew, b => { b.level = "holiday"; b.whereTo = "holiday"; });
            PlayGames(holidayNew);

            for (int k = 2; k < TitleSpots.Length; k++)
            {
                string level = TitleSpots[k];
                Vector3 at = Spot(k) + new Vector3(0, 0, 10);
                GameObject locked = Text(Make("locked_" + level, at + new Vector3(0, 0.5f, 0)), "LOCKED").gameObject;
                GameObject open = Text(Make("unlocked_" + level, at + new Vector3(0, 0.5f, 0)), level.ToUpper()).gameObject;
                Add<hideLockedContent>(Make("lockLook_" + level, at), h => { h.level = level; h.naytettava = locked; h.piilotettava = open; });
                Add<hitimeLocal>(Text(Make("hiTimeLocal_" + level, at + new Vector3(0, 2, 0))).gameObject, h => h.level = level);
                Add<hitime>(Text(Make("hiTime_" + level, at + new Vector3(0, 3, 0))).gameObject, h => h.level = level);
            }
            MenuMusic();
        }
    }
}
