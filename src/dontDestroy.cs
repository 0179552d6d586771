/*
 * Keeps its object across scene loads until the title scene is loaded, which destroys it in the
 * next Update.
 */
using UnityEngine;

[System.Serializable]
public class dontDestroy : MonoBehaviour{

	public virtual void Awake (){
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		if ( Application.loadedLevelName == "title" )
			Destroy(gameObject);
	
	}
}
