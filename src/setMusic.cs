/*
 * On Awake, instantiates the musa and ambient prefabs only when no object tagged Audio or Ambient
 * respectively exists yet, so nothing is added while a tagged object is already present.
 */
using UnityEngine;

public class setMusic : MonoBehaviour {
	
	public GameObject musa;
	public GameObject ambient;
	
	public void Awake()
	{
	   GameObject existingObject = null;
		existingObject = GameObject.FindWithTag("Audio");
       if( existingObject == null )
       {
           if (musa != null) Instantiate(musa);
       }
       existingObject = GameObject.FindWithTag("Ambient");
       if( existingObject == null )
       {
           if (ambient != null) Instantiate(ambient);
       }
   	}
   	
   	public void OnApplicationPause(bool pause) {
   	}
}
