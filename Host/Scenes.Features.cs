using UnityEngine;

namespace Host
{
    /// <summary>
    /// The level features (J26-J32): each level's own pieces, added to the common level by its name, and
    /// the endless-floor scenes androidTester2 loads. The start road runs from the spawn at the origin along +z.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterFeatures()
        {
            Engine.RegisterScene("bareMinimum", () => BareMinimum(10, true));
            Engine.RegisterScene("bareMinimum20x20", () => BareMinimum(20, false));
            Engine.RegisterScene("bareMinimum10x10", () => BareMinimum(10, false));
        }

        static partial void FeaturesLevel(string level)
        {
            switch (level)
            {
                case "mall": Decoration(); break;
                case "suburbia": Train(); break;
                case "cemetery": Zombies(); break;
                case "highway": Civilians(); Traffic(); break;
                case "desert": NoPolice(); Laps(); break;
                case "arena": Carousel(); break;
                case "airport": OnFoot(false); Airliner(); break;
                case "hockey": NoPolice(); Hockey(); break;
                case "finland": Ice(); break;
                case "holiday": Presents(); Lights(); break;
                case "trailerpark": OnFoot(true); MonsterTrucks(); break;
                case "launchsite": Rocket(); break;
            }
        }

        /// <summary>A rally track or a rink: no police; their spawners are switched off and those standing by taken away.</summary>
        static void NoPolice()
        {
            foreach (Component c in GameObject.Find("core").GetComponents(typeof(MonoBehaviour)))
                if (c is spawner || c is spawnManager) ((Behaviour)c).enabled = false;
            foreach (GameObject police in GameObject.FindGameObjectsWithTag("Enemy")) Object.DestroyImmediate(police);
        }

        static GameObject Box(string name, Vector3 position, Vector3 size, Transform parent = null, string tag = null, int layer = 0)
        {
            GameObject go = Make(name, position, parent, tag, layer);
            Add<BoxCollider>(go, b => b.size = size);
            go.AddComponent<MeshRenderer>();
            return go;
        }
        /// <summary>A body moved by its script, floating just above the ground.</summary>
        static Rigidbody Body(GameObject go, float drag = 0) { return Add<Rigidbody>(go, r => { r.useGravity = false; r.freezeRotation = true; r.drag = drag; }); }
        static Transform Point(string name, float x, float y, float z) { return Make(name, new Vector3(x, y, z)).transform; }
        static Transform Hud() { return GameObject.Find("Camera_GUI").transform; }

        // J26: zombies rise along the road ahead; they are tagged Score (no crash) on layer 14.
        static void Zombies()
        {
            GameObject stain = Engine.Prefab(() => { GameObject s = Make("bloodStain", Vector3.zero); s.AddComponent<MeshRenderer>(); s.AddComponent<destroy10>(); return s; });
            GameObject zombie = Engine.Prefab(() =>
            {
                GameObject z = Box("zombie", Vector3.zero, new Vector3(1, 2, 1), null, "Score", 14);
                Add<Rigidbody>(z, r => r.freezeRotation = true);
                z.AddComponent<Animation>();
                z.AddComponent<NavMeshAgent>();
                z.AddComponent<zombieAnim>();
                Add<zombieKill>(z, k => { k.value = 1; k.bloodStain = stain; });
                PlayGames(z);
                return z;
            });
            Transform[] graves = { Point("grave1", 0, 1, 8), Point("grave2", 1, 1, 13), Point("grave3", -1, 1, 18), Point("grave4", 0, 1, 24) };
            Add<spawnerZombie>(Make("zombieSpawner", Vector3.zero), s => { s.vihu = zombie; s.spawnPoints = graves; s.delay = 0.5f; s.maxZombies = 4; });
        }

