/*
 * Shows the name of the vehicle being browsed, read from CurrentSelection in PlayerPrefs every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class nameTag : MonoBehaviour
{
	public TextMesh teksti;
	public string currentSelection;
	
	public void Update()
	{
		currentSelection = PlayerPrefs.GetString("CurrentSelection");
		teksti.text = string.Empty + currentSelection;
	}
}
