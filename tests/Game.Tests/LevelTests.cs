/*
 * Integration tests that boot whole levels and check how they play, from first frame to crash,
 * restart and pause. Each test sets PlayerPrefs keys first, because the level reads them when
 * `Play.Boot` loads it. It then advances simulated time with `Play.Wait`, `Play.Hold` or
 * `Engine.Step` and reads back scene objects, static `Score` fields and saved prefs. The small
 * helpers below find the player car, every police unit and text labels, so the assertions stay
 * short. Static state such as `core.isPaused` or `Score.crashCount` outlives a boot, so tests
 * reset what they depend on.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J19-J25: a level from start to crash, restart and pause, through the Host's level layout.</summary>
    public class LevelTests : GameTest
    {
        /// <summary>
        /// `FindWithTag` returns null when no object carries the Player tag, so callers that
        /// dereference the result need a booted level with a car.
        /// </summary>
        static GameObject Car() { return GameObject.FindWithTag("Player"); }
        /// <summary>
        /// Tank-tagged units are counted as police alongside Enemy-tagged ones, so counts and
        /// distances cover both kinds.
        /// </summary>
        static GameObject[] Police() { return GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Tank")).ToArray(); }
        /// <summary>
        /// Throws if the named object or its `TextMesh` is missing, which makes a missing label
        /// fail the test loudly.
        /// </summary>
        static string Label(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
        static bool Shown(string name) { return GameObject.Find(name).GetComponent<Renderer>().enabled; }
        static void Circle(float seconds) { Play.Hold(KeyCode.LeftArrow, seconds); }
        /// <summary>
        /// Distance from the car to the nearest police unit; LINQ `Min` throws on an empty
        /// sequence, so at least one police unit must exist.
        /// </summary>
        static float Gap() { return Police().Min(p => Vector3.Distance(p.transform.position, Car().transform.position)); }

        [Fact]
        public void TheLevelStartsWithTheChosenCarAndItsOwnSkyTrackNewsAndWeather()
        {
            PlayerPrefs.SetInt("PlayerCar", 3);
            PlayerPrefs.SetString("CurrentSelection", "SEDAN");
            PlayerPrefs.SetInt("WeatherChanges", 1);
            PlayerPrefs.SetString("RecordName", "ACE");
            // A stale value is set before booting so that the later check for 0 shows the level
            // start resets the counter.
            Enemy.count = 50;
            Play.Boot("suburbia");
            newsText named = new GameObject("named").AddComponent<TextMesh>().gameObject.AddComponent<newsText>(); // a ticker headed by the player's name
            named.usePlayerName = true;
            Engine.Step();
            // The named ticker's headline begins with the RecordName pref set above, "ACE".
            Assert.Equal("ACE CAUSES HAVOC AT NEARBY MALL!", named.teksti.text);
            Assert.Equal(0, Enemy.count);
            Assert.Equal(3, Score.alkuMenu);
            // PlayerCar 3 selects the sedan prefab, and Unity names the spawned copy with the
            // "(Clone)" suffix.
            Assert.Equal("sedan(Clone)", Car().name);
            Assert.Equal(Car().transform, GameObject.Find("mainCamRoot").GetComponent<follower>().target);
            // a follower with no target yet waits for the shared one
            Score.target = null;
            // Created while `Score.target` is null, so this follower must pick up the target that
            // `SetTarget` publishes 0.1 s later.
            follower late = new GameObject("late").AddComponent<follower>();
            Play.Wait(0.1f);
            Score.SetTarget(Car().transform);
            Play.Wait(0.4f);
            // `Engine.errors` staying 0 shows the follower waited through the null target without
            // throwing.
            Assert.True(late.target == Car().transform && Engine.errors == 0);
            Assert.Equal("material1", RenderSettings.skybox.name);
            Assert.Equal("ground1", GameObject.Find("Ground").GetComponent<Renderer>().material.mainTexture.name);
            Assert.Equal("material1", GameObject.Find("scenery").GetComponent<Renderer>().material.name);
            Assert.Equal(2, PlayerPrefs.GetInt("TrackNum"));
            Assert.Equal("SUBURBIA", Label("levelname"));
            Assert.Equal("SEDAN FLEES POLICE AT SUBURBAN NEIGHBORHOODS!", Label("news"));
            lamppuPreset sun = GameObject.Find("sun").GetComponent<lamppuPreset>();
            // `IndexOf` is -1 when `usedColor` is not one of the preset colours, so the first
            // check proves a preset was picked.
            int weather = System.Array.IndexOf(sun.color, sun.usedColor);
            // Rain must be active exactly when the chosen weather index is at or past `sun.sade`.
            Assert.True(weather >= 0 && sun.rain.activeSelf == weather >= sun.sade);
            // After 6.5 s both the level ticker and the player-named ticker move on to the
            // follow-up headline.
            Play.Wait(6.5f);
            Assert.StartsWith("STILL CHASING HIM, ", Label("news"));
            Assert.StartsWith("STILL CHASING HIM, ", named.teksti.text);

            // weather changes off: no rain (seed 1 would draw it) nor thunder
            PlayerPrefs.SetInt("WeatherChanges", 0);
            Random.seed = 1;
            // Booting again re-reads the prefs, so WeatherChanges 0 and the fixed seed apply to
            // this mall run.
            Play.Boot("mall");
            Play.Wait(0.1f);
            Assert.False(GameObject.Find("sun").transform.Find("rain").gameObject.activeSelf);
            // Thunder would appear as an Ambient-tagged object, so none may exist.
            Assert.Null(GameObject.FindWithTag("Ambient"));

            // the presents fall inside core's borders: top, right, bottom, left; the DUMMY's guide comes to the HUD
            PlayerPrefs.SetInt("PlayerCar", 8);
            Play.Boot("holiday");
            Play.Wait(0.2f);
            // PlayerCar 8 gives the car whose guide is placed on the HUD, and its x position must
            // fall in this range.
            Assert.InRange(GameObject.Find("guide(Clone)").transform.position.x, 991, 1000);
            core c = GameObject.Find("core").GetComponent<core>();
            XmasPresentSpawn xmas = c.GetComponent<XmasPresentSpawn>();
            // Top and bottom bound z, right and left bound x, so the spawner's limits must equal
            // core's four borders in that order.
            Assert.Equal(new float[] { c.top, c.right, c.bottom, c.left }, new[] { xmas.maxZ, xmas.maxX, xmas.minZ, xmas.minX });
        }

        [Fact]
        public void HoldingAScreenHalfSteersTheCarAndItsBodyAndWheelsFollow()
        {
            PlayerPrefs.SetInt("PlayerCar", 11);
            // PlayerCar 11 is the plane, whose propeller is checked further down.
            Play.Boot("mall");
            Play.Wait(1);
            // Holding at 75% of the width and mid-height presses the right half of the screen.
            Input.Hold(new Vector2(Screen.width * 0.75f, Screen.height * 0.5f));
            Play.Wait(0.5f);
            Assert.True(getButtons.right && getButtons.steer > 0.5f);
            // Euler y is kept in 0–360, so a value between 5 and 180 means the car yawed
            // clockwise, to the right.
            Assert.InRange(Car().transform.eulerAngles.y, 5, 180);
            Assert.InRange(Car().transform.Find("kori").localEulerAngles.z, 1, 30);
            Assert.InRange(Car().transform.Find("wheels/wheelFL").localEulerAngles.y, 1, 30);
            // a wheel on a parent with no root of its own turns too
            Transform tyre = new GameObject("tyre").transform;
            // The axle has no parent, so the tyre's root is the axle and not a car.
            tyre.parent = new GameObject("axle").transform;
            tyre.gameObject.AddComponent<tiltTires>();
            Play.Wait(0.2f);
            Assert.True(tyre.localEulerAngles.y > 1 && Engine.errors == 0);
            // Holding at 25% of the width moves the press to the left half, which must flip
            // steering to a negative value.
            Input.Hold(new Vector2(Screen.width * 0.25f, Screen.height * 0.5f));
            Play.Wait(0.5f);
            Input.Release();
            // The left state is checked after the release, so it must still hold once input stops.
            Assert.True(getButtons.left && getButtons.steer < 0);

            Renderer body = Car().transform.Find("kori").GetComponent<Renderer>();
            Score.godmode = true;
            Engine.Step();
            // Toggling the static godmode flag swaps the body's material on the next frame and
            // restores it when cleared.
            Assert.Equal(Car().GetComponent<highlight>().godmodeMat, body.material);
            Score.godmode = false;
            Engine.Step();
            Assert.NotEqual(Car().GetComponent<highlight>().godmodeMat, body.material);

            // the plane's propeller spins; the rear lights keep their normal look
            Assert.NotEqual(0, Car().transform.Find("propeller").localEulerAngles.z);
            autovalot lights = Car().GetComponentInChildren<autovalot>();
            // `Assert.Same` needs the very same material object, not an equal copy.
            Assert.Same(lights.normaalivalo, lights.GetComponent<Renderer>().sharedMaterial);
            // the steer buttons: faded hints at the bottom corners, trading names while poisoned; the ticker hides in third person
            Transform steerLeft = GameObject.Find("buttonLeft").transform;
            // The left button sits low and left of x 993, and the right one right of x 1007.
            Assert.True(steerLeft.position.x < 993 && steerLeft.position.y < -3.5f && GameObject.Find("buttonRight").transform.position.x > 1007);
            Assert.Equal(0.3f, steerLeft.GetComponent<Renderer>().material.color.a);
            Score.poisoned = true;
            Engine.Step();
            // While poisoned, looking up "buttonRight" returns the left button's own transform,
            // because the two buttons swap names.
            Assert.Same(steerLeft, GameObject.Find("buttonRight").transform);
            Score.poisoned = false;
            PlayerPrefs.SetInt("ThirdPersonMode", 1);
            // Third-person mode is read from prefs on the next frame and hides the news ticker.
            Engine.Step();
            Assert.False(Shown("news"));
        }

        [Fact]
        public void EveryOtherCarScriptDrivesAndSteersInItsScene()
        {
            Score.poisoned = false;
            // Each scene is paired with the car script it must use, and the scene name is passed
            // as the assertion message so a failure names the level.
            foreach (var (scene, script) in new[] { ("beach", "carTestii"), ("oldtown", "carCtrl3"), ("bareMinimum20x20", "carCtrl_mobile"), ("bareMinimum10x10", "carDebug") })
            {
                Play.Boot(scene);
                Play.Wait(1);
                float x = Car().transform.position.x;
                Play.Hold(KeyCode.RightArrow, 1.5f);
                Assert.NotNull(Car().GetComponent(script));
                // Holding the right arrow for 1.5 s must move the car at least 0.5 units along +x.
                Assert.True(Car().transform.position.x > x + 0.5f, scene);
                Assert.Equal(0, Engine.errors);
                // Only the beach car carries `SpeedingValue`, so the other scenes skip the
                // velocity check.
                if (scene != "beach") continue;
                Vector3 p = Car().transform.position; // beach's SpeedingValue points the way the car moves
                Play.Wait(0.1f);
                // A positive dot product means the reported velocity points along the 0.1 s
                // displacement.
                Assert.True(Vector3.Dot(Car().GetComponent<SpeedingValue>().velo, Car().transform.position - p) > 0);
            }
            // NoWheels without front wheel colliders: the rolling car still leans into the turn
            Play.Boot("bareMinimum20x20");
            Play.Wait(1);
            carCtrl_mobile mobile = Car().GetComponent<carCtrl_mobile>();
            mobile.CarDriveSelect = CarDriveTypeMobile.NoWheels;
            // With both front wheels removed, the NoWheels drive type must steer without them and
            // still tilt the body over 1°.
            mobile.FrontLeftWheel = mobile.FrontRightWheel = null;
            Play.Hold(KeyCode.RightArrow, 0.5f);
            Assert.True(Engine.errors == 0 && Car().transform.Find("kori").localEulerAngles.z > 1);
        }

        [Fact]
        public void TheClockShowsMinutesTurnsToTheRecordColourAndTheBellRingsTheCredits()
        {
            // With ESpeed 0, `gameOver` stays false through over a minute of circling, unlike the
            // runs with ESpeed 1.5 or 2.5.
            PlayerPrefs.SetFloat("ESpeed", 0);
            PlayerPrefs.SetFloat("mall_time", 40);
            Play.Boot("mall");
            Circle(35);
            // 35 s of circling puts the clock in the 00:3x range.
            Assert.StartsWith("00:3", Label("time"));
            Assert.Equal(Color.white, GameObject.Find("time").GetComponent<Renderer>().material.color);
            // The credit values match 750 for each whole 30 s: floor(35/30) = 1 gives 750, and
            // floor(65.2/30) = 2 gives 1500.
            Assert.Equal("+750 CREDITS", Label("creditBell"));
            Circle(30.2f);
            // 35 + 30.2 = 65.2 s, shown as 01:05.x.
            Assert.StartsWith("01:05.", Label("time"));
            // The clock turns yellow once the run passes the stored mall_time of 40 s; at 35 s it
            // was still white.
            Assert.Equal(Color.yellow, GameObject.Find("time").GetComponent<Renderer>().material.color);
            Assert.Equal("+1500 CREDITS", Label("creditBell"));
            Assert.False(Score.gameOver);
            Score.time = 69.96f; // prints as 10.0 s
            Engine.Step();
            // 69.96 s is 1 min 9.96 s, which rounds to 10.0 at one decimal, hence "01:10.0".
            Assert.Equal("01:10.0", Label("time"));
            Assert.Equal(Label("time"), Label("timeShadow"));
            Assert.Equal("digit8", GameObject.Find("hundredths").GetComponent<SpriteRenderer>().sprite.name); // 69.96 s and this frame's 1/60
            // a clock that runs through the pause keeps counting
            GameObject.Find("core").GetComponent<timer>().disableIfPaused = false;
            Play.Key(KeyCode.Escape);
            Play.Wait(0.5f);
            Play.Key(KeyCode.Escape);
            // 69.96 s plus the 0.5 s waited while paused is about 70.46 s, inside the accepted
            // range.
            Assert.InRange(Score.time, 70.4f, 70.7f);
        }

        [Fact]
        public void PoliceComeUpToTheCapChaseAndScoreWhenWrecked()
        {
            PlayerPrefs.SetFloat("ESpeed", 2.5f);
            Play.Boot("mall");
            Circle(5);
            // After 5 s the police are capped at three units, and the count matches the units in
            // the scene.
            Assert.True(Police().Length == 3 && Enemy.count == 3);
            // each siren its own pitch; police this slow stand still by enemyStateCheck's measure: frozen till bumped
            Assert.True(Police().Select(p => p.GetComponent<AudioSource>().pitch).Distinct().Count() > 1);
            // `First` throws if no police body is kinematic, so at least one unit must have frozen
            // by now.
            Rigidbody frozen = Police().Select(p => p.GetComponent<Rigidbody>()).First(r => r.isKinematic);
            frozen.SendMessage("Bump");
            Assert.False(frozen.isKinematic);
            // The gap is taken now so that after 10 s the replacement unit can be shown to be more
            // than 10 units closer.
            float gap = Gap();
            Circle(10);
            // the police from behind ran into the lamp post; another took its place
            Assert.Equal(1, Score.score);
            Assert.Equal("1", Label("score"));
            Assert.Equal(1, PlayerPrefs.GetInt("OfficerDown"));
            Assert.NotNull(GameObject.Find("lampPost").GetComponent<Rigidbody>());
            Assert.Equal(3, Enemy.count);
            Assert.True(Gap() < gap - 10 && !Score.gameOver);
            // the wreck's debris bursts out and up (a wheel pushed on, the bonnet thrown up), gone after 3 s; its smoke after 8 s
            Object[] debris = Object.FindObjectsOfType(typeof(addExplosionForce)), smoke = Object.FindObjectsOfType(typeof(destroy11));
            Transform door = GameObject.Find("door").transform;
            Assert.True(door.GetComponent<Rigidbody>() && door.position.y > door.parent.position.y + 1);
            Assert.True(Logged("dafdadsg") && GameObject.Find("wheel").GetComponent<addForce>().thrust < 400);
            Circle(3.1f);
            // About 3.1 s later every debris piece is gone while every smoke object remains.
            Assert.True(debris.Length > 0 && debris.All(d => d == null) && smoke.Length > 0 && smoke.All(s => s != null));
            Circle(5);
            // 8.1 s after the wreck the smoke has gone too.
            Assert.True(smoke.All(s => s == null));
            // a police car whose check finds a crate's collider on it wrecks
            GameObject cop = Police()[0];
            BoxCollider crate = new GameObject("crate").AddComponent<BoxCollider>();
            crate.isTrigger = true;
            crate.transform.position = cop.transform.position;
            // The trigger crate overlaps the cop's position, so the check with radius 1.1 finds
            // it.
            cop.GetComponent<carAInavmesh>().CollisionCheck(cop.transform.position, 1.1f);
            Play.Wait(0.1f);
            Assert.False(cop.activeSelf);
        }

        [Fact]
        public void StreetPropsThePlowAndEveryPoliceKindTakeTheirPart()
        {
            Play.Boot("oldtown");
            foreach (string prop in new[] { "lampPost", "gasPump", "busStop", "barrel", "kiosk" })
            {
                // a police car chasing the player from behind the prop
                Play.Wait(1.5f);
                // `to` points from the prop toward the car, and zeroing y keeps the offset
                // horizontal.
                Vector3 at = GameObject.Find(prop).transform.position, to = Car().transform.position - at;
                to.y = 0;
                // The cop goes 4.5 units behind the prop, on the side away from the car. Example:
                // prop at (0,0,0) and car at (0,1,10) give `to` = (0,0,10) and the cop at
                // (0,0.5,-4.5).
                Police()[0].transform.position = new Vector3(at.x, 0.5f, at.z) - to.normalized * 4.5f;
                Play.Wait(1);
            }
            // Each prop must show its own reaction: the lamp post gains physics, the gas pump
            // leaves a fire, the bus stop loses its collider, the barrel and kiosk are destroyed.
            Assert.NotNull(GameObject.Find("lampPost").GetComponent<Rigidbody>());
            Assert.NotNull(GameObject.Find("fire(Clone)"));
            Assert.Null(GameObject.Find("busStop").GetComponent<Collider>());
            Assert.NotNull(GameObject.Find("shard0").GetComponent<Rigidbody>());
            Assert.True(GameObject.Find("barrel") == null && GameObject.Find("kiosk") == null);
            Assert.True(Score.score >= 5 + 1);
            // the kiosk's walls are thrown out and fall
            Assert.All(GameObject.Find("kioskRuins(Clone)").GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.useGravity));
            Assert.True(GameObject.Find("wallN").transform.position.z > -25 + 2);

            PlayerPrefs.SetInt("PlayerCar", 12);
            Play.Boot("mall");
            Play.Wait(4.5f);
            // PlayerCar 12 is booted in the mall, and within 4.5 s the log line must appear and at
            // least one point must be scored.
            Assert.True(Logged("puskuri activated") && Score.score >= 1);
            // turning after the car, the police lean on their bodies
            Assert.Contains(Police(), p => p.transform.Find("body").localEulerAngles.z is > 0.5f and < 359.5f);
            // the bucket over the plow hits a beam too high to plow, and the bulldozer stops
            Play.Boot("mall");
            Play.Wait(0.5f);
            var beam = new GameObject("beam") { tag = "Breakable" };
            // The beam sits 0.9 up and 3.8 ahead in the car's own space, the height the comment
            // above calls too high to plow.
            beam.transform.position = Car().transform.TransformPoint(new Vector3(0, 0.9f, 3.8f));
            beam.AddComponent<BoxCollider>().size = new Vector3(3, 0.4f, 0.6f);
            Assert.False(Score.gameOver);
            Play.Wait(0.2f);
            Assert.True(Score.gameOver);

            // Removing the car choice lets each level below spawn its default car.
            PlayerPrefs.DeleteKey("PlayerCar");
            foreach (string level in new[] { "suburbia", "cemetery", "highway", "arena", "beach", "finland", "launchsite", "square", "moon" })
            {
                Play.Boot(level);
                Circle(3);
                // Positions are recorded after 3 s so that the next 4 s can show some unit moving
                // more than 3 units.
                var start = Police().ToDictionary(p => p, p => p.transform.position);
                Circle(4);
                // `PoliceOf` lists each level's police types joined by '+'; each name is resolved
                // as a type in the Game assembly and must have a live instance.
                foreach (string kind in Scenes.PoliceOf[level].Split('+'))
                    Assert.True(Object.FindObjectsOfType(System.Type.GetType(kind + ", Game")).Length > 0, kind);
                Assert.True(Score.gameOver || start.Any(p => Vector3.Distance(p.Key.transform.position, p.Value) > 3), level);
                // Levels with no wreck pool make the pattern fail on null and skip this check.
                if (Object.FindObjectOfType(typeof(hylyt)) is hylyt pool) // the wrecks' agents move none; something ran into a placed one
                    Assert.True(pool.nn.All(w => !w.GetComponent<NavMeshAgent>().updatePosition) && pool.nn.Any(w => w.GetComponent<carExploder>().impakti > 0), level);
                if (level == "highway") { Circle(5); Assert.True(Score.gameOver, "the highway police catch the car"); }
                Assert.Equal(0, Engine.errors);
                // carAi2 leaves its wreck behind in its paint
                if (level == "highway") Assert.Equal("paint0", GameObject.Find("kolari(Clone)").GetComponent<Renderer>().material.mainTexture.name);
                if (level == "highway")
                {
                    // carAi2 slows before a wall ahead of it
                    Play.Boot(level);
                    Play.Wait(1);
                    carAi2 cop = Police()[0].GetComponent<carAi2>();
                    GameObject wall = new GameObject("wall");
                    // The wall is placed 5.8 units straight ahead in the cop's own space.
                    wall.transform.position = cop.transform.TransformPoint(0, 0, 5.8f);
                    wall.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
                    Play.Wait(0.5f);
                    // Within 0.5 s the cop must fall below speed 4.5.
                    Assert.True(cop.speed < 4.5f);
                }
                if (level == "moon")
                {
                    // a ufo that starts with no car to chase waits for one without failing, then takes it on
                    Play.Boot(level);
                    GameObject car = Car();
                    // Untagging the car and clearing the shared target leaves the ufo nothing to
                    // find for 2 s.
                    car.tag = "Untagged";
                    Score.target = null;
                    Play.Wait(2);
                    car.tag = "Player";
                    Play.Wait(0.5f);
                    // `Engine.errors` staying 0 proves the wait did not throw, and the target
                    // check shows the ufo took the car once it was tagged again.
                    Assert.True(Engine.errors == 0 && ((ufoAI)Object.FindObjectOfType(typeof(ufoAI))).target == car.transform);
                }
                if (level == "launchsite")
                {
                    // carAISimple, with the start button's settings, turns toward the side the car is on: here its left
                    PlayerPrefs.SetFloat("Sensitivity", 4);
                    PlayerPrefs.SetFloat("Friction", 1.1f);
                    Play.Boot(level);
                    Play.Wait(5.1f);
                    Transform cop = ((carAISimple)Object.FindObjectOfType(typeof(carAISimple))).transform, chase = GameObject.Find("mainCamRoot").transform;
                    cop.rotation = Quaternion.identity;
                    // With identity rotation the cop faces +z, and the chase camera lies 10 units
                    // toward -x, on its left, so turning toward it makes `forward.x` negative.
                    cop.position = new Vector3(chase.position.x + 10, 0.5f, chase.position.z);
                    Play.Wait(0.5f);
                    Assert.True(cop.forward.x < -0.1f);
                }
                if (level == "square" || level == "moon")
                {
                    // a tank beside the car, a ufo above it: their shells wreck it
                    Play.Boot(level);
                    Play.Wait(1);
                    // The ufo is put 7 units above the car; the tank is put 4.5 units to the car's
                    // right.
                    Police()[0].transform.position = Car().transform.position + (level == "moon" ? Vector3.up * 7 : Car().transform.right * 4.5f);
                    Play.Wait(1);
                    Assert.True(Score.gameOver && Object.FindObjectsOfType(typeof(bulletPhysics)).Length > 0, level);
                }
            }
        }

        [Fact]
        public void CrashingIntoThePolicePaysTheSurvivalFormulaKeepsTheRecordsAndShowsGameOver()
        {
            PlayGamesTests.TitleSignedIn(); // afresh (Play Games lives through the run): the time achievement goes there
            PlayerPrefs.SetFloat("ESpeed", 1.5f);
            PlayerPrefs.SetInt("totalMoney", 1000);
            // Clearing the crash counter along with the fixed seed keeps the credit totals below
            // exact.
            Random.seed = 1; // no forced ad (crash counter, start roll) pays in between
            Score.crashCount = 0;
            Play.Boot("mall");
            Circle(45);
            float t = Score.time;
            Assert.True(Score.gameOver && t > 30);
            // Example with t = 45: floor(45/30) = 1, 1²/1.767 ≈ 0.566, ceil gives 1, so 750;
            // floor(45·30) = 1350; pay = 2100.
            int pay = 750 * (int)Mathf.Ceil(Mathf.Pow(Mathf.Floor(t / 30), 2) / 1.767f) + (int)Mathf.Floor(t * 30);
            Assert.Equal(pay, PlayerPrefs.GetInt("plusMoney"));
            Assert.Equal(1000 + pay, PlayerPrefs.GetInt("totalMoney"));
            // The whole run's time is saved as the new mall record.
            Assert.Equal(t, PlayerPrefs.GetFloat("mall_time"));
            Assert.True(PlayerPrefs.GetInt("mall_score") >= 1 && Score.newRecord && Score.shareScreen);
            Assert.True(Logged("achievement_mall_noob") && Logged("Analytics.CustomEvent gameOver {level: mall"));
            // The game-over screen shows its panels and hides the running clock and the pause
            // button.
            Assert.True(Shown("gameOver") && Shown("newRecord") && !Shown("time") && !Shown("pauseButton"));
            Assert.Equal(Score.niceTime, Label("finalTime"));
            Assert.Equal("+" + pay + " CREDITS", Label("credits"));
            // the camera sinks, the steer buttons take no taps, and the driver thrown out as a ragdoll gets up
            Play.Wait(3.2f);
            // 3.2 s after the crash the main camera sits below height 29.
            Assert.True(GameObject.Find("Main Camera").transform.position.y < 29);
            Assert.False(GameObject.Find("buttonLeft").GetComponent<Collider>().enabled);
            // By then the ragdoll clone is gone and the standing driver has replaced it.
            Assert.True(GameObject.Find("ragdoll(Clone)") == null && GameObject.Find("driverStanding(Clone)") != null);
        }

        [Fact]
        public void FallingBelowTheLevelEndsTheRunOfEveryCarAndWalker()
        {
            Score.crashCount = 0;
            foreach (string level in new[] { "beach", "airport", "trailerpark" })
            {
                Play.Boot(level);
                Play.Wait(0.5f);
                int crashes = Score.crashCount;
                // Dropping the car to y = -6 puts it below the level.
                Car().transform.position = new Vector3(0, -6, 0);
                Play.Wait(0.2f);
                // the ragdoll walker only falls over: it has no game over of its own
                Assert.True(level == "trailerpark" ? Logged("fall...") : Score.gameOver && Score.crashCount == crashes + 1, level);
            }
            // The beach run ended by falling still saved its time.
            Assert.True(PlayerPrefs.GetFloat("beach_time") > 0);
        }

        [Fact]
        public void TheLevelRestartsByTapFromThePauseMenuAndByItself()
        {
            Play.Boot("mall");
            Play.Wait(5.5f);
            // With no input, the car crashes within 5.5 s and the restart prompt appears.
            Assert.True(Score.gameOver && Score.restart && Shown("restartText"));
            Assert.True(Play.Tap("restart"));
            Engine.Step();
            Assert.Equal("RESTARTING...", Label("restartText"));
            Play.Wait(0.3f);
            Assert.False(Score.gameOver || Score.restart);
            // A time between 0.01 and 0.3 s shows the clock restarted with the reload and not from
            // the old run.
            Assert.InRange(Score.time, 0.01f, 0.3f);

            // `&&` short-circuits, so restartLevel is tapped only if the pause button tap
            // succeeded.
            Assert.True(Play.Tap("pauseButton") && Play.Tap("restartLevel"));
            Play.Wait(0.3f);
            Assert.False(core.isPaused);
            Assert.InRange(Score.time, 0.01f, 0.3f);

            // the old car drives off the edge of the old town and reloads it by itself
            Play.Boot("oldtown");
            Play.Wait(19);
            // Two load lines mean the initial boot plus one reload made by the level itself.
            Assert.Equal(2, Debug.logs.Count(l => l == "Loading scene oldtown"));
            // on foot, with no touch screen, the R key restarts after a game over
            Play.Boot("trailerpark");
            Play.Wait(0.5f);
            Score.GameOver();
            Play.Key(KeyCode.R);
            Play.Wait(0.3f);
            // The R key must reload trailerpark once, again counted by load lines.
            Assert.Equal(2, Debug.logs.Count(l => l == "Loading scene trailerpark"));
        }

        [Fact]
        public void EscapeAndThePauseButtonsStopTheGameAndServeThePauseScreen()
        {
            Play.Boot("mall");
            Play.Wait(1);
            Play.Key(KeyCode.Escape);
            float t = Score.time;
            Play.Wait(1);
            // Pausing sets the time scale to 0, so the run clock holds its value through a full
            // second.
            Assert.True(core.isPaused && Time.timeScale == 0 && Score.time == t);
            Assert.True(GameObject.Find("Camera_PAUSE").GetComponent<Camera>().enabled && !GameObject.Find("Camera_GUI").GetComponent<Camera>().enabled);
            Assert.True(Play.Tap("music"));
            Engine.Step();
            // One tap on the music button must show 20%.
            Assert.Equal("MUSIC: 20%", Label("music"));
            int track = PlayerPrefs.GetInt("TrackNum");
            Assert.True(Play.Tap("nextSong"));
            Play.Key(KeyCode.Keypad0);
            // The nextSong tap and the Keypad0 key together advance TrackNum by two.
            Assert.Equal(track + 2, PlayerPrefs.GetInt("TrackNum"));
            Play.Key(KeyCode.Escape);
            Play.Wait(0.5f);
            Assert.True(!core.isPaused && Score.time > t);

            Assert.True(Play.Tap("pauseButton") && core.isPaused);
            Assert.True(Play.Tap("resume") && !core.isPaused);
            Assert.True(Play.Tap("pauseButton") && Play.Tap("quit"));
            Play.Wait(0.3f);
            // Quitting from the pause menu loads the title scene.
            Assert.Equal("title", Application.loadedLevelName);
            // `isPaused` is static and survives the scene change, so it is cleared here for the
            // tests that follow.
            core.isPaused = false;
        }
    }
}
