/*
 * Shows or hides this object's renderer and collider each frame from Score flags.
 */
using UnityEngine;
 
public class gameOverGUI : MonoBehaviour {
 	public bool newRecord;
 	private Renderer rendi;
 	private Collider colli;
 	
 	public virtual void Awake () {
 		colli = gameObject.GetComponent<Collider>();
 		if (colli) colli.enabled = false;
		rendi = gameObject.GetComponent<Renderer>();
 		// Both start hidden, so nothing shows before Update reads the flags.
 		if (rendi) rendi.enabled = false;
 	}
	// Update is called once per frame
	public virtual void Update () {
		// An ordinary element is visible and clickable while Score.restart is set.
		if (!newRecord) 
		{
			if (Score.restart)
			{
				if (rendi) rendi.enabled = true;
				if (colli) colli.enabled = true;
			}
			else
			{
				if (rendi) rendi.enabled = false;
				if (colli) colli.enabled = false;
			}
		}
		else
		{
			// A record element also needs Score.newRecord. Its collider stays disabled from Awake.
			if (Score.restart && Score.newRecord)
			{
				if (rendi) rendi.enabled = true;
			}
			else
			{
				if (rendi) rendi.enabled = false;
			}
		}
	}
}
