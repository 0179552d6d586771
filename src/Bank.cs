/*
 * Keeps a money balance in PlayerPrefs under "totalMoney". Each method reads the stored value,
 * changes it and saves at once. The two gain methods then pass the added amount to a scene object
 * named "gain_money_complete_ad" if one exists.
 */
using UnityEngine;

public static class Bank {
    public static GameObject infotext;

    public static void SpendMoney (int amount) {
        Debug.Log("spent money: " + amount);

        int tempTotalMoney = 0;
        tempTotalMoney = PlayerPrefs.GetInt("totalMoney");

        int tempSpentMoney = 0;
        tempSpentMoney = tempTotalMoney - amount;

        // A spend that would leave the balance below zero is dropped: a balance of 300 and an
        // amount of 500 give -200, so nothing is written.
        if (tempSpentMoney >= 0) {
            PlayerPrefs.SetInt("totalMoney", tempSpentMoney);
            PlayerPrefs.Save();
        } else Debug.Log("not enough money to spend");
    }

    public static void GainMoney (int amount) {
        Debug.Log("got money: " + amount);

        int tempTotalMoney = PlayerPrefs.GetInt("totalMoney");

        int gainTotalMoney = tempTotalMoney + amount;

        PlayerPrefs.SetInt("totalMoney", gainTotalMoney);
        PlayerPrefs.Save();

        infotext = GameObject.Find("gain_money_complete_ad");
        // SendMessage calls an "Amount" method on that object's components.
        if (infotext != null) infotext.SendMessage("Amount", amount);
    }

    public static void GainLottery () {
        int amount = 0;
        int rand = Random.Range(0, 100); // max is exclusive

        Debug.Log("arvonta: " + rand);
        // rand runs from 0 to 99. Values 0–5 (6 in 100) pay 20000, 6–84 (79 in 100) pay 10000, and
        // 85–99 (15 in 100) pay 5000.
        if (rand <= 5) amount = 20000;
        else if (rand > 5 && rand < 85) amount = 10000;
        else amount = 5000;

        int tempTotalMoney = PlayerPrefs.GetInt("totalMoney");

        int gainTotalMoney = tempTotalMoney + amount;

        PlayerPrefs.SetInt("totalMoney", gainTotalMoney);
        PlayerPrefs.Save();


        infotext = GameObject.Find("gain_money_complete_ad");
        if (infotext != null) infotext.SendMessage("Amount", amount);
    }
}
