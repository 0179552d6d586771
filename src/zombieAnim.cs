/*
 * Plays the resurrection clip at start, then each frame crossfades a locomotion clip and eases the
 * NavMeshAgent speed according to the speeding tier. speeding is set to 3 in Start and nothing
 * here changes it, so the walk branch runs every frame. zombieType records the state that was
 * chosen last.
 */
using UnityEngine;
[System.Serializable]
public class zombieAnim : MonoBehaviour
{
	public float walkSpeed = 2;
	public float jogSpeed = 4;
	public float runSpeed = 6;
	public float walkAnimSpeed = 1.5f;
	public float jogAnimSpeed = 1.5f;
	public float runAnimSpeed = 1.5f;
	private int speeding;
	
	public string idleAnim = "les_idle";
	public string walkAnim = "les_walk";
	public string jogAnim = "les_jog";
	public string runAnim = "les_run";
	public string resurrectAnim = "les_resurrection";
	public NavMeshAgent navmesh;
	
	
	public string zombieType = "walker";
	
	private Animation anim;
	public void Start ()
	{
		anim = GetComponent<Animation>();
		speeding = 3;
		
		if(!navmesh) navmesh = gameObject.GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
		
		anim.Stop();
		anim[walkAnim].speed = walkAnimSpeed;
		anim[jogAnim].speed = jogAnimSpeed;
		anim[runAnim].speed = runAnimSpeed;
		anim[resurrectAnim].speed = 0.75f;
		// On layer 1 the resurrection clip takes precedence over the layer-0 locomotion
		// crossfades, so it plays out over them.
		anim[resurrectAnim].layer = 1;
		
		anim.Play(resurrectAnim);
	
	}
	public void Update ()
	{
	ChangeSpeed();
		
	}
	
	public void ChangeSpeed() {
	
	// The tiers are: 2 or more walks, 1 jogs, 0 runs. Negative values match no branch.
	if(speeding >= 2){
		anim.CrossFade(walkAnim,0.3f);
		// The Lerp factor is deltaTime, so at 60 fps a walker starting at speed 0 reaches about
		// 0.033 on the first frame.
		navmesh.speed = Mathf.Lerp(navmesh.speed, walkSpeed, Time.deltaTime);
		zombieType = "walker";
		}
		
	if(speeding == 1) { 
		anim.CrossFade(jogAnim,0.3f);
		navmesh.speed = Mathf.Lerp(navmesh.speed, jogSpeed, Time.deltaTime);
		zombieType = "jogger";
		}
	if(speeding == 0 ) { 
		anim.CrossFade(runAnim,0.3f); 
		navmesh.speed = Mathf.Lerp(navmesh.speed, runSpeed, Time.deltaTime);
		zombieType = "runner";
		}
		
	// This check comes after the tier branches, so arriving within stopping distance overrides
	// both the clip and the speed with idle.
	if(navmesh.remainingDistance <= navmesh.stoppingDistance) { 
		anim.CrossFade(idleAnim,0.3f); 
		navmesh.speed = Mathf.Lerp(navmesh.speed, 0, Time.deltaTime);
		zombieType = "stopper";
		}
	}

	
	
}
