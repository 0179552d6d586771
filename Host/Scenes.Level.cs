using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The cars in PlayerCar order (index 8 is the DUMMY); the vehicle select shows the same list.</summary>
        public static readonly string[] Cars = { "VAN", "WAGON", "RV", "SEDAN", "RALLY", "PICKUP", "BUS", "TROLLEY", "DUMMY", "CLASSIC",
            "TRUCK", "PLANE", "BULLDOZER", "MONSTER", "POLICE", "RGBE", "TURBO_D", "SUPER" };

        /// <summary>The police a level sends (spawner; a second kind after '+' comes from spawnManager); the others send carAInavmesh.</summary>
        public static readonly Dictionary<string, string> PoliceOf = new Dictionary<string, string>
        {
            { "suburbia", "navigatorAI" }, { "cemetery", "carAInavmeshPool" }, { "highway", "carAi2" }, { "arena", "carAInavmeshPoolWaypoints" },
            { "beach", "carAi" }, { "finland", "carCtrlAI1" }, { "launchsite", "aiMover+carAISimple" },
            { "square", "tankAInavmesh" }, { "moon", "ufoAI" },
        };
        /// <summary>The script that drives the player's car in a scene; the others drive carCtrl2. The wheel cars ride on WheelColliders.</summary>
        public static readonly Dictionary<string, string> DriveOf = new Dictionary<string, string>
        {
            { "beach", "carTestii" }, { "bareMinimum20x20", "carCtrl_mobile" }, { "bareMinimum10x10", "carDebug" },
        };

        /// <summary>An explosion: it leaves smoke, and the debris given.</summary>
        static GameObject Explosion(GameObject debris = null)
        {
            return Engine.Prefab(() => { GameObject e = Make("explosion", Vector3.zero); Add<explosion>(e, x => { x.destroy = true; x.smoke = Smoke(); x.debris = debris; }); return e; });
        }
        /// <summary>The smoke of an explosion; it clears after 8 s.</summary>
        static GameObject Smoke()
        {
            return Engine.Prefab(() => { GameObject s = Make("explosionSmoke", Vector3.zero); s.AddComponent<ParticleSystem>(); s.AddComponent<destroy11>(); return s; });
        }
        /// <summary>A wreck's debris, without colliders: its pieces burst out and up, a wheel is pushed on along its facing, the bonnet is thrown up; gone after 3 s.</summary>
        static GameObject Debris()
        {
            return Engine.Prefab(() =>
            {
                GameObject d = Make("debris", Vector3.zero);
                foreach (var (n, x, z) in new[] { ("door", -1f, 0f), ("bumper", 0f, -2f), ("panel", 0.5f, -0.5f) })
                    Make(n, new Vector3(x, 0.5f, z), d.transform).AddComponent<MeshRenderer>();
                GameObject wheel = Make("wheel", new Vector3(1, 0.3f, 1.4f), d.transform);
                wheel.AddComponent<MeshRenderer>();
                Add<Rigidbody>(wheel, r => r.mass = 20);
                Add<addForce>(wheel, f => f.thrust = 400);
                GameObject bonnet = Make("bonnet", new Vector3(0, 0.8f, 1.5f), d.transform);
                bonnet.AddComponent<MeshRenderer>();
                Add<Rigidbody>(bonnet, r => r.mass = 20);
                Add<addForce1>(bonnet, f => f.force = 200);
                d.AddComponent<addExplosionForce>();
                d.AddComponent<destroyDelay>();
                return d;
            });
        }
        /// <summary>The kiosk in pieces: walls and roof held up until the blast throws them out; then they fall.</summary>
        static GameObject KioskRuins()
        {
            return Engine.Prefab(() =>
            {
                GameObject k = Make("kioskRuins", Vector3.zero);
                foreach (var (n, at, size) in new[] { ("wallN", new Vector3(0, 0, 1.4f), new Vector3(3, 2.8f, 0.2f)), ("wallS", new Vector3(0, 0, -1.4f), new Vector3(3, 2.8f, 0.2f)),
                    ("wallE", new Vector3(1.4f, 0, 0), new Vector3(0.2f, 2.8f, 2.4f)), ("wallW", new Vector3(-1.4f, 0, 0), new Vector3(0.2f, 2.8f, 2.4f)), ("roof", new Vector3(0, 1.6f, 0), new Vector3(3, 0.2f, 3)) })
                    Add<Rigidbody>(Box(n, at, size, k.transform), r => r.useGravity = false);
                k.AddComponent<houseExploder>();
                return k;
            });
        }

        /// <summary>A player car prefab driven by the scene's script (DriveOf): box body, skid emitters, a paintable leaning body `kori`,
        /// wheels that turn with the steering, a seated driver thrown out at game over; the bulldozer pushes police with its plow.</summary>
        static GameObject Car(string carName, GameObject explo)
        {
            return Engine.Prefab(() =>
            {
                GameObject car = Make(carName.ToLower(), Vector3.zero, null, "Player");
                Add<Rigidbody>(car, r => { r.mass = 1000; r.freezeRotation = true; });
                Add<BoxCollider>(car, b => b.size = new Vector3(2, 1, 4));
                car.AddComponent<MeshRenderer>();
                car.AddComponent<AudioSource>();
                car.AddComponent<muteFix>();
                GameObject kori = Make("kori", Vector3.zero, car.transform);
                kori.AddComponent<MeshRenderer>();
                Transform wheels = Make("wheels", Vector3.zero, car.transform).transform;
                foreach (var (n, x, z) in new[] { ("wheelFL", -1f, 1.4f), ("wheelFR", 1f, 1.4f), ("wheelRL", -1f, -1.4f), ("wheelRR", 1f, -1.4f) })
                {
                    GameObject w = Make(n, new Vector3(x, -0.3f, z), wheels);
                    w.AddComponent<MeshRenderer>();
                    if (z > 0) w.AddComponent<tiltTires>();
                }
                GameObject seat = Make("seat", new Vector3(0, 0.3f, 0), car.transform);
                Add<Animation>(seat, a => a["driver_sit"].wrapMode = WrapMode.Loop);
                Add<humanCtrlDriver>(seat, d => { d.ragdoll = Ragdoll(); d.measureVelocity = true; });
                Add<highlight>(car, h => { Material[] m = Materials(3); h.godmodeMat = m[0]; h.poisonedMat = m[1]; h.bullettimeMat = m[2]; });
                Add<setCarTexture>(car, t => { t.carType = carName; t.automaalit = Paints(); });
                ParticleSystem left = Add<ParticleSystem>(Make("skidLeft", new Vector3(-1, -0.5f, -1.5f), car.transform));
                ParticleSystem right = Add<ParticleSystem>(Make("skidRight", new Vector3(1, -0.5f, -1.5f), car.transform));
                Add<carMetadata>(car, m => { m.carName = carName; m.free = carName == Cars[0]; });
                // the rear lights: autovalot keeps them on their normal look
                GameObject lights = Make("lights", new Vector3(0, 0.2f, -2.05f), car.transform);
                lights.AddComponent<MeshRenderer>();
                Add<autovalot>(lights, l => { Material[] m = Materials(3); l.normaalivalo = m[0]; l.peruutusvalo = m[1]; l.jarruvalo = m[2]; });
                if (carName == "PLANE") Make("propeller", new Vector3(0, 0.2f, 2.1f), car.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<propelli>();
                Drive(car, carName.ToLower(), explo, left, right, kori);
                PlayGames(car);
                return car;
            });
        }

        static void Drive(GameObject car, string vehicle, GameObject explo, ParticleSystem left, ParticleSystem right, GameObject kori)
        {
            DriveOf.TryGetValue(Application.loadedLevelName, out string drive);
            if (drive != "carTestii" && drive != "carCtrl_mobile") kori.AddComponent<tilt>();
            switch (drive)
            {
                case "carTestii":
                    var w = Wheels(car);
                    Add<carTestii>(car, c => { c.vehicleName = vehicle; c.exploPrefab = explo; c.carBody = kori.transform; c.CarDriveSelect = CarDriveType.RearWheelDrive;
                        c.FrontLeftWheel = w[0]; c.FrontRightWheel = w[1]; c.BackLeftWheel = w[2]; c.BackRightWheel = w[3]; });
                    break;
                case "carCtrl_mobile":
                    var m = Wheels(car);
                    Add<carCtrl_mobile>(car, c => { c.carBody = kori.transform; c.CarDriveSelect = CarDriveTypeMobile.FrontWheelDrive;
                        c.FrontLeftWheel = m[0]; c.FrontRightWheel = m[1]; c.BackLeftWheel = m[2]; c.BackRightWheel = m[3]; });
                    break;
                case "carDebug": car.AddComponent<carDebug>(); break;
                default:
                    bool plow = vehicle == "bulldozer";
                    Add<carCtrl2>(car, c => { c.vehicleName = vehicle; c.exploPrefab = explo; c.skidLeft = left; c.skidRight = right; c.frontShield = plow; });
                    if (plow)
                    {
                        GameObject blade = Make("plow", new Vector3(0, 0.1f, 2.6f), car.transform);
                        Add<BoxCollider>(blade, b => { b.size = new Vector3(2.4f, 0.8f, 1.2f); b.isTrigger = true; });
                        blade.AddComponent<puskuri>();
                    }
                    break;
            }
            if (vehicle == "bulldozer")
            {
                // the bucket, raised over the plow and reaching past it: what stands too tall to plow hits it, and kauha tells the car (GotHit)
                GameObject bucket = Make("kauha", new Vector3(0, 0.9f, 3.3f), car.transform);
                Add<BoxCollider>(bucket, b => b.size = new Vector3(2.4f, 0.4f, 0.6f));
                Add<kauha>(bucket, k => k.myRoot = car);
            }
        }

        /// <summary>Four WheelColliders under the body (front left, front right, rear left, rear right); the car rides on them.</summary>
        static WheelCollider[] Wheels(GameObject car)
        {
            Rigidbody rb = car.GetComponent<Rigidbody>();
            rb.freezeRotation = false;
            rb.drag = 0.15f;
            var w = new WheelCollider[4];
            int i = 0;
            foreach (var (x, z) in new[] { (-0.9f, 1.4f), (0.9f, 1.4f), (-0.9f, -1.4f), (0.9f, -1.4f) })
                w[i++] = Add<WheelCollider>(Make("wheelCollider" + i, new Vector3(x, -0.3f, z), car.transform), c => c.radius = 0.4f);
            return w;
        }

        /// <summary>The driver's ragdoll, thrown by its chest (ragdollForce pushes it forward too); after two seconds its bones
        /// rise (ragdollRise) and ragdoll puts the driver back on his feet in its place.</summary>
        static Transform Ragdoll()
        {
            GameObject standing = Engine.Prefab(() => { GameObject d = Make("driverStanding", Vector3.zero); d.AddComponent<MeshRenderer>(); return d; });
            return Engine.Prefab(() =>
            {
                GameObject r = Make("ragdoll", Vector3.zero);
                Transform armature = Make("Armature", Vector3.zero, r.transform).transform;
                Make("hips", Vector3.zero, armature);
                GameObject chest = Make("chest", Vector3.zero, Make("spine", Vector3.zero, armature).transform);
                Add<BoxCollider>(chest, b => b.size = new Vector3(0.5f, 0.6f, 0.3f));
                chest.AddComponent<Rigidbody>();
                chest.AddComponent<ragdollForce>();
                foreach (Transform bone in armature.GetComponentsInChildren<Transform>()) bone.gameObject.AddComponent<ragdollRise>();
                r.AddComponent<destroySoon>();
                r.AddComponent<Animation>();
                Add<ragdoll>(r, d => { d.animated = true; d.armature = armature; d.driver = standing; });
                return r;
            }).transform;
        }

        /// <summary>A police car prefab of the given kind (PoliceOf); wrecks go to the level's `hylyt` pool; carAISimple chases the camera root, which follows the car.
        /// Its siren's pitch is drawn at random, its body leans in the turns, a still wreck is frozen until bumped; carAi2 leaves a wreck in its paint.
        /// The tank (tag Tank) and the ufo shoot shells that wreck the car they touch.</summary>
        static GameObject Police(string kind, GameObject explo, hylyt wrecks, Transform chase)
        {
            return Engine.Prefab(() =>
            {
                GameObject p = Make("police", Vector3.zero, null, "Enemy");
                Add<Rigidbody>(p, r => { r.mass = 1000; r.freezeRotation = true; });
                Add<BoxCollider>(p, b => b.size = new Vector3(2, 1, 4));
                p.AddComponent<MeshRenderer>();
                p.AddComponent<AudioSource>();
                p.AddComponent<randomPitch>();
                ParticleSystem smoke = p.AddComponent<ParticleSystem>();
                ParticleSystem left = Add<ParticleSystem>(Make("skidLeft", new Vector3(-1, -0.5f, -1.5f), p.transform));
                ParticleSystem right = Add<ParticleSystem>(Make("skidRight", new Vector3(1, -0.5f, -1.5f), p.transform));
                GameObject body = Make("body", Vector3.zero, p.transform);
                body.AddComponent<MeshRenderer>();
                tiltAI lean = body.AddComponent<tiltAI>();
                // on the cars whose wreck keeps its rigidbody (carAi and carAISimple take it off; the tank and the ufo are no cars);
                // carCtrlAI1 drives by force, and a frame without a physics step would read as standing still and freeze it for good
                if (kind != "carCtrlAI1" && kind != "carAi" && kind != "carAISimple" && kind != "tankAInavmesh" && kind != "ufoAI") p.AddComponent<enemyStateCheck>();
                NavMeshAgent agent = p.AddComponent<NavMeshAgent>();
                // a shell: flies ahead and bursts on what it meets; touching the car wrecks it
                GameObject Shell() => Engine.Prefab(() =>
                {
                    GameObject s = Make("shell", Vector3.zero);
                    Add<BoxCollider>(s, b => b.size = Vector3.one);
                    s.AddComponent<MeshRenderer>();
                    Add<bulletPhysics>(s, b => { b.bulletSize = 0.4f; b.explosionPrefab = explo; });
                    return s;
                });
                switch (kind)
                {
                    case "navigatorAI": Add<navigatorAI>(p, a => a.exploPrefab = explo); break;
                    case "carAInavmeshPool": Add<carAInavmeshPool>(p, a => a.hylyt = wrecks); break;
                    case "carAInavmeshPoolWaypoints": Add<carAInavmeshPoolWaypoints>(p, a => a.hylyt = wrecks); break;
                    case "carAi": Add<carAi>(p, a => { a.exploPrefab = explo; a.skidLeft = left; a.skidRight = right; }); break;
                    case "carAi2":
                        agent.updatePosition = false;
                        Add<carAi2>(p, a => { a.isPolice = true; a.turnSpeed = 6; a.navMeshComponent = agent; a.exploPrefab = explo; a.skidLeft = left; a.skidRight = right; });
                        break;
                    case "carCtrlAI1": Add<carCtrlAI1>(p, a => { a.navMeshComponent = agent; a.smokePrefab = smoke; a.exploPrefab = explo; }); break;
                    case "aiMover": p.AddComponent<aiMover>(); break;
                    case "carAISimple":
                        GameObject wheel = Make("ratti", Vector3.zero, p.transform);
                        Transform pointer = Make("suuntima", new Vector3(0, 0, 3), wheel.transform).transform;
                        Add<carAISimple>(p, a => { a.player = chase; a.ratti = wheel; a.suuntima = pointer; a.exploPrefab = explo; a.skidLeft = left; a.skidRight = right; });
                        break;
                    case "tankAInavmesh":
                        p.tag = "Tank";
                        Transform turret = Make("tykki", new Vector3(0, 0.8f, 0), p.transform).transform;
                        Add<tankAInavmesh>(p, a => { a.tykki = turret; a.gunEnd = Make("gunEnd", new Vector3(0, 0.8f, 3.5f), turret).transform; a.ammus = Shell(); });
                        break;
                    case "ufoAI":
                        // it hovers 7 and more above the car, out of the default range 6; its laser is a line (one renderer an object)
                        p.GetComponent<Rigidbody>().useGravity = false;
                        Object.DestroyImmediate(p.GetComponent<MeshRenderer>());
                        p.AddComponent<LineRenderer>();
                        Add<ufoAI>(p, a => { a.exploPrefab = explo; a.ammus = Shell(); a.shootDist = 10; a.myAudio = p.GetComponent<AudioSource>(); });
                        break;
                    default: Add<carAInavmesh>(p, a => { a.exploPrefab = explo; a.tilttaus = lean; }); break;
                }
                if (kind == "carAi2")
                    // the wreck carAi2 leaves behind, painted as it says (SetPaint)
                    p.GetComponent<carAi2>().crashedCar = Engine.Prefab(() =>
                    {
                        GameObject w = Make("kolari", Vector3.zero, null, "Score", 11);
                        Add<BoxCollider>(w, b => b.size = new Vector3(2, 1, 4));
                        w.AddComponent<MeshRenderer>();
                        Add<AITexture>(w, t => { t.kohde = w; t.automaalit = Paints(); });
                        return w;
                    });
                PlayGames(p);
                return p;
            });
        }

        /// <summary>One layout for every level: ground, the spawned car, the follow camera, police, the HUD and pause screens.</summary>
        static void Level()
        {
            string level = Application.loadedLevelName;
            GameObject explo = Explosion(Debris());
            GameObject music = Engine.Prefab(() =>
            {
                GameObject a = Make("Audio", Vector3.zero, null, "Audio");
                a.AddComponent<AudioSource>();
                Add<jukebox>(a, j => { j.tracks = new AudioClip[15]; for (int i = 0; i < 15; i++) j.tracks[i] = new AudioClip { name = "track" + i }; j.manualSetFirstTrack = true; });
                a.AddComponent<myVolume>();
                return a;
            });

            GameObject coreObj = Make("core", Vector3.zero);
            core theCore = Add<core>(coreObj);
            var spawnPoints = new[] { Make("sp1", new Vector3(-40, 1, 40)).transform, Make("sp2", new Vector3(40, 1, 40)).transform,
                Make("sp3", new Vector3(0, 1, -40)).transform };
            Add<timer>(coreObj, t => t.disableIfPaused = true);
            GameObject camRoot = Make("mainCamRoot", Vector3.zero);
            PoliceOf.TryGetValue(level, out string police);
            string[] kinds = (police ?? "carAInavmesh").Split('+');
            hylyt wrecks = kinds[0].StartsWith("carAInavmeshPool") ? Wrecks() : null;
            GameObject vihu = Police(kinds[0], explo, wrecks, camRoot.transform);
            if (kinds[0] == "carAi2" || wrecks != null)
                // police that come back to their start spot after a wreck stand there from the start, one a spot
                foreach (Transform spot in spawnPoints) Object.Instantiate(vihu, spot.position, Quaternion.identity);
            else
                // police that never count themselves in Enemy.count would come every delay without end: they come slower
                Add<spawner>(coreObj, s => { s.vihu = vihu; s.spawnPoints = spawnPoints; s.maxEnemies = 3; s.delay = kinds[0] == "aiMover" || kinds[0] == "carCtrlAI1" ? 5 : 1.5f; });
            if (kinds.Length > 1)
                Add<spawnManager>(coreObj, s => { s.vihu = Police(kinds[1], explo, wrecks, camRoot.transform); s.spawnPoints = spawnPoints; s.maxEnemies = 3; s.delay = 5; });
            Add<setMusic>(coreObj, s => s.musa = music);
            coreObj.AddComponent<volume>();

            GameObject ground = Make("Ground", new Vector3(0, -0.5f, 0), null, "Ground", 8);
            Add<BoxCollider>(ground, b => b.size = new Vector3(600, 1, 600));
            ground.AddComponent<MeshRenderer>();
            var textures = new Texture[15];
            for (int i = 0; i < textures.Length; i++) textures[i] = new Texture2D(1, 1) { name = "ground" + i };
            Add<setTexture>(ground, t => t.textures = textures);
            Add<setMaterial>(Make("scenery", Vector3.zero).AddComponent<MeshRenderer>().gameObject, m => m.materials = Materials(5));
            Add<skybox_select>(Make("skybox", Vector3.zero), k => k.materials = Materials(15));
            Weather();
            Props(level, explo);

            var cars = new GameObject[Cars.Length];
            for (int i = 0; i < Cars.Length; i++) cars[i] = Car(Cars[i], explo);
            Add<playerSpawn>(Make("playerSpawn", Vector3.zero), p => p.player = cars);

            camRoot.AddComponent<follower>();
            camRoot.AddComponent<cameraToPlayerPos>();
            Camera main = Cam("Main Camera", new Vector3(0, 30, 0), camRoot.transform, "MainCamera");
            main.transform.rotation = Quaternion.Euler(90, 0, 0);
            main.orthographicSize = 15;
            Add<cameraZoom>(main.gameObject, z => z.cam = main);
            main.gameObject.AddComponent<cameraMovementAfterGameOver>();

            // HUD, seen by Camera_GUI far from the level
            Camera gui = Cam("Camera_GUI", new Vector3(1000, 0, -10), null, null, 1);
            gui.gameObject.layer = 9;
            gui.gameObject.AddComponent<clickButtonsUnpaused>();
            gui.gameObject.AddComponent<getButtons>();
            Transform g = gui.transform;
            Add<gameOverHide>(Add<timeTextDynamic>(Text(Make("time", new Vector3(1000, 4, 0), g, null, 9)).gameObject).gameObject);
            Add<scoreText>(Text(Make("score", new Vector3(1005, 4, 0), g, null, 9)).gameObject, t => t.disableIfPaused = true);
            Add<levelname>(Text(Make("levelname", new Vector3(994, 4, 0), g, null, 9)).gameObject);
            // the news ticker hides in the third person view
            Add<newsText>(Text(Make("news", new Vector3(1000, -4.6f, 0), g, null, 9)).gameObject).gameObject.AddComponent<thirdPersonCamHideGui>();
            Text(Make("creditBell", new Vector3(1000, 3, 0), g, null, 9)).gameObject.AddComponent<AudioSource>().gameObject.AddComponent<creditBell>();
            GameObject pauseButton = Button("pauseButton", new Vector3(1007, 4, 0), g, "II", 9);
            Add<buttonPause>(pauseButton, b => b.core = coreObj);
            pauseButton.AddComponent<gameOverHide>();
            Add<gameOverGUI>(Text(Make("gameOver", new Vector3(1000, 2, 0), g, null, 9), "GAME OVER").gameObject);
            Add<gameOverGUI>(Text(Make("newRecord", new Vector3(1000, 1, 0), g, null, 9), "NEW RECORD").gameObject, o => o.newRecord = true);
            Add<timeTextStatic>(Text(Make("finalTime", new Vector3(1000, 0, 0), g, null, 9)).gameObject, t => t.tm = t.GetComponent<TextMesh>());
            Add<gameOverGUI>(Add<showRank>(Text(Make("worldRank", new Vector3(1005, 0, 0), g, null, 9)).gameObject).gameObject);
            Add<gameOverGUI>(Add<showName>(Text(Make("recordHolder", new Vector3(995, 0, 0), g, null, 9)).gameObject).gameObject);
            Add<gameOverGUI>(Add<demodayRecord>(Text(Make("newRecordName", new Vector3(995, 1, 0), g, null, 9)).gameObject).gameObject, o => o.newRecord = true);
            Add<gainCredits>(Text(Make("credits", new Vector3(1000, -1, 0), g, null, 9)).gameObject, c => c.teksti = c.GetComponent<TextMesh>());
            Add<restartGUIText>(Text(Make("restartText", new Vector3(1000, -2, 0), g, null, 9), "TAP TO RESTART").gameObject, r => r.teksti = r.GetComponent<TextMesh>());
            Add<restartGUISprite>(Make("restartSprite", new Vector3(1003, -2, 0), g, null, 9), r => r.frames = new[] { new Sprite { name = "restart" }, new Sprite { name = "restarting" } })
                .gameObject.AddComponent<SpriteRenderer>();
            GameObject restart = Button("restart", new Vector3(1000, -3.5f, 0), g, "RESTART", 9);
            Add<gameOverGUI>(restart);
            restart.AddComponent<manualRestart>();
            // the clock's shadow; a sprite beside it picks the hundredths
            GameObject shadow = Text(Make("timeShadow", new Vector3(1000.1f, 3.9f, 0.1f), g, null, 9)).gameObject;
            Add<textmeshShadow>(shadow, t => t.referText = GameObject.Find("time").GetComponent<TextMesh>());
            shadow.AddComponent<gameOverHide>();
            var digits = new Sprite[10];
            for (int i = 0; i < digits.Length; i++) digits[i] = new Sprite { name = "digit" + i };
            Add<spriteTimer>(Make("hundredths", new Vector3(1002.5f, 4, 0), g, null, 9), s => s.frames = digits).gameObject.AddComponent<SpriteRenderer>();
            // the steer buttons over the screen halves getButtons reads, at the bottom corners, faded to a hint; they trade
            // names while poisoned and stop taking taps at game over.
            foreach (var (side, right) in new[] { ("buttonLeft", false), ("buttonRight", true) })
            {
                GameObject steer = Text(Make(side, new Vector3(1000, -3, 0), g, null, 9), right ? ">" : "<").gameObject;
                Add<BoxCollider>(steer, b => b.size = new Vector3(2, 2, 0.2f));
                Add<alignOnScreen>(steer, a => { a.guiCam = gui; a.alignToRight = right; a.alignToBottom = true; a.margin = 80; });
                steer.AddComponent<alphaFadeInfo>();
                steer.AddComponent<buttonSwap>();
                steer.AddComponent<gameOverDestroy>();
            }
            // the DUMMY's guide, put at the top left of the HUD
            GameObject guide = Engine.Prefab(() =>
            {
                GameObject t = Text(Make("guide", Vector3.zero, null, null, 9), "TAP A SIDE TO STEER").gameObject;
                Add<alignOnScreen>(t, a => { a.guiCam = gui; a.alignToTop = true; a.margin = 80; });
                return t;
            });
            Add<dummyGuide>(Make("dummyGuide", Vector3.zero), d => d.guide = guide);

            // the pause screen, shown by pause.Pause: behind the GUI camera, its buttons in front of the HUD
            Camera pauseCam = Cam("Camera_PAUSE", new Vector3(1000, 0, -20), null, null, 2);
            pauseCam.gameObject.layer = 10;
            pauseCam.gameObject.AddComponent<clickButtonsPaused>();
            Transform pz = pauseCam.transform;
            Add<buttonResume>(Button("resume", new Vector3(1000, 2, -15), pz, "RESUME", 10), b => b.core = coreObj);
            Add<buttonRestart>(Button("restartLevel", new Vector3(1000, 1, -15), pz, "RESTART", 10), b => b.materials = Materials(2));
            Add<buttonQuitPauseMenu>(Button("quit", new Vector3(1000, 0, -15), pz, "QUIT", 10), b => { b.whereTo = "title"; b.teksti = b.GetComponent<TextMesh>(); });
            Add<buttonMusicVolume>(Button("music", new Vector3(1000, -1, -15), pz, "MUSIC", 10), b => { b.teksti = b.GetComponent<TextMesh>(); b.disableIfNotPaused = true; });
            Add<buttonNextSong>(Button("nextSong", new Vector3(1000, -2, -15), pz, "#00", 10), b => { b.teksti = b.GetComponent<TextMesh>(); b.disableIfNotPaused = true; });
            // a backdrop shown under the pause buttons, and under the GUI once the restart is offered
            Make("backdrop", new Vector3(1000, 3, 0), null, null, 9).AddComponent<MeshRenderer>().gameObject.AddComponent<gameOverPauseGUI>();
            Add<pause>(coreObj, p => { p.core = theCore; p.pauseCam = pauseCam; p.guiCam = gui; });
            FeaturesLevel(Application.loadedLevelName); OnlineLevel(); ShareLevel(g); AdsLevel();
        }

        /// <summary>The sun: its colour drawn at start, rain and thunder from the fourth colour on (with weather changes on).</summary>
        static void Weather()
        {
            GameObject sun = Make("sun", new Vector3(0, 50, 0));
            sun.AddComponent<Light>();
            sun.AddComponent<AudioSource>();
            GameObject rain = Make("rain", new Vector3(0, 20, 0), sun.transform);
            rain.AddComponent<ParticleSystem>();
            rain.SetActive(false);
            GameObject thunder = Engine.Prefab(() => { GameObject t = Make("thunder", Vector3.zero, null, "Ambient"); t.AddComponent<AudioSource>(); return t; });
            Add<lamppuPreset>(sun, l => { l.color = new[] { Color.white, Color.yellow, new Color(1, 0.8f, 0.6f), new Color(0.5f, 0.5f, 0.5f), new Color(0.3f, 0.3f, 0.4f) }; l.rain = rain; l.ambient = thunder; });
        }

        /// <summary>The pool of wrecks the pooled police leave behind, parked far below the level until used.</summary>
        static hylyt Wrecks()
        {
            Transform wreck = Engine.Prefab(() =>
            {
                GameObject w = Make("hylky", Vector3.zero, null, "Score", 15);
                Add<BoxCollider>(w, b => b.size = new Vector3(2, 1, 4));
                Add<Rigidbody>(w, r => { r.isKinematic = true; r.mass = 1000; });
                w.AddComponent<MeshRenderer>();
                w.AddComponent<ParticleSystem>();
                w.AddComponent<AudioSource>();
                w.AddComponent<NavMeshAgent>();
                w.AddComponent<disableNavmesh>(); // the police body's agent, kept from moving the wreck: Uusi puts it in place
                w.AddComponent<carExploder>(); // a car that runs into it throws it aside
                return w;
            }).transform;
            return Add<hylyt>(Make("hylyt", Vector3.zero), h => h.hylky = wreck);
        }

        /// <summary>Street props. Every level: a lamp post behind the start, in the way of the police from behind.
        /// Old town: a kiosk, a barrel, a bus stop and a gas pump too, in a row across the street behind the start.</summary>
        static void Props(string level, GameObject explo)
        {
            Add<kaatuvainen>(Prop("lampPost", new Vector3(0, 2, -14), new Vector3(0.6f, 4, 0.6f)));
            if (level == "highway") RoadsideWrecks();
            if (level != "oldtown") return;
            Add<explodeBuilding>(Prop("kiosk", new Vector3(-16, 1.5f, -25), new Vector3(3, 3, 3)), b => b.exploPrefab = Explosion(KioskRuins()));
            GameObject barrel = Prop("barrel", new Vector3(-8, 0.6f, -25), new Vector3(1, 1.2f, 1));
            barrel.tag = "Explodable";
            Add<explode>(barrel, e => { e.hp = 1; e.exploPrefab = explo; });
            GameObject busStop = Prop("busStop", new Vector3(8, 1.5f, -25), new Vector3(4, 3, 0.2f));
            busStop.AddComponent<AudioSource>();
            var shards = new GameObject[3];
            for (int i = 0; i < shards.Length; i++) { shards[i] = Make("shard" + i, busStop.transform.position + new Vector3(i - 1, 0, 0), busStop.transform); shards[i].AddComponent<MeshRenderer>(); }
            Add<pleksi>(busStop, b => b.sirpaleet = shards);
            GameObject fire = Engine.Prefab(() => { GameObject f = Make("fire", Vector3.zero); f.AddComponent<ParticleSystem>(); f.AddComponent<destroySoon>(); return f; });
            Add<setFireOnCollision>(Prop("gasPump", new Vector3(16, 1, -25), new Vector3(1, 2, 1)), f => f.firePrefab = fire);
        }
        /// <summary>Highway: wrecks held by the road beyond the traffic lanes, four abreast, in rows 15 apart going back from the first.</summary>
        static void RoadsideWrecks()
        {
            Transform wreck = Engine.Prefab(() =>
            {
                GameObject w = Make("roadsideWreck", Vector3.zero, null, "Score", 15);
                Add<BoxCollider>(w, b => b.size = new Vector3(2, 1, 4));
                Add<Rigidbody>(w, r => { r.useGravity = false; r.mass = 1000; });
                w.AddComponent<MeshRenderer>();
                return w;
            }).transform;
            Add<pooleri>(Make("roadsideWrecks", Vector3.zero), p => { p.hylky = wreck; p.paalupaikka = Point("firstWreck", 32, 0.5f, -50); });
        }
        static GameObject Prop(string name, Vector3 position, Vector3 size)
        {
            GameObject go = Make(name, position);
            Add<BoxCollider>(go, b => b.size = size);
            go.AddComponent<MeshRenderer>();
            return go;
        }
    }
}
