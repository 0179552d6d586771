/*
 * Boots the game through the Host and checks the first-run defaults and the start counter that
 * leads to the rating screen. It also checks that starting a level gives a running game with
 * music, steering and a police car that closes in. Both tests advance game time with Play.Boot,
 * Wait, Tap and Hold. They then read PlayerPrefs, the static Score and Enemy fields and scene
 * objects.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J1 boot and J4 starting a level, through the Host's layouts.</summary>
    public class BootTests : GameTest
    {
        [Fact]
        public void SplashWritesTheDefaultsAndLoadsTheTitle()
        {
            // A Boot with no name starts at splash. At 1.5 s splash is still up and its defaults
            // are written, and 0.3 s later the title has loaded.
            Play.Boot();
            Play.Wait(1.5f);
            Assert.Equal("splash", Application.loadedLevelName);
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal(1, PlayerPrefs.GetInt("FirstBoot"));
            Assert.Equal(1, PlayerPrefs.GetInt("StartNumber"));
            Assert.Equal(3, PlayerPrefs.GetInt("NagTime"));
            Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
            Play.Wait(0.3f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.True(PlayerPrefs.HasKey("PlayerName") && PlayerPrefs.HasKey("RecordName"));

            // Each boot raises StartNumber. It is 2 now, and when it reaches 3 the boot goes to
            // rate instead of title.
            Play.Boot();
            Play.Wait(2);
            Assert.Equal(2, PlayerPrefs.GetInt("StartNumber"));
            Play.Boot(); // the third start asks for a rating
            Play.Wait(2);
            Assert.Equal("rate", Application.loadedLevelName);
        }

        [Fact]
        public void NewGameLoadsTheLevelWhereTheClockRunsPoliceChaseAndTheCarSteers()
        {
            Play.Boot();
            Play.Wait(2);
            // One step right sets alkuMenu to 2, the mall entry, which is then started.
            Assert.True(Play.Tap("arrow_right"));
            Play.Wait(0.5f);
            Assert.Equal(2, Score.alkuMenu);
            Assert.True(Play.Tap("mall_new"));
            Play.Wait(1.2f);
            Assert.Equal("mall", Application.loadedLevelName);
            Assert.Equal("mall", PlayerPrefs.GetString("Levelname"));
            Assert.Equal("mall", PlayerPrefs.GetString("CurrentSelection"));
            // ESpeed is expected to be 19 once mall has loaded.
            Assert.Equal(19f, PlayerPrefs.GetFloat("ESpeed"));
            Assert.StartsWith("track", GameObject.FindWithTag("Audio").GetComponent<AudioSource>().clip.name);

            GameObject car = GameObject.FindWithTag("Player");
            float heading = car.transform.eulerAngles.y;
            // Holding left for half a second both moves the level clock past 0.4 s and turns the
            // car away from its starting heading.
            Play.Hold(KeyCode.LeftArrow, 0.5f);
            Assert.True(Score.time > 0.4f);
            Assert.NotEqual(heading, car.transform.eulerAngles.y);
            Assert.True(Enemy.count > 0);
            GameObject police = GameObject.FindWithTag("Enemy");
            float gap = Vector3.Distance(police.transform.position, car.transform.position);
            Play.Wait(0.3f);
            // The gap to the police car must shrink over 0.3 s, which shows the car is chasing
            // rather than standing.
            Assert.True(Vector3.Distance(police.transform.position, car.transform.position) < gap);
        }
    }
}
