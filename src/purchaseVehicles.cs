/*
 * Opens the purchase screen when it receives Click from the raycasting script.
 */
using UnityEngine;

[System.Serializable]
public class purchaseVehicles : MonoBehaviour
{
    public void Click()
	{ Purchase.Pause(); }
}
