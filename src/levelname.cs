/*
 * On start, writes the loaded scene's name in upper case to the TextMesh, so "mall" becomes MALL.
 */
using UnityEngine;

[System.Serializable]
public class levelname : MonoBehaviour
{
	public string nu = "mall";
	public TextMesh tm;
	// Use this for initialization
	public void Start () {	
		if(!tm) tm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		nu = Application.loadedLevelName;
		nu = nu.ToUpper();
		tm.text = nu;
	}
	
}
