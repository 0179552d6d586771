/*
 * Checks the menu scenes by driving them as a player would: each test sets PlayerPrefs and static
 * fields such as Score.alkuMenu, boots a scene with Play.Boot, taps named objects and advances
 * simulated time, then reads back labels, preferences, statics and the log. Because scenes read
 * their settings when they load, a test always writes preferences and statics before the boot that
 * should see them. Label and TapAndWait are the shared steps, and Label expects the named object
 * to exist and carry a TextMesh.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J2, J3, J5-J11: the menu scenes driven by taps through the Host's layouts.</summary>
    public class MenuTests : GameTest
    {
        static string Label(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
        /// <summary>
        /// The button name doubles as the assertion message, so a failed tap reports which button
        /// was missed; the wait then lets the tapped scene change or animation finish before the
        /// test reads anything.
        /// </summary>
        static void TapAndWait(string name, float seconds = 0.5f) { Assert.True(Play.Tap(name), name); Play.Wait(seconds); }

        [Fact]
        public void RateYesOpensTheStoreAndStopsTheNagging()
        {
            Play.Boot("rate");
            // At boot the yes button is already scaled above 1.1, so this checks the scene's
            // starting state before any tap.
            Assert.True(GameObject.Find("yes").transform.localScale.x > 1.1f);
            TapAndWait("yes", 0.3f);
            // Answering yes sets NagTime to 20, and the store link is opened through
            // Application.OpenURL, which the host records in the log.
            Assert.Equal(20, PlayerPrefs.GetInt("NagTime"));
            Assert.True(Logged("Application.OpenURL: market://details?id="));
            Assert.Equal("title", Application.loadedLevelName);
        }

        [Fact]
        public void ArrowsAndTheStickMoveAlongTheSpotsAndLockedLevelsLookLocked()
        {
            // The title starts at spot 13; a single right arrow then reads 1, as asserted below.
            Score.alkuMenu = 13;
            Play.Boot("title");
            Play.Wait(0.2f);
            Assert.NotNull(GameObject.Find("locked_finland"));
            Assert.Null(GameObject.Find("unlocked_finland"));
            // A locked level shows a single space in place of its new-game label, while an
            // unlocked one such as the mall gets the unlocked object.
            Assert.Equal(" ", Label("finland_new"));
            Assert.NotNull(GameObject.Find("unlocked_mall"));

            TapAndWait("arrow_right");
            Assert.Equal(1, Score.alkuMenu);
            // The longer wait lets the camera target finish moving, so it rests exactly on
            // spot_mall by the next check.
            TapAndWait("arrow_right", 0.6f);
            Assert.Equal(2, Score.alkuMenu);
            Assert.Equal(GameObject.Find("spot_mall").transform.position, GameObject.Find("target").transform.position);
            // The stick is held left for one engine step only, then released so later frames do
            // not keep stepping; one frame is enough to go from spot 2 back to 1.
            Input.SetAxis("1_X axis", -1);
            Engine.Step();
            Input.SetAxis("1_X axis", 0);
            Assert.Equal(1, Score.alkuMenu);
            Play.Wait(0.5f);
            // goto_holiday moves the target to holiday_new offset by (0, 1, -10) without changing
            // Score.alkuMenu.
            TapAndWait("goto_holiday");
            Assert.Equal(GameObject.Find("holiday_new").transform.position + new Vector3(0, 1, -10), GameObject.Find("target").transform.position);
            Assert.Equal(1, Score.alkuMenu);
        }

        [Fact]
        public void TheTitleAndTheGameOverScreenShowTheRecordsAndTheTitleSumsTheLevelTimes()
        {
            // Records are saved before the title boots, since the title reads them on start.
            PlayerPrefs.SetInt("Score", 42);
            PlayerPrefs.SetString("RecordName", "ACE");
            PlayerPrefs.SetFloat("mall_time", 83.456f);
            PlayerPrefs.SetFloat("suburbia_time", 10f);
            Score.alkuMenu = 1;
            Play.Boot("title");
            Play.Wait(0.2f);
            Assert.Equal("HI-SCORE: 42", Label("hiScore"));
            // 83.456 seconds is 1 minute and 23.456 seconds, shown to two decimals as 01:23.46.
            Assert.Equal("LEVEL HIGH-SCORE\nACE - 01:23.46", Label("hiTimeLocal_mall"));
            Assert.Equal("HIGH-SCORE 01:23.46", Label("hiTime_mall"));
            // The title also writes each level's formatted time, so 10 seconds becomes 00:10.00.
            Assert.Equal("00:10.00", PlayerPrefs.GetString("suburbia_niceTime"));
            // The global time is the sum of the level times, 83.456 + 10 = 93.456, shown as
            // 01:33.46 below.
            Assert.Equal(93.456f, PlayerPrefs.GetFloat("global_time"), 3);
            Assert.Equal("GLOBAL HIGH-SCORE\nACE - 01:33.46", Label("hiTimeLocal_global"));

            // With PlayerName equal to RecordName and a stored mall rank, the mall's game-over
            // labels show the holder, the rank prefixed by WORLD RANK and the new-highscore line.
            PlayerPrefs.SetString("PlayerName", "ACE");
            PlayerPrefs.SetString("mall_rank", "#7");
            Play.Boot("mall");
            Play.Wait(0.1f);
            Assert.Equal("ACE - 01:23.46", Label("recordHolder"));
            Assert.Equal("WORLD RANK: #7", Label("worldRank"));
            Assert.Equal("ACE NEW HIGHSCORE!", Label("newRecordName"));
        }

        [Fact]
        public void SceneButtonsAndEscapeGoBackKeepingOneMenuMusicAndQuitEnds()
        {
            Score.alkuMenu = 1;
            Play.Boot("title");
            Play.Wait(0.2f);
            // The menu music object is kept to check that it stays the same object through scene
            // changes.
            GameObject music = GameObject.FindWithTag("Audio");
            TapAndWait("goto_credits");
            Assert.Equal("credits", Application.loadedLevelName);
            Assert.Same(music, GameObject.FindWithTag("Audio"));
            TapAndWait("back");
            Assert.Equal("title", Application.loadedLevelName);
            // Single fails if the return to the title left more than one Audio object, so this
            // proves the title does not add a second copy of the music.
            Assert.Same(music, GameObject.FindGameObjectsWithTag("Audio").Single());

            // With alkuMenu at 0, back from customize returns to the title, and Escape on that
            // screen quits.
            Score.alkuMenu = 0;
            Play.Boot("customize");
            Play.Wait(0.1f);
            TapAndWait("back");
            Assert.Equal("title", Application.loadedLevelName);
            Play.Key(KeyCode.Escape);
            Assert.True(Logged("Application.Quit"));

            Play.Boot("selectCar");
            // Escape in selectCar goes back to the title rather than quitting.
            Play.Key(KeyCode.Escape);
            Play.Wait(0.1f);
            Assert.Equal("title", Application.loadedLevelName);
            Score.alkuMenu = 1;
            Play.Boot("title");
            // The quit button ends the game through the same Application.Quit call as Escape.
            TapAndWait("quit", 0.2f);
            Assert.True(Logged("Application.Quit"));
        }

        [Fact]
        public void CreditLinesTakeTheThreeSlotsInTurnOnEachTap()
        {
            // A fixed seed makes the shuffle sequence repeat from run to run, so eight taps
            // reliably reach all three arrangements.
            Random.seed = 7;
            Play.Boot("credits");
            Play.Wait(0.1f);
            var seen = new System.Collections.Generic.HashSet<string>();
            for (int tap = 0; tap < 8; tap++)
            {
                // The three lines sit in the slots -5, 0 and 5 in rotating order: if line0 is at
                // 5, its index is 2, so line1 must be at index 0 (-5) and line2 at index 1 (0).
                float[] x = Enumerable.Range(0, 3).Select(i => GameObject.Find("line" + i).transform.position.x).ToArray();
                int first = System.Array.IndexOf(new[] { -5f, 0f, 5f }, x[0]);
                Assert.Equal(new[] { -5f, 0f, 5f }[(first + 1) % 3], x[1]);
                Assert.Equal(new[] { -5f, 0f, 5f }[(first + 2) % 3], x[2]);
                Assert.Equal(-1f, GameObject.Find("line2").transform.position.y);
                seen.Add(string.Join(",", x));
                TapAndWait("shuffle", 0.1f);
            }
            // Exactly three distinct layouts appear, one for each rotation of the slots.
            Assert.Equal(3, seen.Count);
        }

        [Fact]
        public void UnlockingALevelTakesTheCreditsOnlyWhenTheyCoverThePrice()
        {
            // 30000 credits against suburbia's price of 35000 opens the purchase dialog in its
            // can't-afford state, with the price text in red.
            PlayerPrefs.SetInt("totalMoney", 30000);
            Score.alkuMenu = 3;
            Play.Boot("title");
            Play.Wait(0.2f);
            TapAndWait("suburbia_new", 0.1f);
            Assert.True(Purchase.isPaused);
            Assert.True(GameObject.Find("Camera_PURCHASE").GetComponent<Camera>().enabled);
            Assert.Equal("suburbia", Label("selectionName"));
            Assert.Equal("35000", Label("priceTag"));
            Assert.Equal("UNLOCK FOR 35000 CREDITS?", Label("priceText"));
            Assert.Equal(Color.red, GameObject.Find("priceText").GetComponent<TextMesh>().color);
            Assert.Equal("CURRENT CREDITS: 30000", Label("currentCredits"));

            // Buy with too few credits changes neither the money nor the purchase flag, and the
            // dialog stays open.
            TapAndWait("buy");
            Assert.Equal(30000, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(0, PlayerPrefs.GetInt("suburbiaPurchased"));
            Assert.True(Purchase.isPaused);
            // While the dialog is open, Escape closes it (the 0.9 second wait lets it finish) and
            // does not quit the game.
            Play.Key(KeyCode.Escape);
            Play.Wait(0.9f);
            Assert.False(Purchase.isPaused);
            Assert.False(Logged("Application.Quit"));

            // With 50000 credits the same buy succeeds: 50000 - 35000 leaves 15000, the level is
            // marked bought and its label turns into NEW GAME.
            PlayerPrefs.SetInt("totalMoney", 50000);
            TapAndWait("suburbia_new", 0.1f);
            TapAndWait("buy");
            Assert.Equal(15000, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(1, PlayerPrefs.GetInt("suburbiaPurchased"));
            Assert.False(Purchase.isPaused);
            Assert.NotNull(GameObject.Find("unlocked_suburbia"));
            Assert.Equal("NEW GAME", Label("suburbia_new"));
        }

        [Fact]
        public void OnlyABoughtCarBecomesThePlayerCarAndSpecialsAreNotForSale()
        {
            // CLASSIC is bought and PlayerCar 9 is stored, so selectCar opens on CLASSIC.
            PlayerPrefs.SetInt("CLASSICPurchased", 1);
            PlayerPrefs.SetInt("PlayerCar", 9);
            PlayerPrefs.SetInt("totalMoney", 100000);
            Play.Boot("selectCar");
            Play.Wait(0.1f);
            Assert.Equal("CLASSIC", Label("carName"));

            // TRUCK is a special that has not been bought, so selecting it changes
            // CurrentSelection and CurrentSpecial but leaves PlayerCar at 9 and blanks the name.
            TapAndWait("arrow_right");
            Assert.Equal("TRUCK", PlayerPrefs.GetString("CurrentSelection"));
            Assert.Equal(1, PlayerPrefs.GetInt("CurrentSpecial"));
            Assert.Equal(9, PlayerPrefs.GetInt("PlayerCar"));
            Assert.Equal(" ", Label("carName"));
            // A special has no price to pay: it shows question marks, the purchase count it needs
            // and the current count, and no buy button.
            TapAndWait("unlock", 0.1f);
            Assert.Equal("?????", Label("priceTag"));
            Assert.Equal("OPENS AFTER\n7 PURCHASES.", Label("priceText"));
            Assert.Equal("YOU HAVE MADE 2/23 PURCHASES.", Label("purchaseCount"));
            Assert.Null(GameObject.Find("buy"));
            TapAndWait("cancel", 0.9f);

            // Two more right arrows reach BULLDOZER at 75000; buying it leaves 100000 - 75000 =
            // 25000 and makes it the player car, index 12.
            TapAndWait("arrow_right");
            TapAndWait("arrow_right");
            Assert.Equal("BULLDOZER", PlayerPrefs.GetString("CurrentSelection"));
            Assert.Equal(75000, PlayerPrefs.GetInt("CurrentPrice"));
            TapAndWait("unlock", 0.1f);
            TapAndWait("buy");
            Assert.Equal(25000, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(12, PlayerPrefs.GetInt("PlayerCar"));
            Assert.Equal("BULLDOZER", Label("carName"));
        }

        [Fact]
        public void PaintIsSavedPerCarAndWornWhenTheCarSpawns()
        {
            // customize sets alkuMenu to 0, and each paint tap steps the VAN's paint, stored under
            // the car's own name; after two taps it is 2 and the body (kori) wears paint2.
            Play.Boot("customize");
            Play.Wait(0.1f);
            Assert.Equal(0, Score.alkuMenu);
            TapAndWait("paint");
            TapAndWait("paint");
            Assert.Equal(2, PlayerPrefs.GetInt("VAN"));
            Assert.Equal("paint2", GameObject.Find("VAN").transform.Find("kori").GetComponent<Renderer>().material.mainTexture.name);

            // A level reads the saved paint when it spawns the player's car.
            Play.Boot("mall");
            Play.Wait(0.2f);
            Transform kori = GameObject.FindWithTag("Player").transform.Find("kori");
            Assert.Equal("paint2", kori.GetComponent<Renderer>().material.mainTexture.name);

            Play.Boot("highway"); // civilian cars wear a paint drawn at random
            Play.Wait(0.1f);
            Assert.All(new[] { "looperCar", "shuttle" }, n => Assert.StartsWith("paint", GameObject.Find(n).GetComponent<Renderer>().material.mainTexture.name));
        }

        [Fact]
        public void SettingsButtonsStepAndSaveTheValuesALevelThenUses()
        {
            // Music starts at 80%, and each tap steps it: 100%, OFF, 20%, 40%, 60%.
            PlayerPrefs.SetFloat("MusicVolume", 0.8f);
            PlayerPrefs.SetFloat("SFXVolume", 1f);
            QualitySettings.SetQualityLevel(0);
            Score.alkuMenu = 0;
            Play.Boot("title");
            Play.Wait(0.2f);
            Assert.Equal("MUSIC: 80%", Label("music"));
            TapAndWait("music", 0.1f);
            Assert.Equal("MUSIC: 100%", Label("music"));
            // Still within the short wait after the tap, the button sits below -1.55.
            Assert.True(GameObject.Find("music").transform.position.y < -1.55f);
            TapAndWait("music", 0.1f);
            Assert.Equal("MUSIC: OFF", Label("music"));
            // OFF writes Mute as 0; the default of -1 tells a stored 0 apart from a missing key,
            // and the next step removes the key again.
            Assert.Equal(0, PlayerPrefs.GetInt("Mute", -1));
            TapAndWait("music", 0.1f);
            Assert.Equal("MUSIC: 20%", Label("music"));
            Assert.False(PlayerPrefs.HasKey("Mute"));
            AudioSource menuMusic = GameObject.FindWithTag("Audio").GetComponent<AudioSource>();
            Assert.Equal(0.2f, menuMusic.volume);
            TapAndWait("music", 0.1f);
            TapAndWait("music", 0.1f);
            Assert.Equal("MUSIC: 60%", Label("music"));

            // SFX starts at 100%, so one tap gives OFF, three more reach 60%, and three after that
            // pass 80% and 100% back to OFF, which sets the listener volume to 0.
            TapAndWait("sfx", 0.1f);
            Assert.Equal("SFX: OFF", Label("sfx"));
            for (int i = 0; i < 3; i++) TapAndWait("sfx", 0.1f);
            Assert.Equal("SFX: 60%", Label("sfx"));
            for (int i = 0; i < 3; i++) TapAndWait("sfx", 0.1f);
            Assert.Equal(0f, AudioListener.volume);
            int track = PlayerPrefs.GetInt("TrackNum");
            TapAndWait("nextSong", 0.1f);
            // The track number wraps over three tracks, and the label and the menu clip name
            // follow it.
            Assert.Equal((track + 1) % 3, PlayerPrefs.GetInt("TrackNum"));
            Assert.Equal("#0" + (track + 1) % 3, Label("nextSong"));
            Assert.Equal("menu" + (track + 1) % 3, menuMusic.clip.name);
            // Quality level 0 shows shadows off; the tap raises it to level 1.
            Assert.Equal("SHADOWS: OFF", Label("quality"));
            TapAndWait("quality", 0.2f);
            Assert.Equal("SHADOWS: ON", Label("quality"));
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            TapAndWait("weather", 0.2f);
            Assert.Equal("WEATHER: ON", Label("weather"));
            Assert.Equal(1, PlayerPrefs.GetInt("WeatherChanges"));

            // The listener volume is raised to 1 first, so the level itself must bring it back to
            // 0 from the saved SFX setting.
            AudioListener.volume = 1;
            Play.Boot("mall");
            Play.Wait(0.2f);
            AudioSource levelMusic = GameObject.FindWithTag("Audio").GetComponent<AudioSource>();
            // Level music takes the 60% music setting and ignores the listener volume, so SFX OFF
            // does not silence it, while the player car's sound follows the muted SFX.
            Assert.Equal(0.6f, levelMusic.volume, 3);
            Assert.True(levelMusic.ignoreListenerVolume);
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal(0f, GameObject.FindWithTag("Player").GetComponent<AudioSource>().volume);
            PlayerPrefs.DeleteKey("SFXVolume"); // none saved: full volume
            Play.Boot("mall");
            Play.Wait(0.1f);
            Assert.Equal(1f, AudioListener.volume);
        }
    }
}
