/*
 * Keeps the purchase screen's shared state and credit logic as static members. Start finds the
 * purchase camera, recounts purchases and closes the screen. Pause and UnPause switch that camera
 * on and off and set isPaused, which other scripts poll to decide whether to act. Product and
 * GainMoney change totalMoney in PlayerPrefs, and UnlockSpecials derives the three count-based
 * unlocks from the ownership keys.
 */
using UnityEngine;

public static class Purchase
{
	public static bool isPaused;
	public static GameObject purchaseCamera;
	public static int currentPurchases;
	public static int maxPurchases;
	
	public static void Start()
	{
		Debug.Log("STARTED PURCHASE SCREEN");
		// The camera is looked up by object name, and Pause and UnPause use it directly.
		purchaseCamera = ((GameObject) GameObject.Find("Camera_PURCHASE"));
		if (!purchaseCamera)
			Debug.Log("cam not found");
		UnlockSpecials();
		UnPause();
	}
	
	public static void Pause()
	{
		Debug.Log("paused");
		((Camera) purchaseCamera.GetComponent<Camera>()).enabled = true;
		isPaused = true;
	}
	
	public static void UnPause()
	{
		Debug.Log("unpaused");
		((Camera) purchaseCamera.GetComponent<Camera>()).enabled = false;
		isPaused = false;
	}

	public static void Product(string carName)
	{
		Debug.Log("attempt to buy " + carName);
		int current;
		current = 0;
		current = PlayerPrefs.GetInt("totalMoney");
		int price;
		price = 0;
		price = PlayerPrefs.GetInt("CurrentPrice");
		int counter;
		counter = 0;
		// The price comes from CurrentPrice, not from carName, which is used only in the log:
		// 30000 credits against 24999 leaves 5001.
		counter = current - price;
		if (counter >= 0)
		{
			PlayerPrefs.SetInt("totalMoney", counter);
            PlayerPrefs.SetInt((PlayerPrefs.GetString("CurrentSelection") + "Purchased"),1);
            PlayerPrefs.Save();
            Debug.Log("succesfully bought: " + PlayerPrefs.GetString("CurrentSelection") + "Purchased");
            // The recount runs after every successful purchase, so a purchase can also grant a
            // special vehicle.
            UnlockSpecials();
		}
        else Debug.Log("not enough money");
	}

	public static void GainMoney(int amount)
	{
		Debug.Log("got money: " + amount);
		int current;
		current = 0;
		current = PlayerPrefs.GetInt("totalMoney");
		int count;
		count = 0;
		// Adds the amount with no upper check and does not call Save; currentCredits caps the
		// total on its next Start.
		count = current + amount;
        PlayerPrefs.SetInt("totalMoney", count);
	}
	
	public static void UnlockSpecials()
    {
		Debug.Log("AchievementStatusOffline.. (purchase js)");
		int laskuriOffline;
		laskuriOffline = 0;
		string[] autonNimet;
		autonNimet = new string[]{"VAN","WAGON","RV","SEDAN","RALLY","PICKUP","DUMMY","TRUCK","BUS","TROLLEY","CLASSIC","PLANE","BULLDOZER","MONSTER","POLICE","RGBE","TURBO_D","oldtown","desert","arena","airport","SUPER","beach"};
		// There are 23 names, and TRUCK, PLANE and DUMMY are among them, so once granted they add
		// to the count themselves.
		for (int i = 0; i < autonNimet.Length; i++)
			if (PlayerPrefs.GetInt(autonNimet[i] + "Purchased") > 0)
				laskuriOffline++;
        Debug.Log("laskuriOffline: " + laskuriOffline);

        maxPurchases = autonNimet.Length;
        currentPurchases = laskuriOffline;

		// The thresholds set or clear each flag: owning 7 listed items grants TRUCK, and dropping
		// below 7 sets it back to 0.
		if (laskuriOffline >= 7)
            PlayerPrefs.SetInt("TRUCKPurchased",1); else PlayerPrefs.SetInt("TRUCKPurchased",0);
		if (laskuriOffline >= 10)
            PlayerPrefs.SetInt("PLANEPurchased",1); else PlayerPrefs.SetInt("PLANEPurchased",0);
		if (laskuriOffline >= 15)
            PlayerPrefs.SetInt("DUMMYPurchased",1); else PlayerPrefs.SetInt("DUMMYPurchased",0);
	}	
}
