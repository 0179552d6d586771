using UnityEngine;

[System.Serializable]
public class loadScoresHere : MonoBehaviour
{ // meant for records screen
	public TextMesh tm;
	public string levelname = "Mall";
	private string templb = "lb_mall_time";
}
