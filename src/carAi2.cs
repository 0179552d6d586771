/*
 * Drives an AI car by steering toward a NavMeshAgent's desired velocity while moving its own
 * transform, with friction-based sliding and skid particles. Start records the spawn pose, waits
 * briefly, then repeatedly runs TracePlayer to set the agent's destination: the player, the start
 * point, or a waypoint that Way writes into player. Each Update steers from the goLeft/goRight
 * flags that AimPlayer set on the previous frame, then refreshes them. CheckObstacles casts a ray
 * ahead so the car slows down. A collision starts either the Respawn coroutine or Bump, and the
 * shared bump flag stops steering and tracing while either is in effect.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class carAi2 : MonoBehaviour
{

    /// <summary>
    /// When true, a crash calls Score.Add(1) and Enemy.Calculate(-1); Start calls
    /// Enemy.Calculate(1) for every car, police or not.
    /// </summary>
    public bool isPolice;
    /// <summary>
    /// Chooses what a collision does: the Respawn coroutine (the car returns to startpoint) or Bump
    /// (the car is wrecked for good).
    /// </summary>
    public bool respawn = true;

    private Vector3 crashSpot;
    private Quaternion crashRotation;

    /// <summary>
    /// Prefab left at the crash pose; in Respawn the copy also receives SetPaint with myPaint.
    /// </summary>
    public GameObject crashedCar;
    public Vector3 startpoint;
    private Quaternion startrot;
    public float collisionRadius = 1.1F;

    public NavMeshAgent navMeshComponent;

    /// <summary>
    /// Read once when Start calls InvokeRepeating, so changing it later doesn't alter the running
    /// repeat interval.
    /// </summary>
    public float tracingFrequency = 0.1F;
    /// <summary>
    /// True while crashed or respawning; Update and TracePlayer do nothing and OnCollisionEnter
    /// starts no second crash.
    /// </summary>
    private bool bump;
    public bool useWaypoints;

    public GameObject exploPrefab;
    public Transform[] waypoints;
    /// <summary>
    /// Index into waypoints; Way wraps it to 0 after the last entry.
    /// </summary>
    private int currentWaypoint = 0;
    public float closeDist = 2.0F;

    public float sight = 6;
    public bool facingObstacle;

    public float top = 7;
    public float right = 12;
    public float bottom = -7;
    public float left = -12;

    /// <summary>
    /// Way overwrites this with the current waypoint, so with useWaypoints the agent heads for
    /// waypoints instead.
    /// </summary>
    public Transform player;
    public bool noSkidmarks;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    public int skidParticleRate = 15;
    private float turnAngle;

    private Vector3 curVel = Vector3.zero;
    private float steer;
    private float initSpeed;

    public bool goRight;
    public bool goLeft;

    public float speed = 5;
    public float acceleration = 1.1F;
    public float deceleration = 0.1F;
    /// <summary>
    /// Serves both as the steer easing rate and as a factor in the yaw rate.
    /// </summary>
    public float turnSpeed = 180;
    public bool smoothRotate = true;
    /// <summary>
    /// Vector3.Angle returns 0 to 180, so only the upper bound matters in Update's checks.
    /// </summary>
    public float angleLimit = 81;
    public float aimLimit = 0.5F;
    public int rotationMultiplier = 30;
    /// <summary>
    /// Overwritten in Start with friction; Update eases friction back to this when not sliding.
    /// </summary>
    private float initFriction = 1.0F;
    public float sideFriction = 0.99F;
    public float friction = 1.0F; 
    public int myPaint;
    private Component[] children;
    
    private Rigidbody rb;

    /// <summary>
    /// Holds Update off during Start's 0.4 s delay.
    /// </summary>
    public bool wait = false;

    public IEnumerator Start(){
		wait = true;
        // Renderers are collected once; Visibility toggles these.
        children = GetComponentsInChildren(typeof(Renderer));
        rb = GetComponent<Rigidbody>();

        //store start:
        startpoint = transform.position;
        startrot = transform.rotation;
		
		Enemy.Calculate(1);
		// The int overload of Random.Range excludes 95, so the priority is 60 to 94, which varies
		// how cars give way to each other.
		navMeshComponent.avoidancePriority = UnityEngine.Random.Range (60, 95);

        // With no player assigned, a Player-tagged object must exist here.
        if(!player)
            player = GameObject.FindWithTag("Player").transform;

        // Baselines that Update eases speed and friction back toward.
        initSpeed = speed;
        initFriction = friction;

        yield return new WaitForSeconds(.4F);
		wait = false;

        //begin chasing
        InvokeRepeating("TracePlayer", .1F, tracingFrequency);

    }

    /// <summary>
    /// Uses the flags AimPlayer set on the previous frame, so steering lags aiming by one frame.
    /// </summary>
    public void Update ()
    {
        if(wait)
            return;
 
        //Stop acting if hit:
        if(bump)
        {
            goRight = false;
            goLeft = false;

        } else{

            var angle = Vector3.Angle(curVel, transform.forward);
    
            if(goRight)
            {
    
                // Mathf.Lerp clamps t at 1, so with turnSpeed 180 any frame longer than about 5.6
                // ms (1/180 s) makes steer jump straight to 1.
                steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed);
                if(angle < angleLimit && angle > -angleLimit){
                    // While turning with slip under angleLimit, friction eases toward
                    // steer²·sideFriction, e.g. 0.99 at steer 1; past the limit it recovers toward
                    // initFriction.
                    friction = Mathf.Lerp(friction, steer*steer* sideFriction, Time.deltaTime * deceleration);
                }else{
                    //stable rotation
                    friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
                }
                    
            }else if(goLeft)
            { 
    
                // Mirror of the right turn, easing steer toward -1.
                steer = Mathf.Lerp(steer, -1, Time.deltaTime * turnSpeed);

                if(angle < angleLimit && angle > -angleLimit){
                    friction = Mathf.Lerp(friction, steer*steer * sideFriction, Time.deltaTime * deceleration);
                }else{
                    //stable rotation
                    friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
                }
                
            }else
            {
                
                // Without smoothRotate, steer snaps to 0 when neither flag is set.
                if(smoothRotate)
                    steer = Mathf.Lerp(steer, 0, Time.deltaTime * turnSpeed);
                else
                    steer = 0;

                friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
            }

            // Yaw rate in degrees per second is steer·turnSpeed·rotationMultiplier, e.g. 1·180·30
            // = 5400.
            turnAngle = (steer*turnSpeed);
            transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * rotationMultiplier);

            //smooth transition between rotation angle and facing direction
            //the more the car is sideways, the smaller the friction
            var sideMove = transform.forward * friction;

            // curVel approaches forward·friction at a rate of friction² per second, so lower
            // friction gives both a smaller target and a slower catch-up, letting the car keep
            // sliding along its old direction.
            curVel = Vector3.Lerp(curVel, sideMove, friction*friction*Time.deltaTime);
 
            //Slow down when the game is over or when facing an obstacle
            if(Score.gameOver)
                speed = Mathf.Lerp(speed, 4, Time.deltaTime);
            else if(facingObstacle)
                speed = Mathf.Lerp(speed, 2, Time.deltaTime);
            else
                speed = Mathf.Lerp(speed, initSpeed, Time.deltaTime);
    
            if(!noSkidmarks) {
                // Skids when |steer| exceeds 0.7 and curVel's length is at least 0.8·friction;
                // comparing squares avoids a square root, e.g. friction 1 needs sqrMagnitude ≥
                // 0.64.
                if ((steer > 0.7f || steer < -0.7f) && curVel.sqrMagnitude >= friction*0.8F*(friction*0.8F)) {
                    skidRight.emissionRate = skidParticleRate;
                    skidLeft.emissionRate = skidParticleRate;
                }
                else {
                    skidRight.emissionRate = 0;
                    skidLeft.emissionRate = 0;
                }
            }
            //Move
            transform.Translate(curVel * speed * Time.deltaTime, Space.World);
    
            //check for obstacles
            CheckObstacles();

            //check for waypoints
            if(useWaypoints)
                Way();
 
            //aim for target
            AimPlayer();
        }
         
    }
 
    /// <summary>
    /// Only sets the destination; AimPlayer reads the agent's desiredVelocity to steer.
    /// </summary>
    public void TracePlayer ()
    {
        // While crashed or blocked, the previous destination stays in place.
        if(bump || facingObstacle)
            return;
     
        //Target is navigated with the nav mesh agent
        //The velocity will point towards the nextPosition, or player
        if(Score.gameOver && !useWaypoints){
            if(navMeshComponent)
                navMeshComponent.destination = startpoint;
        }else if(navMeshComponent)
            navMeshComponent.destination = player.position;
    }
 
    /// <summary>
    /// Compares squared distances, e.g. closeDist 2 advances once the waypoint is within 2 units
    /// (sqrMagnitude &lt; 4).
    /// </summary>
    public void Way ()
    {
        var direction = waypoints[currentWaypoint].position - transform.position;
        var distance = direction.sqrMagnitude;
         
        //if waypoint close enough, go to next
        if(distance < closeDist*closeDist)
        {
            if(currentWaypoint < waypoints.Length - 1)
                currentWaypoint++;
            else
                currentWaypoint = 0;
        }
 
        // The original player reference is lost once waypoints are used.
        player = waypoints[currentWaypoint];
    }
 
    public void AimPlayer ()
    {
        // A zero desiredVelocity (no path) makes Vector3.Angle return 0, which clears both flags.
        var targetDir = navMeshComponent.desiredVelocity;
        Debug.DrawRay (transform.position, targetDir, Color.green);
        // Cross(target, forward).y is positive when the target is to the left, e.g. target
        // (-1,0,0) and forward (0,0,1) give 1, so a positive angleDir sets goLeft.
        var angleDir = Vector3.Angle(targetDir, transform.forward);
         
        //direction through cross product 
        if (Vector3.Cross(targetDir, transform.forward).y < 0)
            angleDir = -angleDir;
         
        //the angles match, time to stop
        if(angleDir > aimLimit)
        {
            goLeft = true;
            goRight = false;
        } else if(angleDir < -aimLimit)
        { 
            goRight = true;
            goLeft = false; 
        } else{
            goRight = false;
            goLeft = false;
        }
    }
     
    public void CheckObstacles ()
    {
        Debug.DrawRay (transform.position, transform.forward*sight, Color.blue);
        // Reset every frame, so it only stays true while the ray keeps hitting something within
        // sight.
        facingObstacle = false; 
        RaycastHit hit = new RaycastHit();
        //cast a ray until sight distance
        if (Physics.Raycast(transform.position, transform.forward, out hit, sight))
        {
            print(gameObject.name + " sees obstacle");
            facingObstacle = true;
            
        }
    }
     
    public void OnCollisionEnter (Collision collision)
    {

      	// Layer 11 is the layer Bump gives wreck parts, so leftover parts cause no further
      	// crashes.
      	if(collision.gameObject.layer == 8 || collision.gameObject.layer == 11)
            return;
             
            // Tells an Explodable object to blow up, whether or not it has a Splode receiver.
            if(collision.gameObject.tag == "Explodable")
                collision.gameObject.SendMessage("Splode",0, SendMessageOptions.DontRequireReceiver);

            if(!bump){
                if(respawn)
                    StartCoroutine(Respawn());
                else
                    Bump();
            }
    }
 
    //ignore public Collider functions
    public void CollisionCheck (Vector3 location, float radius) {}
     
    /// <summary>
    /// Launches the car upward, releases its constraints and leaves a wreck or tags its parts; bump
    /// is never cleared here.
    /// </summary>
    public void Bump ()
    {
        bump = true;
        //add jump force
        rb.AddForce(Vector3.up*800);
        
        //stop skiding
        skidRight.emissionRate = 0;
        skidLeft.emissionRate = 0;

        // Unparented so the skid emitters stay behind if the car is removed.
        skidRight.transform.parent = null;
        skidLeft.transform.parent = null;
        
        //give points for crashing
        if(isPolice){
            Score.Add(1);
            Enemy.Calculate(-1);
        }

        //enable physics anyway
        rb.constraints = RigidbodyConstraints.None;

        // A non-respawning car is tagged Explodable, so a later hit from another car sends it
        // Splode.
        if(!respawn){
            gameObject.AddComponent(typeof(explode));
            gameObject.tag = "Explodable";
        }

        if(exploPrefab)
            Instantiate(exploPrefab,  transform.position, Quaternion.Euler(-90,0,0));

        //do the crash
        if(crashedCar)
            Instantiate(crashedCar, transform.position, transform.rotation);

        else { //destroy parts
            // Parts get layer 11, which OnCollisionEnter ignores.
            foreach(Transform part in this.transform){
                part.gameObject.tag = "Score";
                part.gameObject.layer = 11;
            }
            //destroy script
            gameObject.AddComponent(typeof(destroySoon));
            // Removes only this component; the GameObject is left to destroySoon. When crashedCar
            // is set this branch doesn't run, the script stays, and bump keeps Update idle.
            Destroy(this);
        }
    }
    
    public void Visibility ( bool show )
    {
        foreach(Renderer rendu in children)
            rendu.GetComponent<Renderer>().enabled = show;
    }

    //respawn on predefined path
    public IEnumerator Respawn () {
        // Set first so Update, TracePlayer and OnCollisionEnter stop during the respawn.
        bump = true;

        //if visible, the respawn looks weird
        Visibility(false);

        //no collisions, temporarily
        if(GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;
        // Kinematic so physics doesn't fight the teleport to startpoint.
        rb.isKinematic = true;
        
        if(isPolice){
            // PlayerPrefs persists between sessions, so the achievement message goes out only on
            // the first police crash ever recorded.
            if (!PlayerPrefs.HasKey("OfficerDown")){
                PlayerPrefs.SetInt("OfficerDown", 1);
                gameObject.SendMessage("SubmitAchievement","achievement_officer_down", SendMessageOptions.DontRequireReceiver);
            }
        
            Score.Add(1);
            Enemy.Calculate(-1);
        }
        //agent off while respawning
        if (navMeshComponent != null)
            navMeshComponent.enabled = false; 
        //let the player hear this event
        if(GetComponent<AudioSource>())
            GetComponent<AudioSource>().Play();

        //optional effect
        if(exploPrefab)
            Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));

        //leave the wrecked car behind
        if(crashedCar)
        {
            GameObject kolariauto = Instantiate(crashedCar, transform.position, transform.rotation) as GameObject;
            kolariauto.SendMessage("SetPaint", myPaint, SendMessageOptions.DontRequireReceiver);
        }

        //respawn at start
        transform.position = startpoint;
        transform.rotation = startrot;

        // player still points at the last waypoint until Way runs again.
        currentWaypoint = 0;

        //let go
        float odotus = UnityEngine.Random.Range(0.6f, 2.2f);
        // A random 0.6 to 2.2 s pause keeps respawned cars apart.
        yield return new WaitForSeconds(odotus);
        navMeshComponent.enabled = true;
        // Clears the stale path; the next TracePlayer call sets a new destination.
        navMeshComponent.ResetPath();

        if(GetComponent<Collider>())
            GetComponent<Collider>().enabled = true;
        rb.isKinematic = false;
        // Cleared last so Update resumes only after the collider and physics are back.
        bump = false;
        Visibility(true);
    }

    /// <summary>
    /// Stops the skid emitters, schedules them for destroySoon and detaches them so they outlive
    /// the car.
    /// </summary>
    public void Destroyed(){
        //special case: self destruct from explode function
        skidRight.emissionRate = 0;
        skidLeft.emissionRate = 0;
        skidRight.gameObject.AddComponent(typeof(destroySoon));
        skidLeft.gameObject.AddComponent(typeof(destroySoon));
        skidRight.transform.parent = null;
        skidLeft.transform.parent = null;
    }

    /// <summary>
    /// Stored value is later sent as SetPaint to the wreck spawned in Respawn.
    /// </summary>
    public void MyPaint(int paintti){
        myPaint = paintti;
    }

}
