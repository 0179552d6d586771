/*
 * Shows the stored credit total with a prefix, and caps the total once at start.
 */
using UnityEngine;

[System.Serializable]
public class currentCredits : MonoBehaviour
{
	public TextMesh teksti;
	
	private int maxMoney = 999999999;
	
	public string prefix = "CURRENT CREDITS:";
    
	public void Start()
	{
		// Values above 999999999 are written back as 999999999, which keeps the display to nine
		// digits.
		if (PlayerPrefs.GetInt("totalMoney") > maxMoney)
            PlayerPrefs.SetInt("totalMoney",(maxMoney));
	}
	
	public void Update()
	{
        // The total is read every frame, so purchases and gains appear as soon as they are stored.
        teksti.text = string.Empty + prefix + " " + PlayerPrefs.GetInt("totalMoney");
	}
}
