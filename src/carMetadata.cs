/*
 * Holds a vehicle's inspector data, and a free vehicle marks itself owned on Awake.
 */
using UnityEngine;

[System.Serializable]
public class carMetadata : MonoBehaviour
{
	public string carName = "CAR";
	public int carPrice = 24999;
	public bool specialUnlock;
	public bool free;
    
	public void Awake()
	{
		if (free)
			PlayerPrefs.SetInt((carName + "Purchased"),1);
	}
}
