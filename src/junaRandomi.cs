/*
 * Builds a train of randomly chosen wagon prefabs behind the locomotive at Start. TuhoaJuna
 * destroys the current wagons and builds a fresh set.
 */
using System;
using UnityEngine;

[Serializable]
public class junaRandomi : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform veturi;
	
	public UnityEngine.GameObject[] vaunut;
	
	public float etaisyys = 28f;
	
	public int pituusMin;
	
	public int pituusMax = 6;
	
	private int pituus;
	
	public UnityEngine.GameObject[] vaunujarjestys;
	
	public virtual void Start()
	{
		RakennaJuna();
	}
	
	public virtual void RakennaJuna()
	{
		// Integer Random.Range excludes the max, so the defaults give 0 to 5 wagons.
		pituus = UnityEngine.Random.Range(pituusMin, pituusMax);
		vaunujarjestys = new UnityEngine.GameObject[pituus];
		for (int i = 0; (i < pituus); i++)
		{
			UnityEngine.GameObject olio = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(vaunut[UnityEngine.Random.Range(0, vaunut.Length)], veturi.position, veturi.rotation));
			UnityEngine.Vector3 paikka = olio.transform.position;
			// Each wagon is shifted along world x by its index plus one, times the spacing; with
			// 28, wagons sit 28, 56 and 84 units behind the locomotive.
			paikka.x = (paikka.x - ((i + 1) * etaisyys));
			olio.transform.position = paikka;
			// Parenting the wagons to this object makes them move with it.
			olio.transform.parent = transform;
			vaunujarjestys[i] = olio;
		}
	}
	
	public virtual void TuhoaJuna()
	{
		for (int i = 0; (i < pituus); i++)
		{
			UnityEngine.Object.Destroy(vaunujarjestys[i]);
		}
		RakennaJuna();
	}
}
