/*
 * Shows whether the vehicle in CurrentSelection can be bought, and buys it on click. While
 * Purchase.isPaused is set, Update chooses between the two background materials and sets
 * badCredit, which gates Click. Click checks ownership again, hands the purchase to
 * Purchase.Product, then closes the purchase screen after 0.25 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class buttonSubmitPurchase : MonoBehaviour
{
	public Renderer taustaplanssi;
	public Material[] taustaplanssinMatskut;
	
	public bool badCredit;
    
	public void Update()
	{
		if (!Purchase.isPaused)
			return;
		// badCredit is refreshed only when a background renderer is assigned; otherwise it keeps
		// its last value.
		if (taustaplanssi != null)
            if (PlayerPrefs.GetInt("totalMoney") >= PlayerPrefs.GetInt("CurrentPrice") && PlayerPrefs.GetInt((PlayerPrefs.GetString("CurrentSelection") + "Purchased")) < 1)
			{
				taustaplanssi.material = taustaplanssinMatskut[0];
				badCredit = false;
			}
            else
            {
				taustaplanssi.material = taustaplanssinMatskut[1];
				badCredit = true;
			}
	}
	
	public IEnumerator Click()
	{
		if (badCredit)
			yield break;
		string doubleCheck = null;
		doubleCheck = PlayerPrefs.GetString("CurrentSelection");
		// This check runs on every click because the state of the material and badCredit can lag a
		// frame behind PlayerPrefs.
		if (PlayerPrefs.GetInt((doubleCheck + "Purchased")) > 0)
			yield break;
		if (gameObject.GetComponent<AudioSource>())
			((AudioSource) gameObject.GetComponent<AudioSource>()).Play();
		Purchase.Product(PlayerPrefs.GetString("CurrentSelection"));
		yield return new WaitForSeconds(0.25F);
		Purchase.UnPause();
	}
}
