/*
 * Holds a TextMesh reference and level name strings; it defines no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class loadNamesHere : MonoBehaviour
{ // universal
	public TextMesh tm;
	public string levelname = "Mall";
	private string templb = "lb_mall_time";
}
