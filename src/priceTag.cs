/*
 * Shows the price of the vehicle being browsed, or question marks when CurrentSpecial marks it as
 * unlocked by purchase count.
 */
using UnityEngine;

[System.Serializable]
public class priceTag : MonoBehaviour
{
	public int currentPrice = 5000;
	public TextMesh teksti;
	
	public void Update()
	{
		currentPrice = PlayerPrefs.GetInt("CurrentPrice");
		if (PlayerPrefs.GetInt("CurrentSpecial") < 1)
			teksti.text = string.Empty + currentPrice; else teksti.text = "?????";
	}
}
