/*
 * Paints a car's body with the texture whose index is stored in PlayerPrefs under the upper-cased
 * carType, applying it to every object in maalattavakohde.
 */
using UnityEngine;

public class setCarTexture : MonoBehaviour {

	public Texture[] automaalit;
	public GameObject[] maalattavakohde;
	public string carType = "Starlet";
	public void Start () {
		carType = carType.ToUpper();
		// With no targets assigned, the child renderer named "kori" is used, the last match if
		// there are several; without any match, painting is skipped.
		if (maalattavakohde.Length < 1 || maalattavakohde[0] == null) {
			maalattavakohde = new GameObject[1];
			Component[] kori = GetComponentsInChildren(typeof(Renderer));
			for (int i = 0, l = kori.Length; i < l; i++) if (kori[i].gameObject.name == "kori") maalattavakohde[0] = kori[i].gameObject;
			if (maalattavakohde[0] == null) {
				print ("maalattavia auton pelteja ei loytyny");
				return;
			}
		}
		Debug.Log ("maalataan auto: "+carType+" varilla: "+PlayerPrefs.GetInt(carType) + " automaalitlength: "+ automaalit.Length);
		// Index 0 keeps the default material, and the index must fit automaalit: a stored 3 needs
		// at least four textures.
		if (PlayerPrefs.GetInt(carType) != 0 && automaalit.Length >= PlayerPrefs.GetInt(carType) + 1)
		{
			Debug.Log ("maalataan auto: "+carType+" varilla: "+PlayerPrefs.GetInt(carType));
			for (int a = 0; a < maalattavakohde.Length; a++)
				maalattavakohde[a].GetComponent<Renderer>().material.mainTexture = automaalit[PlayerPrefs.GetInt(carType)];
		}
	}
}
