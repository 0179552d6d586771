/*
 * Snaps this object to the target's position once in Awake, looking up the Player tag when no
 * target is assigned. A later SetTarget only stores the transform and does not move anything.
 */
using UnityEngine;
[System.Serializable]
public class cameraToPlayerPos : MonoBehaviour
{
public Transform target;

public void Awake ()
	{
		if (!target)
		{
			GameObject fPlayer = GameObject.FindGameObjectWithTag("Player");
			if (fPlayer != null) SetTarget(fPlayer.transform);
		}
		
		if (target != null) transform.position=target.position;
		
	}
	
public void SetTarget(Transform sijainti){
	target = sijainti;
	}
}
