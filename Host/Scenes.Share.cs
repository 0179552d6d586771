using UnityEngine;

namespace Host
{
    /// <summary>Sharing (J33) on the title and the game-over screen, and the debug overlays (J34) in scenes of their own.</summary>
    public static partial class Scenes
    {
        /// <summary>A Facebook and a Twitter share button for each level spot; a tweet, a post and a link at the home spot.</summary>
        static partial void ShareTitle()
        {
            for (int k = 2; k < TitleSpots.Length; k++)
            {
                string level = TitleSpots[k];
                Add<shareScoreTitle>(Button(level + "_facebook", Spot(k) + new Vector3(-5, -3, 10), null, "f"),
                    s => { s.levelname = level; s.facebook = true; s.teksti = s.GetComponent<TextMesh>(); });
                Add<shareScoreTitle>(Button(level + "_twitter", Spot(k) + new Vector3(5, -3, 10), null, "t"),
                    s => { s.levelname = level; s.twitter = true; s.teksti = s.GetComponent<TextMesh>(); });
            }
            Texture usual = new Texture2D(64, 64) { name = "usual" }, pressed = new Texture2D(64, 64) { name = "clicked" };
            Add<nappi>(Button("nappi_twitter", Spot(1) + new Vector3(7.5f, 4, 10), null, "TWEET"), n => { n.twitter = true; n.usual = usual; n.clicked = pressed; });
            Add<nappi>(Button("nappi_facebook", Spot(1) + new Vector3(7.5f, 3, 10), null, "POST"), n => { n.facebook = true; n.usual = usual; n.clicked = pressed; });
            Add<openUrl>(Button("open_url", Spot(1) + new Vector3(7.5f, 2, 10), null, "LIKE"));
        }

        /// <summary>The game-over share buttons on the level's GUI camera; shareScore shows them after a 15 s record.</summary>
        static partial void ShareLevel(Transform gui)
        {
            Vector3 at = gui.position + new Vector3(0, 0, 10);
            Add<shareScore>(Button("share_facebook", at + new Vector3(-5, -3.5f, 0), gui, "SHARE", 9), s => { s.facebook = true; s.teksti = s.GetComponent<TextMesh>(); });
            Add<shareScore>(Button("share_twitter", at + new Vector3(5, -3.5f, 0), gui, "TWEET", 9), s => { s.twitter = true; s.teksti = s.GetComponent<TextMesh>(); });
        }

        /// <summary>`debug` holds the overlays. androidTester2, whose first button lies under zero's, is in the bareMinimum scenes.</summary>
        static partial void RegisterDebug() { Engine.RegisterScene("debug", Overlays); Engine.RegisterScene("debugPlayGames", PlayGamesOverlays); }

        static void Overlays()
        {
            GameObject o = Make("overlays", Vector3.zero);
            o.AddComponent<zero>();
            o.AddComponent<debugGainMoney>();
            o.AddComponent<debugTotalMoney>();
            o.AddComponent<debugCarNames>();
            o.AddComponent<debugCarVal>();
            o.AddComponent<debugPurchase>();
            o.AddComponent<debugName>();
            o.AddComponent<fps>();
            o.AddComponent<info>();
            o.AddComponent<printSomething>();
            GameObject marker = Make("marker", new Vector3(2, 1, 10));
            Add<indikaattori>(Cam("Camera", Vector3.zero, null, "MainCamera").gameObject, i => i.target = marker.transform);
        }
    }
}
