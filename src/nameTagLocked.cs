/*
 * Each frame, shows the selected level's name on the text mesh if its "<name>Purchased" pref is
 * above 0, and a single space otherwise.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class nameTagLocked : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh teksti;
	
	public virtual void Start()
	{
		if ((null == teksti)) { teksti = gameObject.GetComponent<UnityEngine.TextMesh>(); }
	}
	
	public virtual void Update()
	{
		string kenttanimi = null;
		kenttanimi = UnityEngine.PlayerPrefs.GetString("CurrentSelection");
		if ((UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(kenttanimi, "Purchased")) > 0))
		{
			teksti.text = " ";
			teksti.text = kenttanimi;
		}
		else
		{
			teksti.text = " ";
		}
	}
}
