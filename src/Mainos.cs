/*
 * Static helper for ads and currency, built on Unity Ads and PlayerPrefs. Both ad zones report to
 * HandleShowResult: a finished ad pays a lottery sum, a skipped ad pays 100, and a failed or
 * unready ad moves to the adFailed scene. The balance is saved under totalMoney, and each gain is
 * announced to a scene object named gain_money_complete_ad. Rewarded requests raise the counter
 * rajoitin, which sets the saved MainosRajoite flag when it is full, and NollaaRajoitin drains it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;




    public static class Mainos
    {

        public static int interstitiaaliLaskuri = 0;
        /// <summary>
        /// Counts rewarded-ad requests, kept between 0 and maxAdsInARow. The counter is not saved,
        /// so it starts at 0 on every launch while MainosRajoite persists.
        /// </summary>
        public static float rajoitin = 0.0f;

        public static GameObject infotext;

        public static int extraLives = 10;


        public static float maxAdsInARow = 6.0f;
        /// <summary>
        /// Each NollaaRajoitin call subtracts maxAdsInARow / maxGamesInARow, which is 6 / 3 = 2, so
        /// a full counter of 6 empties after three calls.
        /// </summary>
        public static float maxGamesInARow = 3.0f;

        public static void ShowRewardedAd()
        {

            if (Advertisement.IsReady("rewardedVideoZone"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideoZone", options);
            }
            else
            {
                Virhe();
            }


        }

        public static void ShowAd()
        {

            if (Advertisement.IsReady("defaultVideoAndPictureZone"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("defaultVideoAndPictureZone", options);
            }
            else
            {
                Virhe();
            }


        }

        /// <summary>
        /// Shared callback for both zones, so a finished default-zone ad also pays the lottery.
        /// </summary>
        private static void HandleShowResult(ShowResult result)
        {

            switch (result)
            {
                case ShowResult.Finished:
                    {
                        Debug.Log("The ad was successfully shown.");

                        Palkitse();

                        break;
                    }
                case ShowResult.Skipped:
                    {
                        Debug.Log("The ad was skipped before reaching the end.");
                        Skipattu();
                        break;
                    }
                case ShowResult.Failed:
                    {
                        Debug.LogError("The ad failed to be shown.");
                        Virhe();
                        break;
                    }
            }

        }

        public static void Palkitse()
        {

            GainLottery();

        }

        public static void Skipattu()
        {

            GainMoney(100);

        }

        /// <summary>
        /// The current scene name is stored under FromLevel before loading adFailed, so it is still
        /// in PlayerPrefs after the scene changes.
        /// </summary>
        public static void Virhe()
        {
            PlayerPrefs.SetString("FromLevel", Application.loadedLevelName);
            Application.LoadLevel("adFailed");

        }

        public static void LuoBanneri()
        {

            if (PlayerPrefs.GetInt("PakoPremium") == 1)
            {
                return;
            }

        }

        public static void PiilotaBanneri()
        {

        }

        public static void NaytaBanneri()
        {

            if (PlayerPrefs.GetInt("PakoPremium") == 1)
            {
                return;
            }

        }

        public static void TuhoaBanneri()
        {

        }


        public static void LuoInterstitiaali()
        {

        }

        public static void NaytaInterstitiaali()
        {


            // Players with PakoPremium set to 1 get no default-zone ad. PyydaInterstitiaali makes
            // no such check.
            if (PlayerPrefs.GetInt("PakoPremium") == 1)
            {
                return;
            }

            ShowAd();

        }

        public static void PyydaInterstitiaali()
        {
            //vapaaehtoinen mainos
            ShowRewardedAd();

            // The request is counted even when the rewarded zone was not ready and Virhe ran.
            Rajoita();

        }

        public static void TuhoaInterstitiaali()
        {

        }


        public static void Rajoita()
        {

            rajoitin++;

            // Starting from 0, the sixth call reaches 6, clamps there and sets MainosRajoite to 1.
            // Later calls keep it at 6.
            if (rajoitin >= maxAdsInARow)
            {
                rajoitin = maxAdsInARow;
                PlayerPrefs.SetInt("MainosRajoite", 1);
            }

            Debug.Log("rajoitin: " + rajoitin);

        }

        public static void NollaaRajoitin()
        {

            // The counter drains only while the saved flag is set. After a restart the counter is
            // 0 with the flag still 1, so the first call gives -2, clamps to 0 and clears the
            // flag.
            if (PlayerPrefs.GetInt("MainosRajoite") < 1)
            {
                return;
            }

            rajoitin = rajoitin - (maxAdsInARow / maxGamesInARow);

            Debug.Log("rajoitin1: " + rajoitin + " miinustaja oli: " + (maxAdsInARow / maxGamesInARow));

            if (rajoitin <= 0.0f)
            {
                rajoitin = 0.0f;
                PlayerPrefs.SetInt("MainosRajoite", 0);
            }

            Debug.Log("rajoitin: " + rajoitin);


        }

        public static void SpendMoney(int amount)
        {

            Debug.Log("spent money: " + amount);

            // A missing key reads as 0. If the balance would drop below zero, nothing is written
            // and the caller is not told.
            int total = PlayerPrefs.GetInt("totalMoney");
            int nuw = total - amount;

            if (nuw >= 0)
            {
                PlayerPrefs.SetInt("totalMoney", nuw);
                PlayerPrefs.Save();
            }
            else
            {
                Debug.Log("not enough money to spend");
            }

        }

        public static void GainMoney(int amount)
        {

            Debug.Log("got money: " + amount);

            int total = PlayerPrefs.GetInt("totalMoney");
            int nuw = total + amount;

            PlayerPrefs.SetInt("totalMoney", nuw);
            PlayerPrefs.Save();

            // GameObject.Find returns only an active object with exactly this name. infotext keeps
            // the result of the last lookup.
            infotext = GameObject.Find("gain_money_complete_ad");
            if (infotext != null) { infotext.SendMessage("Amount", amount); }

        }


        public static void GainLottery()
        {


            int arvottuRaha;

            // The integer Range excludes 100, so the roll is 0 to 99: 0 to 5 (6%) pays 20000, 6 to
            // 84 (79%) pays 10000, and 85 to 99 (15%) pays 5000.
            int arpa = Random.Range(0, 100);

            Debug.Log("arvonta: " + arpa);


            if (arpa <= 5)
            {
                arvottuRaha = 20000;
            }
            else if (arpa > 5 && arpa < 85)
            {
                arvottuRaha = 10000;
            }
            else
            {
                arvottuRaha = 5000;
            }

            int total = PlayerPrefs.GetInt("totalMoney");
            int nuw = total + arvottuRaha;

            PlayerPrefs.SetInt("totalMoney", nuw);
            PlayerPrefs.Save();

            infotext = GameObject.Find("gain_money_complete_ad");
            if (infotext != null) { infotext.SendMessage("Amount", arvottuRaha); }

        }
}
