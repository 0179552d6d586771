/*
 * Grants a one-time 3000-credit bonus at start to premium players. Setting PremiumAllowance keeps
 * it from being paid again, and the prefs are saved at once.
 */
using System;

[Serializable]
public class premiumAllowance : UnityEngine.MonoBehaviour
{
	private int amount = 3000;
	
	public virtual void Start()
	{
		if ((((UnityEngine.PlayerPrefs.GetInt("PakoPremium")) == 1) && ((UnityEngine.PlayerPrefs.GetInt("PremiumAllowance")) < 1)))
		{
			int money = default(int);
			money = UnityEngine.PlayerPrefs.GetInt("totalMoney");
			int summa = default(int);
			// For example, 500 stored credits become 3500.
			summa = (money + amount);
			UnityEngine.PlayerPrefs.SetInt("totalMoney", summa);
			UnityEngine.PlayerPrefs.SetInt("PremiumAllowance", 1);
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
