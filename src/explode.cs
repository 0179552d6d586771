/*
 * Each Splode call removes one hp; at zero or below it spawns the optional explosion and
 * deactivates the object.
 */
using UnityEngine;

[System.Serializable]
public class explode : MonoBehaviour{

	public GameObject exploPrefab;

	public int hp;
	
	public virtual void Splode (){
		hp--;
		if ( hp <= 0 )
		{
			if ( exploPrefab )
				Instantiate( exploPrefab, transform.position, Quaternion.identity );
			gameObject.SetActive(false);
		}
		
	}

}
