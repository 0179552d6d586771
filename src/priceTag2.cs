/*
 * Writes the purchase prompt for the vehicle being browsed. A normal vehicle gets an unlock offer
 * with its price, coloured by whether the stored credits cover it. DUMMY, PLANE and TRUCK get the
 * purchase counts they need, which match the thresholds in Purchase.UnlockSpecials. Any other
 * special name leaves the text as it was.
 */
using UnityEngine;

[System.Serializable]
public class priceTag2 : MonoBehaviour
{
	public int currentPrice = 5000;
	public TextMesh teksti;
	public string currentSelection;
	public bool affectColor;
	public Color colorRed = Color.red;
	public Color colorGreen = Color.green;
	
	public void Update()
	{
		currentSelection = PlayerPrefs.GetString("CurrentSelection");
		currentPrice = PlayerPrefs.GetInt("CurrentPrice");
		if (PlayerPrefs.GetInt("CurrentSpecial") < 1)
		{
			teksti.text = "UNLOCK FOR " + currentPrice + " CREDITS?";
			Colorize();
		}
        else if (PlayerPrefs.GetString("CurrentSelection") == "DUMMY")
            teksti.text = "OPENS AFTER\n15 PURCHASES.";
        else if (PlayerPrefs.GetString("CurrentSelection") == "PLANE")
            teksti.text = "OPENS AFTER\n10 PURCHASES.";
        else if (PlayerPrefs.GetString("CurrentSelection") == "TRUCK")
            teksti.text = "OPENS AFTER\n7 PURCHASES.";
	}
	
	public void Colorize()
	{
		// Colouring is optional and is skipped when no text is assigned.
		if (!teksti || !affectColor)
			return;
		// A total equal to the price counts as affordable: 5000 credits against a price of 5000
		// shows green.
		if (PlayerPrefs.GetInt("totalMoney") >= PlayerPrefs.GetInt("CurrentPrice"))
			teksti.color = colorGreen; else if (PlayerPrefs.GetInt("totalMoney") < PlayerPrefs.GetInt("CurrentPrice"))
			teksti.color = colorRed;
	}
}
