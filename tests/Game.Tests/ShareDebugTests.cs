/*
 * Checks the share buttons and the debug overlays: each test boots a scene, taps a button or GUI
 * control, and reads the URL the game opened from the log or the labels drawn that frame. Opened
 * and Label pick those entries out of Debug.logs and GUI.drawn.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J33 sharing from the game-over screen and the title, J34 the debug overlays.</summary>
    public class ShareDebugTests : GameTest
    {
        /// <summary>
        /// Returns the most recent opened URL line, or null if none was logged.
        /// </summary>
        static string Opened() { return Debug.logs.LastOrDefault(l => l.StartsWith("Application.OpenURL: ")); }

        [Fact]
        public void ShareButtonsOpenTheirPagesWithTheTimeAndTheLevel()
        {
            // The pause flag is cleared so the level's clock runs.
            core.isPaused = false;
            Play.Boot("mall");
            Play.Wait(0.2f);
            // The share button's collider stays disabled while the level is being played.
            Assert.False(GameObject.Find("share_twitter").GetComponent<Collider>().enabled);
            // Adding 20 seconds to the clock makes the final time start with 00:2; the loop waits
            // up to 30 seconds for the crash, and the extra 1.1 seconds lets the share buttons
            // turn on.
            Score.time += 20;
            for (int i = 0; i < 60 && !Score.gameOver; i++) Play.Wait(0.5f);
            Play.Wait(1.1f);
            Assert.True(Score.shareButtons);
            Assert.True(Play.Tap("share_twitter"));
            Play.Wait(0.1f);
            Assert.StartsWith("Application.OpenURL: http://twitter.com/intent/tweet?text=", Opened());
            // The tweet carries the level name and the time, URL-escaped, so "MALL: " appears as
            // MALL%3A%20.
            Assert.Contains("MALL%3A%20" + Uri.EscapeDataString(Score.niceTime), Opened());
            Assert.StartsWith("00:2", Score.niceTime);

            Score.alkuMenu = 2;
            PlayerPrefs.SetFloat("mall_time", 83.45f);
            PlayerPrefs.SetString("mall_niceTime", "01:23.45");
            Play.Boot("title");
            Play.Wait(0.3f);
            GameObject.Find("mall_facebook").GetComponent<shareScoreTitle>().materials = new[] { new Material((Shader)null) };
            Play.Tap("mall_facebook");
            Play.Wait(0.1f);
            Assert.StartsWith("Application.OpenURL: http://www.facebook.com/dialog/feed?app_id=", Opened());
            // The feed dialog's name is the escaped "Got highscore on MALL: 01:23.45!", built from
            // the saved formatted time.
            Assert.Contains("&name=Got%20highscore%20on%20MALL%3A%2001%3A23.45%21", Opened());

            // From the mall spot, one left arrow brings the title's own twitter button into reach,
            // and open_url opens the plain facebook page.
            Play.Tap("arrow_left");
            Play.Wait(0.5f);
            Play.Tap("nappi_twitter");
            Play.Wait(0.1f);
            Assert.Contains("twitter.com/intent/tweet?text=", Opened());
            Play.Tap("open_url");
            Play.Wait(0.2f);
            Assert.Equal("Application.OpenURL: http://facebook.com/", Opened());
        }

        /// <summary>
        /// Returns the first label drawn this frame whose text starts with the given prefix.
        /// </summary>
        static string Label(string start) { return GUI.drawn.FirstOrDefault(d => d.kind == "Label" && d.text.StartsWith(start)).text; }

        [Fact]
        public void DebugOverlaysShowTheirValuesGiveMoneyResetAndSwitchScenes()
        {
            // The selection and price are stored before boot so the debug overlay shows them as
            // "Car: VAN" and "Price: 15000".
            PlayerPrefs.SetString("CurrentSelection", "VAN");
            PlayerPrefs.SetInt("CurrentPrice", 15000);
            Play.Boot("debug");
            Play.Wait(0.2f);
            Assert.True(Logged("dasda4"));
            Assert.Equal("Sample Driver", PlayerPrefs.GetString("RecordName"));
            Assert.Equal("Car: VAN\nPrice: 15000", Label("Car:"));
            Assert.Equal("FREE version with ads.", Label("FREE"));
            Assert.NotNull(Label("teksti"));

            // The money button adds 3000 credits at once, and the label shows them after the next
            // frame.
            Assert.True(Play.TapGui("THROW SUM MO!"));
            Assert.Equal(3000, PlayerPrefs.GetInt("totalMoney"));
            Play.Wait(0.1f);
            Assert.Equal("CREDITS: 3000", Label("CREDITS"));

            Debug.logs.Clear();
            // Resetting the preferences reloads the debug scene, deletes the stored keys and
            // leaves MusicVolume reading 1 and the credits at 0.
            Assert.True(Play.TapGui("DEBUG: RESET PREFS"));
            Play.Wait(0.1f);
            Assert.True(Logged("Loading scene debug"));
            Assert.False(PlayerPrefs.HasKey("totalMoney") || PlayerPrefs.HasKey("CurrentSelection"));
            Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
            Assert.Equal("CREDITS: 0", Label("CREDITS"));

            Play.Boot("bareMinimum");
            Play.Wait(0.1f);
            // The bareMinimum overlay's button loads its 10x10 scene.
            Assert.True(Play.TapGui("BM 10x10"));
            Assert.Equal("bareMinimum10x10", Application.loadedLevelName);
        }
    }
}
