using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The cars in PlayerCar order (index 8 is the DUMMY); the vehicle select shows the same list.</summary>
        public static readonly string[] Cars = { "VAN", "WAGON", "RV", "SEDAN", "RALLY", "PICKUP", "BUS", "TROLLEY", "DUMMY", "CLASSIC",
            "TRUCK", "PLANE", "BULLDOZER", "MONSTER", "POLICE", "RGBE", "TURBO_D", "SUPER" };

        static GameObject Explosion()
        {
            return Engine.Prefab(() => { GameObject e = Make("explosion", Vector3.zero); Add<explosion>(e, x => x.destroy = true); return e; });
        }

        /// <summary>A player car prefab driven by carCtrl2: box body on the ground, skid emitters, a paintable body `kori`.</summary>
        static GameObject Car(string carName, GameObject explo)
        {
            return Engine.Prefab(() =>
            {
                GameObject car = Make(carName.ToLower(), Vector3.zero, null, "Player");
                Add<Rigidbody>(car, r => { r.mass = 1000; r.freezeRotation = true; });
                Add<BoxCollider>(car, b => b.size = new Vector3(2, 1, 4));
                car.AddComponent<MeshRenderer>();
                car.AddComponent<AudioSource>();
                GameObject kori = Make("kori", Vector3.zero, car.transform);
                kori.AddComponent<MeshRenderer>();
                ParticleSystem left = Add<ParticleSystem>(Make("skidLeft", new Vector3(-1, -0.5f, -1.5f), car.transform));
                ParticleSystem right = Add<ParticleSystem>(Make("skidRight", new Vector3(1, -0.5f, -1.5f), car.transform));
                Add<carMetadata>(car, m => { m.carName = carName; m.free = carName == Cars[0]; });
                Add<carCtrl2>(car, c => { c.vehicleName = carName.ToLower(); c.exploPrefab = explo; c.skidLeft = left; c.skidRight = right; });
                PlayGames(car);
                return car;
            });
        }

        static GameObject Police(GameObject explo)
        {
            return Engine.Prefab(() =>
            {
                GameObject p = Make("police", Vector3.zero, null, "Enemy");
                Add<Rigidbody>(p, r => { r.mass = 1000; r.freezeRotation = true; });
                Add<BoxCollider>(p, b => b.size = new Vector3(2, 1, 4));
                p.AddComponent<MeshRenderer>();
                p.AddComponent<NavMeshAgent>();
                Add<carAInavmesh>(p, a => a.exploPrefab = explo);
                PlayGames(p);
                return p;
            });
        }

        /// <summary>One layout for every level: ground, the spawned car, the follow camera, police, the HUD and pause screens.</summary>
        static void Level()
        {
            GameObject explo = Explosion();
            GameObject music = Engine.Prefab(() =>
            {
                GameObject a = Make("Audio", Vector3.zero, null, "Audio");
                a.AddComponent<AudioSource>();
                Add<jukebox>(a, j => j.tracks = new[] { new AudioClip { name = "track0" }, new AudioClip { name = "track1" } });
                a.AddComponent<myVolume>();
                return a;
            });

            GameObject coreObj = Make("core", Vector3.zero);
            core theCore = Add<core>(coreObj);
            var spawnPoints = new[] { Make("sp1", new Vector3(-40, 1, 40)).transform, Make("sp2", new Vector3(40, 1, 40)).transform,
                Make("sp3", new Vector3(0, 1, -40)).transform };
            Add<timer>(coreObj, t => t.disableIfPaused = true);
            Add<spawner>(coreObj, s => { s.vihu = Police(explo); s.spawnPoints = spawnPoints; s.maxEnemies = 3; });
            Add<setMusic>(coreObj, s => s.musa = music);
            coreObj.AddComponent<volume>();

            GameObject ground = Make("Ground", new Vector3(0, -0.5f, 0), null, "Ground", 8);
            Add<BoxCollider>(ground, b => b.size = new Vector3(600, 1, 600));
            ground.AddComponent<MeshRenderer>();

            var cars = new GameObject[Cars.Length];
            for (int i = 0; i < Cars.Length; i++) cars[i] = Car(Cars[i], explo);
            Add<playerSpawn>(Make("playerSpawn", Vector3.zero), p => p.player = cars);

            GameObject camRoot = Make("mainCamRoot", Vector3.zero);
            camRoot.AddComponent<follower>();
            Camera main = Cam("Main Camera", new Vector3(0, 30, 0), camRoot.transform, "MainCamera");
            main.transform.rotation = Quaternion.Euler(90, 0, 0);
            main.orthographicSize = 15;
            Add<cameraZoom>(main.gameObject, z => z.cam = main);

            // HUD, seen by Camera_GUI far from the level
            Camera gui = Cam("Camera_GUI", new Vector3(1000, 0, -10), null, null, 1);
            gui.gameObject.layer = 9;
            gui.gameObject.AddComponent<clickButtonsUnpaused>();
            gui.gameObject.AddComponent<getButtons>();
            Transform g = gui.transform;
            Add<timeTextDynamic>(Text(Make("time", new Vector3(1000, 4, 0), g, null, 9)).gameObject, t => t.tm = t.GetComponent<TextMesh>());
            Add<scoreText>(Text(Make("score", new Vector3(1005, 4, 0), g, null, 9)).gameObject, t => t.tm = t.GetComponent<TextMesh>());
            Add<buttonPause>(Button("pauseButton", new Vector3(1007, 4, 0), g, "II", 9), b => b.core = coreObj);
            Add<gameOverGUI>(Text(Make("gameOver", new Vector3(1000, 2, 0), g, null, 9), "GAME OVER").gameObject);
            Add<gameOverGUI>(Text(Make("newRecord", new Vector3(1000, 1, 0), g, null, 9), "NEW RECORD").gameObject, o => o.newRecord = true);
            Add<timeTextStatic>(Text(Make("finalTime", new Vector3(1000, 0, 0), g, null, 9)).gameObject, t => t.tm = t.GetComponent<TextMesh>());
            Add<gainCredits>(Text(Make("credits", new Vector3(1000, -1, 0), g, null, 9)).gameObject, c => c.teksti = c.GetComponent<TextMesh>());
            Add<restartGUIText>(Text(Make("restartText", new Vector3(1000, -2, 0), g, null, 9)).gameObject, r => r.teksti = r.GetComponent<TextMesh>());
            GameObject restart = Button("restart", new Vector3(1000, -3.5f, 0), g, "RESTART", 9);
            Add<gameOverGUI>(restart);
            restart.AddComponent<manualRestart>();

            // the pause screen, shown by pause.Pause
            Camera pauseCam = Cam("Camera_PAUSE", new Vector3(2000, 0, -10), null, null, 2);
            pauseCam.gameObject.layer = 10;
            pauseCam.gameObject.AddComponent<clickButtonsPaused>();
            Transform pz = pauseCam.transform;
            Add<buttonResume>(Button("resume", new Vector3(2000, 2, 0), pz, "RESUME", 10), b => b.core = coreObj);
            Add<buttonQuitPauseMenu>(Button("quit", new Vector3(2000, 0, 0), pz, "QUIT", 10), b => { b.whereTo = "title"; b.teksti = b.GetComponent<TextMesh>(); });
            Add<buttonMusicVolume>(Button("music", new Vector3(2000, -2, 0), pz, "MUSIC", 10), b => b.teksti = b.GetComponent<TextMesh>());
            Add<pause>(coreObj, p => { p.core = theCore; p.pauseCam = pauseCam; p.guiCam = gui; });
            FeaturesLevel(Application.loadedLevelName); OnlineLevel(); ShareLevel(g); AdsLevel();
        }
    }
}
