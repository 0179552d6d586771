using UnityEngine;

namespace Host
{
    /// <summary>Ads (J17, J18): the ad button in the purchase popup, the forced-ad roll in levels, the failed-ad screen.</summary>
    public static partial class Scenes
    {
        static partial void RegisterAds() { Engine.RegisterScene("adFailed", AdFailed); }

        /// <summary>Loaded by Mainos.Virhe from the title's popup or from a level; OK goes back to `FromLevel`.</summary>
        static void AdFailed()
        {
            Camera cam = Cam("Camera", Vector3.zero, null, "MainCamera");
            // A level start leaves Score.lukko set (clickButtonsTitle dead), pause -> quit leaves core.isPaused
            // set (clickButtonsUnpaused dead): with both, one of them serves. Both only load the same scene.
            cam.gameObject.AddComponent<clickButtonsTitle>();
            cam.gameObject.AddComponent<clickButtonsUnpaused>();
            GameObject info = Make("info", new Vector3(0, 1.5f, 10));
            Text(info);
            info.AddComponent<adFailedReward>();
            Add<buttonReturn>(Button("ok", new Vector3(0, -3, 10), null, "OK"), b => b.teksti = b.GetComponent<TextMesh>());
        }

        static partial void AdsTitle(Transform popup)
        {
            Vector3 at = popup.position + new Vector3(0, 0, 10);
            GameObject ad = Button("ad_button", at + new Vector3(0, -4.2f, 0), popup);
            Add<buttonAdsPls>(ad, b => { b.teksti = ad.GetComponent<TextMesh>(); b.rendi = ad.GetComponent<Renderer>(); });
            GameObject guide = Make("ad_guide", at + new Vector3(0, -3.4f, 0), popup);
            TextMesh guideText = Text(guide);
            Add<adGuide>(guide, g => { g.teksti = guideText; g.rendi = guide.GetComponent<Renderer>(); });
            GameObject gain = Make("gain_money_complete_ad", at + new Vector3(0, 4, 0), popup);
            Text(gain);
            Add<gainAdCredits>(gain, g => g.amount = 0);
            // the first level started from the menu skips the forced-ad roll; premium gets its credits once
            Add<nollaaAdsit>(Make("nollaaAdsit", Vector3.zero));
            Add<premiumAllowance>(Make("premiumAllowance", Vector3.zero));
        }

        static partial void AdsLevel() { Add<AdTimeCheck>(Make("adTimeCheck", Vector3.zero)); }
    }
}
