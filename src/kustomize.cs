/*
 * Resets the shared Score.alkuMenu to 0 when this scene starts.
 */
using UnityEngine;

[System.Serializable]
public class kustomize : MonoBehaviour
{
	public void Start() {
		Score.alkuMenu = 0;
	}
}
