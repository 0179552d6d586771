/*
 * Checks the game's static rules by calling them directly instead of through a menu. The assembly
 * attribute turns off parallel test runs, which these tests need because they all share
 * PlayerPrefs, static fields and the log.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>The game's static rules: buying with credits, the specials unlocked by purchases, forced ads.</summary>
    public class Rules : GameTest
    {
        /// <summary>
        /// Each test starts by booting the scene named none before calling the rules.
        /// </summary>
        public Rules() { Host.Play.Boot("none"); }

        [Fact]
        public void ProductTakesThePriceOnlyWhenTheCreditsSuffice()
        {
            // A 1500 price against 1000 credits leaves both unchanged; at 600 the price is taken,
            // leaving 400, and the car is marked bought.
            PlayerPrefs.SetInt("totalMoney", 1000);
            PlayerPrefs.SetInt("CurrentPrice", 1500);
            PlayerPrefs.SetString("CurrentSelection", "VAN");
            Purchase.Product("VAN");
            Assert.Equal(1000, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(0, PlayerPrefs.GetInt("VANPurchased"));

            PlayerPrefs.SetInt("CurrentPrice", 600);
            Purchase.Product("VAN");
            Assert.Equal(400, PlayerPrefs.GetInt("totalMoney"));
            Assert.Equal(1, PlayerPrefs.GetInt("VANPurchased"));
        }

        [Fact]
        public void SpecialsUnlockAtSevenTenAndFifteenPurchases()
        {
            string[] cars = { "VAN", "WAGON", "RV", "SEDAN", "RALLY", "PICKUP", "BUS", "TROLLEY", "CLASSIC", "BULLDOZER", "MONSTER", "POLICE", "RGBE", "TURBO_D", "oldtown" };
            // the unlocked specials count among the purchases: 7 bought, then 9 + TRUCK, then 13 + TRUCK + PLANE
            int[] expect = { 0, 0, 0, 0, 0, 0, 1, 1, 2, 2, 2, 2, 3, 3, 3 };
            // Cars are bought one at a time, each followed by UnlockSpecials, so the count of
            // unlocked specials can be checked after every purchase.
            for (int i = 0; i < cars.Length; i++)
            {
                PlayerPrefs.SetInt(cars[i] + "Purchased", 1);
                Purchase.UnlockSpecials();
                int unlocked = PlayerPrefs.GetInt("TRUCKPurchased") + PlayerPrefs.GetInt("PLANEPurchased") + PlayerPrefs.GetInt("DUMMYPurchased");
                Assert.Equal(expect[i], unlocked);
            }
            // With 15 cars, 3 specials and beach bought, the purchase count reaches 15 + 3 + 1 =
            // 19.
            PlayerPrefs.SetInt("beachPurchased", 1); // the last item listed counts too
            Purchase.UnlockSpecials();
            Assert.Equal(cars.Length + 3 + 1, Purchase.currentPurchases);
        }

        [Fact]
        public void EveryFifteenthCrashShowsAnAdOnRestart()
        {
            // The crash counter and ad flag are reset so the count starts from the first crash.
            Score.crashCount = 0;
            Score.adTime = false;
            var shown = new System.Collections.Generic.List<int>();
            for (int crash = 1; crash <= 15; crash++)
            {
                // The log is cleared for each crash, so an Advertisement.Show line belongs to that
                // crash's restart alone.
                Debug.logs.Clear();
                Score.GameOver();
                Score.Restart();
                if (Debug.logs.Exists(l => l.StartsWith("Advertisement.Show"))) shown.Add(crash);
            }
            // Only the 15th restart shows the ad, and showing it clears the ad flag again.
            Assert.Equal(new[] { 15 }, shown);
            Assert.False(Score.adTime);
        }
    }
}
