using System;
using UnityEngine;

[System.Serializable]
public class tankAInavmesh : MonoBehaviour
{
    public UnityEngine.NavMeshAgent navMeshComponent; //NavMeshAgent component section
    public Transform player;
    bool bump;
    public GameObject exploPrefab;
    public ParticleSystem smokePrefab, suuliekki;
    public float tracingFrequency = 2; //frequency of tracing
    public int moveSpeed = 6; //moving speed of the tank
	public Transform gunEnd;
	public GameObject ammus;
	public Transform tykki;
    public float fireRate = .15f; //How fast the tank tower fires shells
    private float lastShot = 0;
    public bool firing;
    private float dist;
    public float shootDist = 6;
    public float damping = 6.0f;
    public bool smooth = true;
    private Vector3 lookPos;
    private Quaternion rotation;

    public void  Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        if(!navMeshComponent) navMeshComponent = gameObject.GetComponent(typeof(UnityEngine.NavMeshAgent)) as UnityEngine.NavMeshAgent;
        if(!smokePrefab) smokePrefab = gameObject.GetComponent(typeof(ParticleSystem)) as ParticleSystem;
        GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -1.5f, 0.2f);
        navMeshComponent.speed = moveSpeed; //the speed of the tank moving towards the destination
        Enemy.Calculate(1); 
    }

    public void Update()
    {
        if (this.bump || Score.gameOver)
        {
            if(navMeshComponent) navMeshComponent.speed = 0;  /// no speed
        }
        else
        {
            TracePlayer();
            ShootPlayer();
        }
    }

    public void  TracePlayer()
    {
        navMeshComponent.speed = moveSpeed;
        if(player == null) player = Score.target;
        navMeshComponent.destination = player.position; //the agent will keep tracking the player's position while he moves
        navMeshComponent.updateRotation = true; //if true, the tank's transform component will be updated and it will rotate 

        var desiredVec = this.player.position - this.transform.position;
        var angle = Vector3.Angle(desiredVec, this.transform.forward); //Get the angle between trans.position and player.position
        if (angle < 45)
            navMeshComponent.updatePosition = true;
        else
            navMeshComponent.updatePosition = false; //if false, the tank's transform component's position won't be updated but it will keep rotating.
    }

    public void ShootPlayer()
    {
        Vector3 amm = this.player.position - this.transform.position;
        this.dist = amm.sqrMagnitude; //We get the squared distance between the player and the tank

        if (this.dist < this.shootDist * this.shootDist && this.dist > -(this.shootDist * this.shootDist))
            this.firing = true; //if the distance is close enough, the tank will start firing
        else
            this.firing = false; 

        if (this.firing == true)
            Fire();
    }

    public void Fire()
    {
        navMeshComponent.speed = 0; ///no speed while firing
        navMeshComponent.updateRotation = false; ///no rotation while firing

        if (Time.time > fireRate + lastShot)
        {
            if(suuliekki) suuliekki.Play();
            GameObject ammo = null; 
			ammo = Instantiate(ammus, gunEnd.position, tykki.rotation) as GameObject; //We shoot a shell
            Physics.IgnoreCollision(ammo.GetComponent<Collider>(), GetComponent<Collider>()); //enemy tank shells pass through the enemy tank
            lastShot = Time.time;
        }
    }

    public void Bump()
    {
        smokePrefab.Play();
    }

	public void LateUpdate () {
		if(Score.gameOver || bump)return;
	    if (player) 
          if(smooth) {
		  lookPos = player.position - transform.position;
		  lookPos.y = 0;
		  rotation = Quaternion.LookRotation(lookPos);
		  tykki.rotation = Quaternion.Slerp(tykki.rotation, rotation, Time.deltaTime * damping);
		  }  
		  else {
		 tykki.LookAt(player);
		  }   
	}
}