        // J27: civilians cross the map between paired points; one car loops a route, one shuttles back and forth.
        static void Civilians()
        {
            GameObject van = Engine.Prefab(() => { GameObject c = Box("civilianVan", Vector3.zero, new Vector3(2, 1, 4)); Body(c); Add<civilianAI>(c, a => a.nopeus = 10); CivilianLook(c); return c; });
            GameObject car = Engine.Prefab(() =>
            {
                GameObject c = Box("civilianCar", Vector3.zero, new Vector3(2, 1, 4));
                Body(c);
                Add<NavMeshAgent>(c, n => n.speed = 10);
                c.AddComponent<civilianAI>();
                CivilianLook(c);
                return c;
            });
            Transform[] from = { Point("civStart1", -80, 0.55f, 40), Point("civStart2", 80, 0.55f, -40), Point("civStart3", -40, 0.55f, -80) };
            Transform[] to = { Point("civEnd1", 80, 0.55f, 40), Point("civEnd2", -80, 0.55f, -40), Point("civEnd3", -40, 0.55f, 80) };
            Add<spawnerCivilian>(Make("civSpawner", Vector3.zero), s => { s.vihu = new[] { van, car }; s.spawnPoints = from; s.endPoints = to; s.delay = 1; s.maxCivilians = 4; });

            Transform a = Point("routeStart", -50, 0.55f, -60), b = Point("routeEnd", 50, 0.55f, -60); // behind the south police spawn too
            GameObject looperCar = Box("looperCar", a.position, new Vector3(2, 1, 4));
            Body(looperCar);
            NavMeshAgent agent = Add<NavMeshAgent>(looperCar, n => n.speed = 12);
            civilianAI ai = looperCar.AddComponent<civilianAI>();
            looper loop = Add<looper>(looperCar, l => { l.navMeshComponent = agent; l.carAI = ai; });
            Add<route>(looperCar, r => { r.looper = loop; r.carAI = ai; r.navMeshComponent = agent; }).Route(a, b);

            Transform c1 = Point("shuttleStart", -40, 0.55f, -50), c2 = Point("shuttleEnd", 40, 0.55f, -50); // behind the south police spawn, off the police's ways
            GameObject shuttle = Box("shuttle", c1.position, new Vector3(2, 1, 4));
            Body(shuttle);
            NavMeshAgent sa = Add<NavMeshAgent>(shuttle, n => n.speed = 12);
            Add<looper1>(shuttle, l => { l.navMeshComponent = sa; l.startTarget = c1; l.endTarget = c2; });
            CivilianLook(looperCar); CivilianLook(shuttle);
        }

        /// <summary>A civilian car's look: a paint drawn at random (J10) and a body `kori` that leans in turns.</summary>
        static void CivilianLook(GameObject car)
        {
            Add<randomTexture>(car, t => t.automaalit = Paints());
            GameObject kori = Make("kori", car.transform.position, car.transform);
            kori.AddComponent<MeshRenderer>();
            kori.AddComponent<tiltAuto>();
        }

        // J32 movers: a car drives up the highway beside the road, changing lanes.
        static void Traffic()
        {
            GameObject traffic = Box("traffic", new Vector3(20, 0.55f, -100), new Vector3(2, 1, 4));
            Body(traffic);
            Add<linearMovementNPC1>(traffic, m => { m.moveSpeed = 600; m.maxDist = 100; m.delay = 1.5f; });
            Add<laneChecker>(traffic, l => { l.lanes = new[] { 20f, 24f, 28f }; l.delay = 1; });
        }

        // J28: presents drop on the road ahead (core's borders are the drop area) and add a second each.
        static void Presents()
        {
            GameObject present = Engine.Prefab(() =>
            {
                GameObject p = Box("present", Vector3.zero, Vector3.one, null, "Score");
                p.AddComponent<Rigidbody>();
                Add<XmasPresentDestroyScript>(p, x => x.colors = new Texture[] { new Texture2D(1, 1) { name = "red" }, new Texture2D(1, 1) { name = "green" } });
                p.AddComponent<xmasPresentHelper>();
                return p;
            });
            GameObject coreObj = GameObject.Find("core");
            core c = coreObj.GetComponent<core>();
            c.top = 20; c.bottom = -2; c.left = -1; c.right = 2;
            Add<ObjectPooler>(coreObj, o => { o.pooledObject = present; o.pooledAmount = 5; });
            coreObj.AddComponent<XmasPresentSpawn>();
        }

