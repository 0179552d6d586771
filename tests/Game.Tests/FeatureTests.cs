/*
 * Plays each level feature in its Host layout and checks what it does to the car, the scene and
 * the saved counters. Level seeds Random, boots the named level and keeps the police out, so only
 * the feature meets the car. It returns the car, which drives straight along +z unless a held key
 * steers it. All gathers the live components of a type so they can be counted and inspected. Time
 * moves by Play.Wait, Play.Hold or single Engine.Step calls, and most asserts depend on where the
 * car is at those moments.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J26-J32, the level features, each in its level as the Host lays it out. The police are kept away, so
    /// only the feature meets the car, which drives up the start road (+z) unless steered.</summary>
    public class FeatureTests : GameTest
    {
        static GameObject Level(string name)
        {
            // A fixed seed makes the level's random choices repeat from run to run, which the
            // timed asserts depend on.
            Random.seed = 1;
            Play.Boot(name);
            Enemy.count = 99; // the spawners send no police
            foreach (GameObject police in GameObject.FindGameObjectsWithTag("Enemy")) police.SetActive(false); // nor come those standing by
            return GameObject.FindWithTag("Player");
        }
        /// <summary>
        /// FindObjectsOfType returns an Object array, so each entry is cast to T.
        /// </summary>
        static T[] All<T>() where T : Component { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        [Fact]
        public void ZombiesRiseUpToTheirCapAndEachOneRunOverAddsASecondAndACount()
        {
            Zombie.count = 4; // left over from an earlier run of the level
            Level("cemetery");
            // After 2.4 s four zombies stand and Zombie.count matches them. The leftover 4 was
            // therefore reset, not added to.
            Play.Wait(2.4f);
            Assert.Equal(4, All<zombieKill>().Length);
            Assert.Equal(4, Zombie.count);
            Play.Wait(4.6f); // past the last grave
            int kills = PlayerPrefs.GetInt("ZombieKillCount");
            Assert.True(kills >= 4);
            Assert.Equal(kills, Score.zombiescore);
            // Each kill adds one second. After 2.4 + 4.6 = 7 s with five kills, Score.time must be
            // 7 + 5 = 12, to two decimals.
            Assert.Equal(Time.timeSinceLevelLoad + kills, Score.time, 2);
            // The count matches the zombies still standing, so run-over ones are taken off it.
            Assert.Equal(All<zombieKill>().Length, Zombie.count);
            Assert.False(Score.gameOver);
        }

        [Fact]
        public void CiviliansGetTheirTargetsUpToTheCapAndRouteCarsDriveBetweenTheirPoints()
        {
            // first with the police in play: none stops the shuttle or, past their wrecks at 12 s, the looping car
            Play.Boot("highway");
            float farthest = -40;
            bool loopEnd = false, loopStart = false;
            for (int i = 0; i < 20 * 60; i++)
            {
                Engine.Step();
                farthest = Mathf.Max(farthest, GameObject.Find("shuttle").transform.position.x);
                float x = GameObject.Find("looperCar").transform.position.x;
                // An end reached in the first 12 s does not count. loopStart then needs the car
                // back below x -49 after that end.
                loopEnd |= i > 12 * 60 && x > 49;
                loopStart |= loopEnd && x < -49;
            }
            Assert.True(farthest > 30 && loopStart);

            // Reset so the count from the first boot does not add to the second.
            Civilian.count = 0;
            Level("highway");
            Play.Hold(KeyCode.LeftArrow, 6); // circling at the start, out of the traffic
            // Cars with no startpoint are the ones the spawner sent toward a target, while the
            // route cars have one.
            civilianAI[] sent = All<civilianAI>().Where(c => c.startpoint == null).ToArray();
            Assert.Equal(4, sent.Length);
            Assert.Equal(4, Civilian.count);
            // Four cars were sent, matching the count, and each heads to a civEnd point less than
            // 150 away.
            Assert.All(sent, c => Assert.True(c.endpoint.name.StartsWith("civEnd") && Vector3.Distance(c.transform.position, c.endpoint.position) < 150));
            Assert.All(sent, c => Assert.NotNull(c.transform.Find("kori").GetComponent<tiltAuto>()));
            // a body leans while its car turns, not for its heading: a car stopped at 10 degrees sits upright
            GameObject stopped = sent[0].gameObject;
            // With the AI and agent removed, only the rotation set below moves the car. The step
            // lets both destroys take effect before that rotation is applied.
            Object.Destroy(stopped.GetComponent<civilianAI>()); Object.Destroy(stopped.GetComponent<NavMeshAgent>());
            Engine.Step();
            stopped.transform.rotation = Quaternion.Euler(0, 10, 0);
            Play.Wait(0.5f);
            // After half a second held at a fixed 10 degrees, tilttaus stays 0.
            Assert.Equal(0, stopped.transform.Find("kori").GetComponent<tiltAuto>().tilttaus);

            // the looping car drives routeStart -> routeEnd (x -50 -> 50) and its looper sets it back at the end
            looper loop = All<looper>().Single();
            Transform shuttle = GameObject.Find("shuttle").transform;
            bool reachedEnd = false, backAtStart = false, shuttleOut = false, shuttleBack = false;
            // Holding left keeps the car circling at the start for the whole loop.
            Input.PressKey(KeyCode.LeftArrow, false);
            // 28 * 30 steps is 840, which is 14 s at 60 steps a second.
            for (int i = 0; i < 28 * 30; i++)
            {
                Engine.Step();
                reachedEnd |= loop.transform.position.x > 49;
                backAtStart |= reachedEnd && loop.transform.position.x < -49;
                shuttleOut |= shuttle.position.x > 30;
                shuttleBack |= shuttleOut && shuttle.position.x < -30;
            }
            Input.ReleaseKey(KeyCode.LeftArrow);
            Assert.True(backAtStart && shuttleBack);
            // More than four cars spawned over the run, while Civilian.count still matches the
            // live sent cars.
            Assert.True(All<spawnerCivilian>().Single().spawned > 4);
            Assert.Equal(All<civilianAI>().Count(c => c.startpoint == null), Civilian.count);
            Assert.False(Score.gameOver);
        }

        [Fact]
        public void PresentsDropOnTheRoadAndEachOneDrivenOverAddsASecond()
        {
            Level("holiday");
            bool dropped = false;
            // 24 half-second waits cover 12 s. At every check each present must lie between z -2.5
            // and 20.5.
            for (int i = 0; i < 24; i++)
            {
                Play.Wait(0.5f);
                dropped |= All<xmasPresentHelper>().Length > 0;
                Assert.All(All<xmasPresentHelper>(), p => Assert.InRange(p.transform.position.z, -2.5f, 20.5f));
            }
            // The bonus is Score.time minus elapsed time. It must be a whole number of at least 1,
            // for example 2.00 after two presents.
            float bonus = Score.time - Time.timeSinceLevelLoad;
            Assert.True(bonus > 0.99f && Mathf.Abs(bonus - Mathf.Round(bonus)) < 0.01f && dropped);
        }

        [Fact]
        public void DrivingTheDesertGatesInOrderCountsALapAndKeepsItsTime()
        {
            Level("desert");
            Play.Wait(4);
            // After 4 s up the start road, the car makes four half-second left turns with straight
            // runs of 3, 4, 3 and 4 s between them.
            for (int i = 0; i < 4; i++) { Play.Hold(KeyCode.LeftArrow, 0.5f); Play.Wait(i % 2 == 0 ? 3 : 4); } // round the square
            Assert.Equal(1, Score.lapCount);
            Assert.Equal(1, PlayerPrefs.GetInt("FullLap"));
            float lap = PlayerPrefs.GetFloat("lap_time");
            Assert.InRange(lap, 17f, 21f); // the first lap counts from the start
            // SlowestLap equals the only lap so far.
            Assert.Equal(lap, PlayerPrefs.GetFloat("SlowestLap"));
            // The label reads 00:ss.cc. A lap of 18.73 s rounds to 1873, which formats as "1873",
            // then "18.73", then "00:18.73". A 9.5 s lap gives "0950", then "00:09.50".
            Assert.Equal("00:" + Mathf.Round(lap * 100).ToString("0000").Insert(2, "."), GameObject.Find("lapText").GetComponent<TextMesh>().text);
            Assert.Equal("LAP #1", GameObject.Find("lapCount").GetComponent<TextMesh>().text);
            Assert.False(Score.gameOver);
        }

        [Fact]
        public void TheCarouselCarriesTheCarPastItsGatesAndCountsTheRounds()
        {
            GameObject car = Level("arena");
            Play.Wait(2);
            Play.Hold(KeyCode.LeftArrow, 23); // spinning on the spot while the platform turns
            // After 23 s the car is parented under ride, and five rounds show in the static, the
            // label and PlayerPrefs.
            Assert.Equal("ride", car.transform.parent.name);
            Assert.Equal(5, carouselCounterPlayer.currentLap);
            Assert.Equal("5", GameObject.Find("carouselCount").GetComponent<TextMesh>().text);
            Assert.Equal(5, PlayerPrefs.GetInt("carouselCount"));
        }

        [Fact]
        public void ThePuckPushedIntoTheGoalLightsTheLampAndComesBack()
        {
            Level("hockey");
            GameObject puck = GameObject.Find("kiekko");
            Assert.True(puck.GetComponent<Rigidbody>().isKinematic); // held spinning on the centre spot
            Play.Wait(6.5f);
            Assert.False(puck.GetComponent<Rigidbody>().isKinematic); // dropped into play by the car's touch
            Assert.Null(puck.transform.parent);
            Assert.False(puck.GetComponent<rotateConstantly>().enabled);
            // One goal sets both mostGoals and LattyyPussiin to 1, turns the glow on and tints the
            // lamp.
            Assert.Equal(1, PlayerPrefs.GetInt("mostGoals"));
            Assert.Equal(1, PlayerPrefs.GetInt("LattyyPussiin"));
            Assert.True(GameObject.Find("glow").GetComponent<Renderer>().enabled);
            Assert.NotEqual(Color.white, GameObject.Find("goalLamp").GetComponent<Renderer>().material.color);
            Play.Wait(2);
            // Two seconds after the goal, the puck is back within 0.5 of (0, 0.5, 7) and the glow
            // is off.
            Assert.True(Vector3.Distance(new Vector3(0, 0.5f, 7), puck.transform.position) < 0.5f);
            Assert.False(GameObject.Find("glow").GetComponent<Renderer>().enabled);
            Assert.False(Score.gameOver);
        }

        [Fact]
        public void TheWalkerStealsTheParkedCarWhichTakesTheCameraAndCountsTheTheft()
        {
            Level("airport");
            Play.Wait(2);
            // For the first 2 s the player is the walking driver and the clock stays at 0.
            Assert.Equal("driver", GameObject.FindWithTag("Player").name);
            Assert.Equal(0f, Score.time);
            Play.Wait(2);
            GameObject car = GameObject.Find("parkedCar");
            // Once taken, the car carries the Player tag and the driver object is gone. One theft
            // is counted, and both Score.target and the camera's follower aim at the car.
            Assert.Equal("Player", car.tag);
            Assert.Null(GameObject.Find("driver"));
            Assert.Equal(1, PlayerPrefs.GetInt("StolenCars"));
            Assert.Same(car.transform, Score.target);
            Assert.Same(car.transform, GameObject.Find("mainCamRoot").GetComponent<follower>().target);
            float z = car.transform.position.z;
            Play.Wait(1);
            // Within a second the car has moved more than 1 along z, the clock is running and
            // gameStarted is set.
            Assert.True(car.transform.position.z > z + 1 && Score.time > 0.5f && Score.gameStarted);

            Level("trailerpark"); // the ragdoll walker hands the car over without StartEngine: no theft counted
            Play.Wait(4);
            Assert.Equal("Player", GameObject.Find("parkedCar").tag);
            Assert.True(Score.gameStarted);
            Assert.Equal(1, PlayerPrefs.GetInt("StolenCars")); // still the airport's one
        }

        [Fact]
        public void DrivingOverTheLakeDropsEveryIceBlockAndOpensIt()
        {
            Level("finland");
            Play.Wait(3);
            // After 3 s the lake is opened: ice0 has fallen below -1, ice3 sits at -0.5 and the
            // hole is shown. Two seconds later ice0 has been removed.
            Assert.Equal(1, PlayerPrefs.GetInt("JarviAvattu"));
            Assert.True(GameObject.Find("ice0").transform.position.y < -1);
            Assert.Equal(-0.5f, GameObject.Find("ice3").transform.position.y);
            Assert.True(GameObject.Find("iceHole").GetComponent<Renderer>().enabled);
            Play.Wait(2);
            Assert.Null(GameObject.Find("ice0"));
            Assert.False(Score.gameOver);
        }

        [Fact]
        public void TheGunsBulletIgnitesTheRocketWhichLiftsOff()
        {
            Level("launchsite");
            GameObject rocket = GameObject.Find("rocket");
            Play.Wait(1);
            // At 1 s the fire emits at 50 and ignition is still off. By 3 s a bullet has lit it
            // and the rocket is above 8.
            Assert.Equal(50, GameObject.Find("fire").GetComponent<ParticleSystem>().emissionRate);
            Assert.False(rocket.GetComponent<rocket>().ignition);
            Play.Wait(2);
            Assert.True(rocket.GetComponent<rocket>().ignition);
            Assert.True(rocket.transform.position.y > 8);
            Assert.Equal(0, GameObject.Find("smoke").transform.position.y); // left on the pad
            Assert.True(All<bulletPhysics>().Length > 0);
        }

        [Fact]
        public void TheTrainCrossesAndComesBackWithNewWagons()
        {
            Level("suburbia");
            GameObject train = GameObject.Find("train");
            Play.Wait(3.5f);
            // After 3.5 s the train is past x -70.
            Assert.True(train.transform.position.x > -70);
            GameObject[] wagons = train.GetComponent<junaRandomi>().vaunujarjestys;
            Assert.InRange(wagons.Length, 2, 4);
            // It carries 2 to 4 wagons, each parented to the train.
            Assert.All(wagons, w => Assert.Same(train.transform, w.transform.parent));
            Play.Wait(7.5f);
            Assert.NotSame(wagons[0], train.GetComponent<junaRandomi>().vaunujarjestys[0]);
            // By 11 s the wagon array has been rebuilt. A destroyed Unity object compares as
            // false, so this checks that the old first wagon is gone.
            Assert.False(wagons[0]); // the old wagons are gone
        }

        [Fact]
        public void TheEndlessFloorLaysCubesAroundTheCarAndDropsTheFarOnes()
        {
            Play.Boot("bareMinimum");
            Play.Wait(1);
            // The log line reports how many stages were laid when the level started.
            Assert.True(Logged("48 stages created"));
            Play.Wait(9);
            GameObject car = GameObject.FindWithTag("Player");
            Assert.True(car.transform.position.z > 40);
            Assert.Null(GameObject.Find("stage_0_0"));
            Assert.True(Physics.Raycast(car.transform.position, Vector3.down, out RaycastHit hit) && hit.collider.GetComponent<StagePopulate>());
            // After 10 s the car is past z 40 and stage_0_0 is gone. The ground under the car is a
            // StagePopulate, and every stage lies within 41 of the car.
            Assert.All(All<StagePopulate>(), s => Assert.True(Vector3.Distance(s.transform.position, car.transform.position) < 41));
        }

        [Fact]
        public void MoversAndDecorationDoWhatTheirHeadersSay()
        {
            Level("highway");
            Transform traffic = GameObject.Find("traffic").transform;
            Play.Wait(3.5f);
            Assert.True(traffic.position.z > -95);
            // The traffic has moved up past z -95 and sits in one of three lanes, at x 20, 24 or
            // 28.
            Assert.Contains(traffic.position.x, new[] { 20f, 24f, 28f });
            Transform[] wrecks = All<pooleri>().Single().hylyt; // held by the road, four abreast, rows 15 apart
            Assert.Equal(20, wrecks.Length);
            // The last of the 20 wrecks, index 19, sits at (47, 0.5, -110).
            Assert.Equal(new Vector3(47, 0.5f, -110), wrecks[19].position);

            Level("mall");
            Renderer billboard = GameObject.Find("billboard").GetComponent<Renderer>();
            Transform sign = GameObject.Find("sign").transform;
            Play.Wait(1);
            Texture frame = billboard.material.mainTexture;
            Color neon = GameObject.Find("neon").GetComponent<Renderer>().material.color;
            float yaw = sign.eulerAngles.y;
            Play.Wait(0.5f);
            Assert.NotSame(frame, billboard.material.mainTexture);
            Assert.NotEqual(neon, GameObject.Find("neon").GetComponent<Renderer>().material.color);
            // Over half a second the billboard shows a new texture, the neon changes colour and
            // the sign turns 22.5 degrees, compared at whole-degree precision.
            Assert.Equal(22.5f, sign.eulerAngles.y - yaw, 0);
            Assert.Equal(180f, GameObject.Find("phoneDisplay").transform.eulerAngles.y, 0); // turned once, at 1 s
            Assert.NotEqual(Color.white, GameObject.Find("discoLight").GetComponent<Renderer>().material.color);
            float swing = 0;
            // Sixty single steps make one second, tracking the largest angle between hangingSign's
            // up and the vertical. That angle must pass 20 degrees.
            for (int i = 0; i < 60; i++) { Engine.Step(); swing = Mathf.Max(swing, Vector3.Angle(GameObject.Find("hangingSign").transform.up, Vector3.up)); }
            Assert.True(swing > 20);

            Level("holiday");
            Play.Wait(0.1f);
            // The light's colour must be one of four: red, green, (1, 0.8, 0) or blue.
            Assert.Contains(GameObject.Find("xmasLight0").GetComponent<Renderer>().material.color, new[] { Color.red, Color.green, new Color(1, 0.8f, 0), Color.blue });

            Level("airport");
            Transform plane = GameObject.Find("airliner").transform;
            float planeZ = plane.position.z;
            Play.Wait(1);
            // The airliner moves 10 a second along z, within half a unit.
            Assert.InRange(plane.position.z - planeZ, 9.5f, 10.5f);
            plane.rotation = Quaternion.Euler(0, 90, 0); // it flies its own way, turned
            float planeX = plane.position.x;
            Play.Wait(1);
            // Turned 90 degrees, it moves 10 along x instead, so it flies along its own facing.
            Assert.InRange(plane.position.x - planeX, 9.5f, 10.5f);

            Level("trailerpark");
            Transform truck = GameObject.Find("monsterTruck").transform, truck1 = GameObject.Find("monsterTruck1").transform;
            Play.Wait(6);
            Assert.True(Vector3.Distance(truck.position, new Vector3(60, 1.1f, -20)) < 10); // third waypoint
            bool round = false; // the other truck goes by its first two waypoints to the third too
            // Polls every half second for up to 15 s until truck1 comes within 6 of that third
            // waypoint.
            for (int i = 0; i < 30 && !round; i++) { Play.Wait(0.5f); round = Vector3.Distance(truck1.position, new Vector3(60, 1.1f, -20)) < 6; }
            Assert.True(round);
        }
    }
}
