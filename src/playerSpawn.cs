/*
 * On Awake, spawns the car prefab chosen by the stored PlayerCar index, heightOffset above this
 * spawn point. It then points the mainCamRoot follower at the car and adds a level-specific
 * component in the desert, beach and hockey levels.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class playerSpawn : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] player;
	
	private int selected;
	
	private string levelcode;
	
	public float heightOffset = 2f;
	
	public virtual void Awake()
	{
		levelcode = "PlayerCar";
		selected = UnityEngine.PlayerPrefs.GetInt(levelcode);
		// An index past the array end falls back to the first car; for example, index 9 with 5
		// cars spawns car 0.
		if (selected >= player.Length) { selected = 0; }
		UnityEngine.GameObject olio = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(player[selected], transform.position + UnityEngine.Vector3.up * heightOffset, transform.rotation);
		UnityEngine.Debug.Log("Spawning player " + player[selected].name);
		follower camFollower = UnityEngine.GameObject.Find("mainCamRoot").GetComponent<follower>();
		if (camFollower) { camFollower.target = olio.transform; }
		if ((UnityEngine.Application.loadedLevelName == "desert")) { olio.AddComponent(typeof(lapCounterPlayer)); }
		if ((UnityEngine.Application.loadedLevelName == "beach")) { olio.AddComponent(typeof(SpeedingValue)); }
		if ((UnityEngine.Application.loadedLevelName == "hockey")) { olio.AddComponent(typeof(pushRB)); }
	}
}