        // J29: the desert rally, nine gates round a square driven with left turns, gate 0 on the start road; the car
        // gets its lapCounterPlayer from playerSpawn. Each gate lies across its side of the square.
        static readonly Vector3[] gates = { new Vector3(0, 1, 8), new Vector3(-5, 1, 17), new Vector3(-11, 1, 17), new Vector3(-18, 1, 12),
            new Vector3(-18, 1, 4), new Vector3(-14, 1, -5), new Vector3(-9, 1, -5), new Vector3(-4, 1, -5), new Vector3(-0.5f, 1, 3.5f) };
        static void Laps()
        {
            lapTimeTextStatic lapText = Add<lapTimeTextStatic>(Text(Make("lapText", new Vector3(1000, 3, 0), Hud(), null, 9)).gameObject);
            Text(Make("lapCount", new Vector3(1005, 3, 0), Hud(), null, 9)).gameObject.AddComponent<lapCounterTextMesh>();
            for (int i = 0; i < gates.Length; i++)
            {
                int n = i;
                bool across = gates[i].x > -2 || gates[i].x < -17;
                GameObject gate = Box("cp" + i, gates[i], across ? new Vector3(8, 4, 1) : new Vector3(1, 4, 8), null, "Checkpoint");
                gate.GetComponent<BoxCollider>().isTrigger = true;
                Add<checkpoint>(gate, c => { c.porttinumero = n; c.lapText = lapText; });
            }
        }

