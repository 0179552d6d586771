/*
 * Collisions with layers 8, 11, 14 and 15 are ignored. Touching the Player kills the zombie, and
 * an Enemy-tagged object kills it only when the relative speed is above 0.01. Kill gives the
 * score, the achievement message and the first stain only for player kills, and the other stain
 * otherwise. In both cases it then decrements the Zombie count and destroys the zombie.
 */
using UnityEngine;
[System.Serializable]
public class zombieKill : MonoBehaviour
{
public GameObject bloodStain;
public GameObject bloodStain2;
public float particleHeight = 0.01f;
public int particleRot = 90;
public int value;
private bool player;

public void  OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 11 || 
		collision.gameObject.layer == 14 || collision.gameObject.layer == 15) {return;} //if touch any of the except
	
		//if it's player, kill
		if (collision.gameObject.tag == "Player")
		{
		// The flag must be set before Kill so that Kill takes the scoring branch.
		player = true;
		Kill();
		return; }
		//if it's enemy, it has to collide with enough force
		else if (collision.gameObject.tag == "Enemy")
		{
		if (collision.relativeVelocity.magnitude > 0.01f) { Kill(); }
		else {		
		return; }
		}
		

	}
	
public void Kill()
	{

	if (player){
		// The message goes to this zombie's own components. DontRequireReceiver avoids an error
		// when none handles it.
		gameObject.SendMessage("IncrementZombieAchievement", SendMessageOptions.DontRequireReceiver);
		Score.ZombieScore(value);
		
		// The stain keeps the zombie's x and z but sits at the fixed world height particleHeight.
		if(bloodStain) Instantiate(bloodStain, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
		}
		else {
		if(bloodStain2) Instantiate(bloodStain2, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
		}
		Zombie.Calculate(-1);
		Destroy (gameObject);
			
	}
}
