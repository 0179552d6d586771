/*
 * Draws a button that adds amount to Bank on each press, unless keyboardOnly hides it.
 */
using UnityEngine;

[System.Serializable]
public class debugGainMoney : MonoBehaviour{

	public int amount = 3000;
	public bool keyboardOnly;
	
	public virtual void OnGUI (){
		if ( keyboardOnly )
			return;
		if ( GUI.Button( new Rect(10,50,200,80), "THROW SUM MO!" ) )
			Bank.GainMoney(amount);
	}

}
