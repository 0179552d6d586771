/*
 * Draws a debug label in the top-right corner on each GUI pass. It shows the premium text when the
 * stored premium flag is exactly 1, and the free text otherwise.
 */
using System;

[Serializable]
public class debugPurchase : UnityEngine.MonoBehaviour
{
	public virtual void OnGUI()
	{
		if (((UnityEngine.PlayerPrefs.GetInt("PakoPremium")) == 1)) { UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width - 200), 10f, 200f, 20f), "PREMIUM version, NO ADS."); } else { UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width - 200), 10f, 200f, 20f), "FREE version with ads."); }
	}
}
