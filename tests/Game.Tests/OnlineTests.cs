/*
 * Checks online scores against a real ScoreServer app started in this process on a free loopback
 * port, with HttpClient's default proxy pointed at that port so the game's web requests reach it.
 * A test that needs the server calls StartServer, and one that does not sees the connection
 * refused. Md5 and Sign build the same values the game sends: a password hash of device id plus
 * name, and a signature of the payload plus the server's default secret. Dispose restores the
 * device id and sign-in refusal that tests change, and stops a started server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using GooglePlayGames;
using Host;
using Microsoft.AspNetCore.Builder;
using ScoreServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J12-J15 online scores: the score server stand-in runs here on 127.0.0.1 and WWW reaches it as the proxy.</summary>
    public class OnlineTests : GameTest, IDisposable
    {
        /// <summary>
        /// The port is chosen once per class and the proxy is set in the static constructor, so
        /// both are in place before any test runs.
        /// </summary>
        static readonly int port = FreePort();
        static OnlineTests() { HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port); }
        static int FreePort()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped at once so
            // the server can bind the same number later.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>
        /// Both values are captured on construction so Dispose can put them back after a test
        /// changes them.
        /// </summary>
        readonly string device = SystemInfo.deviceUniqueIdentifier;
        readonly bool refuse = PlayGamesPlatform.refuseSignIn;
        WebApplication server;

        // Play Games sign-in writes `Registered` too (J16): refused here, it leaves the nickname's meaning alone.
        public OnlineTests() { core.isPaused = false; PlayGamesPlatform.refuseSignIn = true; }

        /// <summary>No server unless a test starts one: the proxy port then refuses.</summary>
        ScoreStore StartServer()
        {
            var store = new ScoreStore(ScoreServer.Program.DefaultSecret);
            server = ScoreServer.Program.Build(store, port);
            // The start is awaited synchronously so the server is already listening when the
            // test's first request goes out.
            server.StartAsync().GetAwaiter().GetResult();
            return store;
        }

        public void Dispose()
        {
            SystemInfo.deviceUniqueIdentifier = device;
            PlayGamesPlatform.refuseSignIn = refuse;
            // Tests that never started a server have nothing to stop.
            if (server == null) return;
            server.StopAsync().GetAwaiter().GetResult();
            server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        static string Md5(string s) { return ScoreStore.Md5Hex(s); }
        /// <summary>
        /// The signature is the MD5 of the payload followed by the shared secret.
        /// </summary>
        static string Sign(string s) { return Md5(s + ScoreServer.Program.DefaultSecret); }
        static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
        static bool Shown(string name) { return GameObject.Find(name).GetComponent<Renderer>().enabled; }

        /// <summary>From the splash to the title, ENTER NAME, the typed name, OK.</summary>
        static void EnterName(string typed, float wait)
        {
            Play.Boot();
            Play.Wait(2);
            Play.Tap("enterName");
            Play.Wait(0.5f);
            Play.Type(typed);
            Play.Tap("ok");
            Play.Wait(wait);
        }

        /// <summary>A time the server already holds for this device's user.</summary>
        void Seed(ScoreStore store, string name, string level, string time)
        {
            // The record is posted with this device's password and a signature over name plus
            // time, and must come back as a new record.
            Assert.Equal(ScoreStore.NewRecord, store.Post(name, Md5(device + name), level, time, Sign(name + time)));
        }

        [Fact]
        public void TypedNicknameRegistersIsToldApartOnAnotherDeviceAndIsRecognizedBack()
        {
            ScoreStore store = StartServer();
            Play.Boot();
            Play.Wait(2);
            Assert.True(Shown("namePrompt") && Shown("signedOut") && !Shown("signedIn"));
            Play.Tap("enterName");
            Play.Wait(0.5f);
            Play.Type("ace");
            Play.Tap("ok");
            Play.Wait(0.5f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
            // The stored password is the device id followed by the upper-cased name; the server
            // receives its MD5.
            Assert.Equal(device + "ACE", PlayerPrefs.GetString("Password"));
            Assert.Equal("ACE", Text("myName"));
            Assert.True(Shown("signedIn") && !Shown("signedOut") && !Shown("namePrompt"));

            // A second device registering the same name sends a different password, so the server
            // refuses it: the screen stays on enterName with a login error and nothing is saved.
            PlayerPrefs.DeleteAll();
            SystemInfo.deviceUniqueIdentifier = "phone-2";
            EnterName("ace", 3);
            Assert.Equal("enterName", Application.loadedLevelName);
            Assert.Equal("login error.", Text("guide"));
            Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
            Assert.False(PlayerPrefs.HasKey("Password"));

            // the first device again with fresh settings: recognized, its online time pulled, a local one kept where none is online
            SystemInfo.deviceUniqueIdentifier = device;
            Seed(store, "ACE", "mall_time", "83.46");
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetFloat("suburbia_time", 40);
            EnterName("ace", 0.5f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
            Assert.Equal(83.46f, PlayerPrefs.GetFloat("mall_time"), 3);
            Assert.Equal(40f, PlayerPrefs.GetFloat("suburbia_time"));
        }

        [Fact]
        public void NameChangeIsRefusedWhenTakenAndAppliedOtherwise()
        {
            ScoreStore store = StartServer();
            // BOB is registered under another device's password, so this device cannot take it.
            store.Register("BOB", Md5("elsewhere"), Sign("BOB"));
            EnterName("ace", 0.5f);
            Play.Tap("changeName");
            Play.Wait(0.5f);
            // Three backspaces erase ACE before bob is typed, which the game upper-cases.
            Play.Type("\b\b\bbob");
            Play.Tap("ok");
            Play.Wait(0.5f);
            Assert.Equal("changeName", Application.loadedLevelName);
            Assert.Equal("name taken.", Text("guide"));
            Assert.Equal(0, PlayerPrefs.GetInt("NameChanged"));
            Assert.Equal("ACE", PlayerPrefs.GetString("RecordName"));

            // CAT is free, so the change applies locally and the server then recognizes CAT with
            // this device's password.
            Play.Type("\b\b\bcat");
            Play.Tap("ok");
            Play.Wait(0.5f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.Equal(1, PlayerPrefs.GetInt("NameChanged"));
            Assert.Equal("CAT", Text("myName"));
            Assert.Equal(device + "CAT", PlayerPrefs.GetString("Password"));
            Assert.Equal(ScoreStore.Recognized, store.Register("CAT", Md5(device + "CAT"), Sign("CAT")));
        }

        [Fact]
        public void SyncPullsAnOnlineTimeAndPostsWhereThisDeviceHasNone()
        {
            ScoreStore store = StartServer();
            EnterName("ace", 0.5f);
            Seed(store, "ACE", "mall_time", "80.00");
            Seed(store, "ACE", "suburbia_time", "50.50");
            PlayerPrefs.SetFloat("mall_time", 90);
            Play.Tap("sync");
            var seen = new HashSet<string>();
            // The label is sampled over 60 frames because SYNC OK shows only briefly before it
            // returns to SYNC SCORES.
            for (int i = 0; i < 60; i++) { Engine.Step(); seen.Add(Text("sync")); }
            // the longer time wins: a longer online one is pulled, else the local one is posted
            Assert.Equal(90f, PlayerPrefs.GetFloat("mall_time"));
            Assert.Equal(50.5f, PlayerPrefs.GetFloat("suburbia_time"));
            // The server stores times in hundredths, so the posted 90 seconds reads back as 9000.
            Assert.Equal("9000", store.Get("ACE", Md5(device + "ACE"), "mall_time", Sign("ACE")));
            Assert.Contains("SYNC OK", seen);
            Assert.Equal(0, Engine.errors);
            Assert.Equal("SYNC SCORES", Text("sync"));
            Assert.True(GameObject.Find("sync").GetComponent<Collider>().enabled);
        }

        [Fact]
        public void OldCarPostsANewTimeRecordOnline()
        {
            ScoreStore store = StartServer();
            EnterName("ace", 0.5f);
            Play.Boot("oldtown");
            // Up to 3600 engine steps are run, stopping as soon as the post is logged.
            for (int i = 0; i < 60 * 60 && !Logged("high score posted"); i++) Engine.Step();
            float record = PlayerPrefs.GetFloat("oldtown_time");
            Assert.True(record > 1);
            Assert.Equal(1, PlayerPrefs.GetInt("Posted"));
            // The server holds the record rounded to hundredths, for example 12.345 seconds as
            // 1235.
            Assert.Equal(((int)Mathf.Round(record * 100)).ToString(), store.Get("ACE", Md5(device + "ACE"), "oldtown_time", Sign("ACE")));
        }

        [Fact]
        public void WithTheServerDownTheGameSaysSoAndGoesOn()
        {
            // With no server, the guide explains that scores will not be posted, and after about
            // two seconds the game continues to the title unregistered.
            EnterName("ace", 0.5f);
            Assert.Equal("no internet connection.\nno hiscores will be posted.", Text("guide"));
            Play.Wait(2.2f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.Equal(0, PlayerPrefs.GetInt("Registered"));

            // Sync fails at once: the error is logged, the label reads ERROR and the button is
            // clickable again afterwards.
            Play.Tap("sync");
            Play.Wait(0.2f);
            Assert.True(Logged("error in name change"));
            Assert.Equal("ERROR", Text("sync"));
            Play.Wait(0.5f);
            Assert.True(GameObject.Find("sync").GetComponent<Collider>().enabled);

            // An offline name change is refused, so RecordName still matches PlayerName.
            Play.Tap("changeName");
            Play.Wait(0.5f);
            Play.Type("\b\b\bbob");
            Play.Tap("ok");
            Play.Wait(0.5f);
            Assert.Equal("no internet connection.\nname not changed.", Text("guide"));
            Play.Wait(2.2f);
            Assert.Equal("title", Application.loadedLevelName);
            Assert.Equal(PlayerPrefs.GetString("RecordName"), PlayerPrefs.GetString("PlayerName"));
        }
    }
}