        // J29: the carousel; a platform turns, carrying whatever stands on it past four gates.
        static void Carousel()
        {
            GameObject platform = Box("carousel", new Vector3(0, -0.45f, 0), new Vector3(24, 1, 24), null, "Ground", 8);
            Add<rotateConstantly>(platform, r => r.spinni = 90);
            GameObject ride = Make("ride", new Vector3(0, 1, 0), platform.transform);
            Add<BoxCollider>(ride, b => { b.size = new Vector3(16, 2, 16); b.isTrigger = true; }); // inside the railing however it turns
            ride.AddComponent<triggerParent>();
            for (int i = 0; i < 4; i++) // a railing round it, where chasing police crash
                Box("railing" + i, Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 0.5f, 12.5f), i % 2 == 0 ? new Vector3(26, 1, 0.5f) : new Vector3(0.5f, 1, 26));
            carouselCountTextStatic count = Add<carouselCountTextStatic>(Text(Make("carouselCount", new Vector3(1000, 3, 0), Hud(), null, 9)).gameObject);
            GameObject counter = Make("carouselCounter", Vector3.zero);
            // the gates lie along the four half axes, in the platform's turning order
            Vector3[] at = { new Vector3(0, 1, 7.5f), new Vector3(7.5f, 1, 0), new Vector3(0, 1, -7.5f), new Vector3(-7.5f, 1, 0) };
            var waypoints = new Transform[at.Length];
            for (int i = 0; i < at.Length; i++)
            {
                GameObject gate = Box("gate" + i, at[i], i % 2 == 0 ? new Vector3(2, 4, 9) : new Vector3(9, 4, 2));
                gate.GetComponent<BoxCollider>().isTrigger = true;
                Add<checkpointCarousel>(gate, c => { c.playerTransform = counter.transform; c.lapText = count; });
                waypoints[i] = gate.transform;
            }
            Add<carouselCounterPlayer>(counter, c => c.waypoints = waypoints);
        }

        // J30: the rink: the puck on the centre line, the goal behind it and its lamp. The puck spins held on the centre
        // spot until the car first touches it, which drops it into play; it keeps to the ice.
        static void Hockey()
        {
            GameObject spot = Make("centreSpot", new Vector3(0, 0, 7));
            spot.AddComponent<MeshRenderer>();
            GameObject puck = Make("kiekko", new Vector3(0, 0.5f, 7), spot.transform, "Score", 11);
            Add<SphereCollider>(puck, s => s.radius = 0.5f);
            Rigidbody puckBody = Add<Rigidbody>(puck, r => { r.freezeRotation = true; r.drag = 0.1f; r.isKinematic = true; });
            puck.AddComponent<MeshRenderer>();
            puck.AddComponent<kiekko>();
            Add<rotateConstantly>(puck, r => r.spinni = 90);
            Add<funnyCarCenterKaato>(puck, f => { f.rb = puckBody; f.kiekko = puck; });
            Add<fixY>(puck, f => f.y = 0.5f);
            GameObject lamp = Make("goalLamp", new Vector3(0, 4, 20));
            Renderer lampRenderer = lamp.AddComponent<MeshRenderer>();
            GameObject glow = Make("glow", lamp.transform.position, lamp.transform);
            glow.AddComponent<MeshRenderer>();
            Add<maaliLamppu>(lamp, m => { m.valohehku = glow; m.lamppuRendi = lampRenderer; });
            GameObject goal = Make("goal", new Vector3(0, 1, 18));
            Add<BoxCollider>(goal, b => { b.size = new Vector3(8, 2, 2); b.isTrigger = true; });
            goal.AddComponent<AudioSource>();
            Add<goalTrigger>(goal, g => g.lamppu = lamp);
        }

        // J31: the level starts on foot: no spawned car; the walker `driver` (its name spares the parked car) and a parked car.
        static void OnFoot(bool ragdollWalker)
        {
            GameObject.Find("playerSpawn").SetActive(false);
            GameObject explo = Explosion();
            GameObject walker = Make("driver", new Vector3(0, 1, 0), null, "Player");
            walker.AddComponent<MeshRenderer>();
            Add<CapsuleCollider>(walker, c => c.size = new Vector3(1, 2, 1));
            Add<Rigidbody>(walker, r => r.freezeRotation = true);
            walker.AddComponent<Animation>();
            if (ragdollWalker)
            {
                GameObject armature = Make("Armature", walker.transform.position, walker.transform);
                armature.AddComponent<ragdollRise>();
                Make("hips", walker.transform.position, armature.transform).AddComponent<ragdollRise>();
                Add<humanCtrl1>(walker, h => { h.armature = armature.transform; h.exploPrefab = explo; h.noSkidmarks = true; });
            }
            else
            {
                Transform ragdoll = Engine.Prefab(() => { GameObject r = Make("ragdoll", Vector3.zero); Make("Armature", Vector3.zero, r.transform); return r; }).transform;
                Add<humanCtrl>(walker, h => { h.ragdoll = ragdoll; h.exploPrefab = explo; h.noSkidmarks = true; });
            }
            GameObject.Find("mainCamRoot").GetComponent<follower>().target = walker.transform;

            var parked = (GameObject)Object.Instantiate(Car(ragdollWalker ? "PICKUP" : "VAN", explo), new Vector3(0, 0.5f, 8), Quaternion.identity);
            parked.name = "parkedCar";
            parked.GetComponent<carCtrl2>().parked = true;
        }

        // J32: the frozen lake the car starts on: ice blocks, drivable (layer 8); each drops once driven on.
        static void Ice()
        {
            GameObject lake = Make("lake", new Vector3(0, -0.5f, 2));
            lake.AddComponent<AudioSource>();
            iceCounter counter = lake.AddComponent<iceCounter>();
            for (int i = 0; i < 4; i++)
            {
                GameObject block = Box("ice" + i, new Vector3(0, -0.5f, 2 * i - 1), new Vector3(2, 1, 2), lake.transform, "Ground", 8);
                Add<Rigidbody>(block, r => { r.isKinematic = true; r.useGravity = false; });
                Add<iceDrop>(block, d => d.achieveCounter = counter);
            }
            Box("iceHole", new Vector3(0, 0, 5), Vector3.one, null, "Ground", 8).AddComponent<iceClear>();
        }

        // J32: the launch pad: a gun fires at the rocket; a bullet ignites it and it lifts off. The rocket is tagged
        // Score: a bullet bursts near anything Untagged (bulletPhysics.KillNearby) and would never reach it.
        static void Rocket()
        {
            GameObject r = Box("rocket", new Vector3(-15, 5, 10), new Vector3(2, 10, 2), null, "Score");
            Add<Rigidbody>(r, b => b.freezeRotation = true);
            ConstantForce cf = r.AddComponent<ConstantForce>();
            r.AddComponent<AudioSource>();
            ParticleSystem fire = Add<ParticleSystem>(Make("fire", new Vector3(-15, 0, 10), r.transform));
            ParticleSystem smoke = Add<ParticleSystem>(Make("smoke", new Vector3(-15, 0, 10), r.transform));
            smoke.gameObject.AddComponent<detach>(); // the smoke stays on the pad while the rocket lifts off
            Add<rocket>(r, k => { k.cf = cf; k.liftSpeed = 20; k.fire = new[] { fire }; k.smoke = new[] { smoke }; });

            GameObject bullet = Engine.Prefab(() =>
            {
                GameObject b = Make("bullet", Vector3.zero, null, "Bullet");
                Add<SphereCollider>(b, s => s.radius = 0.2f);
                Body(b);
                b.AddComponent<MeshRenderer>();
                Add<bulletPhysics>(b, p => { p.speed = 20; p.bulletSize = 0.5f; p.explosionPrefab = Explosion(); });
                return b;
            });
            GameObject gun = Make("gun", new Vector3(-15, 2, 0));
            Add<ObjectPooler>(gun, o => { o.pooledObject = bullet; o.pooledAmount = 10; });
            Add<BulletFireScript>(gun, f => f.fireTime = 0.25f);
        }

        // J32: the train crosses the suburb; its wagons are drawn anew on every run.
        static void Train()
        {
            GameObject wagon = Engine.Prefab(() => Box("wagon", Vector3.zero, new Vector3(24, 2, 3)));
            GameObject train = Make("train", new Vector3(-75, 1.1f, 30));
            Body(train);
            train.AddComponent<AudioSource>();
            GameObject loco = Box("loco", train.transform.position, new Vector3(24, 2, 3), train.transform);
            Add<linearMovementNPCTrain>(train, t => { t.x = true; t.z = false; t.maxDist = 150; t.delay = 1.5f; });
            Add<junaRandomi>(train, j => { j.veturi = loco.transform; j.vaunut = new[] { wagon }; j.pituusMin = 2; j.pituusMax = 5; });
        }

        // J32 movers: two monster trucks circle the trailer park.
        static void MonsterTrucks()
        {
            Transform[] ring = { Point("wp0", 60, 1.1f, 20), Point("wp1", 80, 1.1f, 0), Point("wp2", 60, 1.1f, -20), Point("wp3", 40, 1.1f, 0) };
            GameObject truck = Box("monsterTruck", new Vector3(40, 1.1f, 0), new Vector3(3, 2, 5));
            Body(truck);
            Add<monstertruckWaypoints>(truck, m => { m.useWaypoints = true; m.waypoints = ring; m.kohde = ring[0]; m.moveSpeed = 12; m.closeDist = 6; });
            GameObject truck1 = Box("monsterTruck1", new Vector3(80, 1.1f, 0), new Vector3(3, 2, 5));
            Body(truck1, 3); // its push, against this drag, lets its slow turn keep to the ring
            truck1.AddComponent<NavMeshAgent>();
            Add<monstertruckWaypoints1>(truck1, m => { m.useWaypoints = true; m.waypoints = ring; m.kohde = ring[2]; m.closeDist = 8; });
        }

        // J32 decoration: an animated billboard, a colour-cycling sign and a turning one beside the mall's road; further on a
        // sign hanging over the door, a phone shop's display turning its face, a disco light and a loose trolley kept upright.
        static void Decoration()
        {
            Add<swapTextures>(Box("billboard", new Vector3(30, 3, 20), new Vector3(6, 4, 0.5f)), s => s.frames = new[] { new Texture2D(1, 1) { name = "frame0" }, new Texture2D(1, 1) { name = "frame1" } });
            Box("neon", new Vector3(30, 3, 30), new Vector3(4, 1, 0.5f)).AddComponent<colorLerp>();
            Add<rotateConstantly>(Box("sign", new Vector3(30, 3, 40), new Vector3(4, 2, 0.5f)), r => r.spinni = 45);
            Box("hangingSign", new Vector3(30, 6, 50), new Vector3(3, 1, 0.2f)).AddComponent<heilunta>();
            Box("phoneDisplay", new Vector3(30, 3, 60), new Vector3(2, 3, 0.3f)).AddComponent<puhelinnaytto>();
            Box("discoLight", new Vector3(30, 6, 60), Vector3.one).AddComponent<randomColor>();
            GameObject trolley = Box("trolley", new Vector3(26, 0.5f, 50), new Vector3(1, 1, 1.5f));
            trolley.AddComponent<Rigidbody>();
            trolley.AddComponent<follow>();
        }

        // J32 decoration: a string of Christmas lights along the holiday road, each bulb changing its colour.
        static void Lights()
        {
            Color[] colors = { Color.red, Color.green, new Color(1, 0.8f, 0), Color.blue };
            for (int i = 0; i < 4; i++)
                Add<randomColorChange>(Make("xmasLight" + i, new Vector3(6, 3, 10 * i)).AddComponent<MeshRenderer>().gameObject, r => r.colors = colors);
        }

        // J32 movers: an airliner flies low along the runway beside the airport, past its approach points in turn.
        static void Airliner()
        {
            Transform[] approach = { Point("approach0", -40, 15, -60), Point("approach1", -40, 15, 0), Point("approach2", -40, 15, 60) };
            GameObject plane = Make("airliner", new Vector3(-40, 15, -120));
            plane.AddComponent<MeshRenderer>();
            plane.AddComponent<simpleCameraMove>();
            Add<waypoints>(plane, w => w.ro = approach);
        }

        // J32: the endless floor: a car on one stage cube; each cube it drives onto lays out the cubes around it.
        static GameObject Stage(string name, int grid)
        {
            GameObject c = Box(name, new Vector3(0, -0.5f, 0), new Vector3(grid, 1, grid), null, "Ground", 8);
            Add<StagePopulate>(c, s => s.gridSize = grid);
            return c;
        }
        static void BareMinimum(int grid, bool boxes)
        {
            GameObject explo = Explosion();
            GameObject coreObj = Make("core", Vector3.zero);
            coreObj.AddComponent<core>();
            coreObj.AddComponent<timer>();
            coreObj.AddComponent<androidTester2>();
            GameObject stage = Engine.Prefab(() => Stage("stage", grid));
            Add<StagePooler>(Make("stagePooler", Vector3.zero), p => { p.pooledObject = stage; p.pooledAmount = 49; });
            if (boxes) { Box("box1", new Vector3(6, 1, 30), new Vector3(2, 2, 2)); Box("box2", new Vector3(-6, 1, 45), new Vector3(2, 2, 2)); }

            var cars = new GameObject[Cars.Length];
            for (int i = 0; i < Cars.Length; i++) cars[i] = Car(Cars[i], explo);
            Add<playerSpawn>(Make("playerSpawn", Vector3.zero), p => p.player = cars);
            Stage("stage_0_0", grid); // after the spawn, so that its OnEnable finds the car
            GameObject camRoot = Make("mainCamRoot", Vector3.zero);
            camRoot.AddComponent<follower>();
            Camera main = Cam("Main Camera", new Vector3(0, 30, 0), camRoot.transform, "MainCamera");
            main.transform.rotation = Quaternion.Euler(90, 0, 0);
            main.orthographicSize = 15;
            Cam("Camera_GUI", new Vector3(1000, 0, -10), null, null, 1).gameObject.AddComponent<getButtons>();
        }
    }
}
