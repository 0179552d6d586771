/*
 * Shows the stored credit total as an on-screen label 120 pixels from the right edge, refreshing
 * the cached value from player prefs every frame.
 */
using Boo.Lang.Runtime;
using System;

[Serializable]
public class debugTotalMoney : UnityEngine.MonoBehaviour
{
	private int money;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Until the key exists, the cached value stays at its default 0.
		if ((UnityEngine.PlayerPrefs.HasKey("totalMoney"))) { money = UnityEngine.PlayerPrefs.GetInt("totalMoney"); }
	}
	
	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width - 120), 10f, UnityEngine.Screen.width, UnityEngine.Screen.height), "CREDITS: " + money);
	}
}
