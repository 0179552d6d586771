/*
 * Browses a list of vehicle objects and publishes the one shown to PlayerPrefs. Start caches each
 * object's carMetadata into parallel arrays, and Forward and Backward move the index with
 * wraparound. Selection shows only that object and writes CurrentSelection, CurrentPrice and
 * CurrentSpecial, which the price tags and purchase buttons read. Activate writes PlayerCar only
 * for an owned vehicle, and Update repeats it so a purchase made while browsing is saved.
 */
using UnityEngine;

[System.Serializable]
public class chooseCar : MonoBehaviour
{
	public GameObject[] autot;
	
	public int selected;
	public int oletus;
	
	public string[] nimet;
	public int[] hinnat;
	public bool[] spessut;
    
	public void Start()
	{
		if (PlayerPrefs.HasKey("PlayerCar"))
			selected = PlayerPrefs.GetInt("PlayerCar"); else PlayerPrefs.SetInt("PlayerCar", oletus);
		if (selected > autot.Length - 1)
			selected = 0;
		nimet = new string[autot.Length];
		hinnat = new int[autot.Length];
		spessut = new bool[autot.Length];
		for (int i = 0; i < autot.Length; i++)
		{
			nimet[i] = ((carMetadata)autot[i].GetComponent<carMetadata>()).carName;
			hinnat[i] = ((carMetadata)autot[i].GetComponent<carMetadata>()).carPrice;
			spessut[i] = ((carMetadata)autot[i].GetComponent<carMetadata>()).specialUnlock;
		}
		// The first vehicle in the list is always marked owned, so PlayerCar has at least one
		// valid choice.
		PlayerPrefs.SetInt((nimet[0] + "Purchased"),1);
		Selection();
		Activate();
	}
	
	public void Update()
	{	Activate(); }
	
	public void Click()
	{}
	
	public void Forward()
	{
		if (gameObject.GetComponent<AudioSource>())
			((AudioSource) gameObject.GetComponent<AudioSource>()).Play();
		selected++;
		// Wraps past the end: with five cars, 4 becomes 5, which is reset to 0.
		if (selected > autot.Length - 1)
			selected = 0;
		Activate();
		Selection();
	}
	
	public void Backward()
	{
		if (gameObject.GetComponent<AudioSource>())
			((AudioSource) gameObject.GetComponent<AudioSource>()).Play();
		selected--;
		// Wraps below zero: with five cars, 0 becomes -1, which is set to 4.
		if (selected < 0)
			selected = autot.Length - 1;
		Activate();
		Selection();
	}
	
	public void Activate()
	{
		// When the shown car is not owned, PlayerCar keeps the last owned car that was viewed.
		if (PlayerPrefs.GetInt(nimet[selected] + "Purchased") > 0)
            PlayerPrefs.SetInt("PlayerCar", selected);
	}
	
	public void Selection()
	{
		bool on = true;
		{
			var cars = autot;
			for (int index = 0;index < cars.Length;index++)
			{
				GameObject i = (GameObject)cars[index];
				i.SetActive(false);
			}
		}
		autot[selected].SetActive(true);
		PlayerPrefs.SetString("CurrentSelection", nimet[selected]);
		PlayerPrefs.SetInt("CurrentPrice", hinnat[selected]);
		if (spessut[selected] == on)
			PlayerPrefs.SetInt("CurrentSpecial",1); else PlayerPrefs.SetInt("CurrentSpecial",0);
	}
}
