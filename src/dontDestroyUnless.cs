/*
 * Keeps its object across scene loads only while one of the menu scenes named in Update is active;
 * in any other scene, title, credits, customize, selectCar or selectCarXmas excepted, the first
 * Update destroys it.
 */
using UnityEngine;

[System.Serializable]
public class dontDestroyUnless : MonoBehaviour{

	public virtual void Awake (){
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		if ( 
					Application.loadedLevelName != "title" && 
					Application.loadedLevelName != "credits" && 
					Application.loadedLevelName != "customize" && 
					Application.loadedLevelName != "selectCar" &&
					Application.loadedLevelName != "selectCarXmas"
				)
			
			Destroy(gameObject);
	
	}
}
