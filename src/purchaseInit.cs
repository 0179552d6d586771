/*
 * Sets up the static purchase state when this object awakes.
 */
using UnityEngine;

[System.Serializable]
public class purchaseInit : MonoBehaviour
{
	public void Awake()
	{	Purchase.Start();	}
}
