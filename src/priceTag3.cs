/*
 * Shows the purchase progress from Purchase's counters for special vehicles, and empty text for
 * all others.
 */
using UnityEngine;

[System.Serializable]
public class priceTag3 : MonoBehaviour
{
	public TextMesh teksti;
    
	public void Update()
	{
		// The counts are those set by the latest Purchase.UnlockSpecials call, not read from
		// PlayerPrefs here.
		if (PlayerPrefs.GetInt("CurrentSpecial") < 1)
			teksti.text = string.Empty; else teksti.text = "YOU HAVE MADE " + Purchase.currentPurchases + "/" + Purchase.maxPurchases + " PURCHASES.";
	}
}
