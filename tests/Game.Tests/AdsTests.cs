/*
 * Drives the in-game ad flow through the Host's Play helpers and checks what it does to
 * PlayerPrefs, on-screen TextMesh labels and the loaded level. The constructor resets the static
 * counters and flags that the ad code reads, so each test starts with no ads watched, no crashes
 * and no pending ad. Dispose returns the Advertisement stub to ready with a Finished result,
 * because tests switch it to Skipped or not ready. OpenPopup is the shared entry for the popup
 * tests. PremiumKey reads the premium PlayerPrefs key name from the Mainos source rather than
 * spelling it out.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
    /// <summary>J17 the ad button in the purchase popup, J18 forced ads and the premium skips.</summary>
    public class AdsTests : GameTest, IDisposable
    {
        public AdsTests()
        {
            // These statics outlive a single test, so each is reset here. Otherwise an ad count
            // left by one test, or a crash count of 14 set by another, would carry into the next.
            Mainos.rajoitin = 0;
            Score.crashCount = 0;
            Score.adTime = false;
            core.isPaused = false;
        }

        /// <summary>
        /// Runs after each test and restores the stub's defaults. The first test's opening tap
        /// relies on them, since it expects a full Finished payout.
        /// </summary>
        public void Dispose() { Advertisement.ready = true; Advertisement.result = ShowResult.Finished; }

        /// <summary>The title at suburbia (locked) with its purchase popup open.</summary>
        static void OpenPopup()
        {
            // alkuMenu 3 opens the title at the suburbia entry, whose purchase popup holds the ad
            // button.
            Score.alkuMenu = 3;
            Play.Boot("title");
            // The wait lets the title settle before the tap. The tap on the locked entry must
            // succeed and leave Purchase paused, or the test stops here.
            Play.Wait(0.3f);
            Assert.True(Play.Tap("suburbia_new"));
            Assert.True(Purchase.isPaused);
        }

        /// <summary>
        /// Reads the reward label, which holds a single space before any ad has paid and "+N
        /// CREDITS" after one.
        /// </summary>
        static string Shown() { return GameObject.Find("gain_money_complete_ad").GetComponent<TextMesh>().text; }

        [Fact]
        public void AnAdPaysLotteryCreditsAHundredWhenSkippedAndFailsToAdFailed()
        {
            OpenPopup();
            Assert.Equal("BAD CREDIT? WATCH SOME ADS.", GameObject.Find("ad_button").GetComponent<TextMesh>().text);
            Assert.Equal(" ", Shown());
            Play.Tap("ad_button");
            Play.Wait(1);
            // After one Finished ad the whole balance must be one of the three prizes, so the test
            // reads the prize straight from totalMoney.
            int won = PlayerPrefs.GetInt("totalMoney");
            Assert.Contains(won, new[] { 5000, 10000, 20000 });
            Assert.Equal("+" + won + " CREDITS", Shown());

            // A Skipped ad pays a flat 100. For example, 10000 after the first ad becomes 10100.
            Advertisement.result = ShowResult.Skipped;
            Play.Tap("ad_button");
            Play.Wait(0.5f);
            Assert.Equal(won + 100, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal("+100 CREDITS", Shown());

            // not ready: the popup's pause is left set, yet OK goes back where the ad was asked for
            Advertisement.ready = false;
            Play.Tap("ad_button");
            // With no ad ready, the tap loads adFailed at once, with no Wait. It stores title as
            // FromLevel so that OK can return there.
            Assert.Equal("adFailed", Application.loadedLevelName);
            Assert.Equal("title", PlayerPrefs.GetString("FromLevel"));
            Assert.StartsWith("THE AD FAILED TO LOAD.", GameObject.Find("info").GetComponent<TextMesh>().text);
            Assert.True(Play.Tap("ok"));
            Play.Wait(0.3f);
            Assert.Equal("title", Application.loadedLevelName);
            // The failed attempt paid nothing, so the balance is still won + 100.
            Assert.Equal(won + 100, PlayerPrefs.GetInt("totalMoney"));
        }

        [Fact]
        public void SixAdsHideTheButtonUntilThreeGameOvers()
        {
            // Each Skipped ad pays 100, so the balance counts the ads that paid.
            Advertisement.result = ShowResult.Skipped;
            OpenPopup();
            // Seven taps yield only 600 credits. Six ads paid, MainosRajoite became 1, and the
            // seventh tap paid nothing.
            for (int i = 0; i < 7; i++) { Play.Tap("ad_button"); Play.Wait(0.1f); }
            Assert.Equal(600, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(1, PlayerPrefs.GetInt("MainosRajoite"));
            GameObject button = GameObject.Find("ad_button");
            Assert.Equal("NO ADS AVAILABLE ATM.", button.GetComponent<TextMesh>().text);
            // The label text changes, but its renderer is switched off, so the button is hidden
            // and not just relabeled.
            Assert.False(button.GetComponent<Renderer>().enabled);
            Assert.Equal("NO ADS AVAILABLE AT THE MOMENT.", GameObject.Find("ad_guide").GetComponent<TextMesh>().text);

            // Two game overs leave MainosRajoite at 1, and the third brings it back to 0.
            Score.GameOver();
            Score.GameOver();
            Assert.Equal(1, PlayerPrefs.GetInt("MainosRajoite"));
            Score.GameOver();
            Assert.Equal(0, PlayerPrefs.GetInt("MainosRajoite"));
            // Reopening the popup shows the normal ad label again.
            OpenPopup();
            Assert.Equal("BAD CREDIT? WATCH SOME ADS.", GameObject.Find("ad_button").GetComponent<TextMesh>().text);
        }

        [Fact]
        public void TheFifteenthCrashAdNotReadyLeavesTheLevelAndOkComesBack()
        {
            // alkuMenu 2 opens the title at the mall entry.
            Score.alkuMenu = 2;
            Play.Boot("title");
            Assert.True(PlayerPrefs.HasKey("FirstBoot"));
            Play.Wait(0.3f);
            Play.Tap("mall_new");
            Play.Wait(1.2f);
            Assert.Equal("mall", Application.loadedLevelName);
            // FirstBoot is set while on the title and cleared once a level starts, and no forced
            // ad has been shown yet.
            Assert.False(PlayerPrefs.HasKey("FirstBoot"));
            Assert.False(Logged("Advertisement.Show"));

            // With 14 crashes already counted, the next game over is the fifteenth, which asks for
            // a forced ad. The stub is set not ready so that the ad fails.
            Score.crashCount = 14;
            Advertisement.ready = false;
            // Waits up to 30 s of game time, in half-second steps, for the run to end, then 2 s
            // more for the ad attempt and the level change.
            for (int i = 0; i < 60 && !Score.gameOver; i++) Play.Wait(0.5f);
            Play.Wait(2);
            Assert.Equal("adFailed", Application.loadedLevelName);
            Assert.Equal("mall", PlayerPrefs.GetString("FromLevel"));
            // Score.lukko is expected to be set on the adFailed screen.
            Assert.True(Score.lukko);
            Advertisement.ready = true;
            Assert.True(Play.Tap("ok"));
            Play.Wait(0.3f);
            Assert.Equal("mall", Application.loadedLevelName);
        }

        [Fact]
        public void PremiumSkipsForcedAdsAndGetsItsAllowanceOnce()
        {
            PlayerPrefs.SetInt(PremiumKey(), 1);
            Play.Boot("title");
            Play.Wait(0.2f);
            // The premium player is credited 3000 on the first boot. A second boot leaves the
            // balance at 3000, so the allowance is paid once.
            Assert.Equal(3000, PlayerPrefs.GetInt("totalMoney"));
            Play.Boot("title");
            Play.Wait(0.2f);
            Assert.Equal(3000, PlayerPrefs.GetInt("totalMoney"));

            // As in the crash test, the fifteenth game over sets adTime. With premium, Restart
            // goes to the title without logging Advertisement.Show.
            Score.crashCount = 14;
            Score.GameOver();
            Assert.True(Score.adTime);
            Score.Restart();
            Assert.False(Logged("Advertisement.Show"));
            Assert.Equal("title", Application.loadedLevelName);
        }

        /// <summary>The premium key, as Mainos reads it.</summary>
        static string PremiumKey()
        {
            // Climbs from the test binaries' directory to the folder holding Game.csproj, then
            // reads src/Mainos.cs there. If no ancestor holds the project file, the climb reaches
            // a null directory and Path.Combine throws.
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
            string mainos = File.ReadAllText(Path.Combine(dir, "src", "Mainos.cs"));
            // Takes the first GetInt("...Premium") call in the source and returns the quoted key
            // from it.
            return Regex.Match(mainos, "GetInt\\(\"(\\w+Premium)\"\\)").Groups[1].Value;
        }
    }
}
