using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The title's camera spots: 0 customise, 1 home, then one a level (mall .. finland).</summary>
        public static readonly string[] TitleSpots = { "customize", "home", "mall", "suburbia", "cemetery", "highway", "square", "oldtown",
            "desert", "arena", "airport", "beach", "hockey", "finland" };

        /// <summary>Where spot k of the title rail is; its buttons stand 10 units in front of it.</summary>
        static Vector3 Spot(int k) { return new Vector3(k * 30, 0, 0); }

        static void Title()
        {
            var spots = new GameObject[TitleSpots.Length];
            for (int k = 0; k < spots.Length; k++) spots[k] = Make("spot_" + TitleSpots[k], Spot(k));

            Camera cam = Cam("target", Spot(1), null, "MainCamera");
            Add<clickButtonsPurchaseScreen>(cam.gameObject);
            var starts = new GameObject[TitleSpots.Length - 2];
            Add<menuScroll>(cam.gameObject, m => { m.cameraSpots = spots; m.startButtons = starts; });
            Add<menuButton>(Button("arrow_left", cam.transform.position + new Vector3(-7, -4, 10), cam.transform, "<"), b => b.forwardButton = false);
            Add<menuButton>(Button("arrow_right", cam.transform.position + new Vector3(7, -4, 10), cam.transform, ">"), b => b.forwardButton = true);

            for (int k = 2; k < TitleSpots.Length; k++)
            {
                string level = TitleSpots[k];
                starts[k - 2] = Button(level + "_new", Spot(k) + new Vector3(0, -1, 10), null, "NEW GAME");
                Add<buttonStartNew>(starts[k - 2], b => { b.level = level; b.whereTo = level; b.price = 20000 + 5000 * k; });
                PlayGames(starts[k - 2]);
            }
            PurchasePopup();
            MenusTitle(); OnlineTitle(); PlayGamesTitle(); ShareTitle();
        }

        /// <summary>The purchase popup (title and vehicle select), far from the rest: its camera is enabled while a purchase is open.</summary>
        static void PurchasePopup()
        {
            Camera cam = Cam("Camera_PURCHASE", new Vector3(1000, 0, 0), null, null, 5);
            Add<clickButtonsTitle>(cam.gameObject);
            Add<purchaseInit>(Make("purchaseInit", Vector3.zero));
            Transform p = cam.transform;
            Vector3 at = p.position + new Vector3(0, 0, 10);
            Add<nameTag>(Text(Make("selectionName", at + new Vector3(0, 3.2f, 0), p)).gameObject, t => t.teksti = t.GetComponent<TextMesh>());
            Add<priceTag2>(Text(Make("priceText", at + new Vector3(0, 2.4f, 0), p)).gameObject, t => { t.teksti = t.GetComponent<TextMesh>(); t.affectColor = true; });
            Add<priceTag>(Text(Make("priceTag", at + new Vector3(0, 1.4f, 0), p)).gameObject, t => t.teksti = t.GetComponent<TextMesh>());
            GameObject count = Text(Make("purchaseCount", at + new Vector3(0, 0.5f, 0), p)).gameObject;
            Add<priceTag3>(count, t => t.teksti = t.GetComponent<TextMesh>());
            Add<currentCredits>(Text(Make("currentCredits", at + new Vector3(0, -0.5f, 0), p)).gameObject, t => t.teksti = t.GetComponent<TextMesh>());
            // BUY's plate turns red (badCredit) while the credits fall short or the item is owned
            GameObject buy = Button("buy", at + new Vector3(-3, -2.2f, 0), p, "BUY");
            Add<buttonSubmitPurchase>(buy, b => { b.taustaplanssi = buy.GetComponent<Renderer>(); b.taustaplanssinMatskut = Materials(2); });
            Add<buttonCancelPurchase>(Button("cancel", at + new Vector3(3, -2.2f, 0), p, "CANCEL"));
            // TRUCK, PLANE and DUMMY are not sold: no BUY, the purchase count instead
            Add<hideIfSpecial>(Make("specialSwitch", at, p), h => { h.hideWhenSpecial = new[] { buy }; h.showWhenSpecial = new[] { count }; });
            AdsTitle(cam.transform);
        }
    }
}
