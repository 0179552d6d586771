/*
 * Drives a walking character and cycles it through ragdoll falls and recoveries. Each frame,
 * Update blends steering, speed and a friction value from horizontal input, moves the body along a
 * smoothed velocity, and picks an idle, walk or jog animation by speed. A crash sets the bump
 * flag. Bump then starts Ragdoll, which frees the armature bones; after two seconds UnRagdoll
 * pulls each bone back to the pose captured in Start, and one second later Animate locks the bones
 * again. Touching an object tagged Parked hands control and the camera to that car and destroys
 * the character. The fallen flag stops movement and collision handling while the ragdoll cycle
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class humanCtrl1 : MonoBehaviour
{
	public Transform ragdoll;

	private float initFriction = 1f;

	/// <summary>
	/// Used twice in Update: as the length of the target velocity and as the rate at which curVel
	/// eases toward it, so a lower value means both a slower and a weaker push.
	/// </summary>
	public float friction = 1f;

	public float sideFriction = 0.99f;

	public float speed = 5f;

	private float initSpeed;

	public float acceleration = 1.1f;

	public float deceleration = 0.1f;

	public float turnSpeed = 6f;

	public float angleLimit = 81f;

	public bool smoothTurn = true;

	public bool noSkidmarks;

	public ParticleSystem skidRight;

	public ParticleSystem skidLeft;

	/// <summary>
	/// Set by collisions or Blocker and read by the next Update, which calls Bump.
	/// </summary>
	private bool bump;

	public GameObject exploPrefab;

	public float rayLength = 1.5f;

	public string hitName;

	public bool grounded;

	private float turnAngle;

	/// <summary>
	/// Smoothed world-space direction of travel; Update multiplies it by speed to get each frame's
	/// displacement.
	/// </summary>
	private Vector3 curVel = Vector3.zero;

	/// <summary>
	/// Steering amount that eases toward -1, 0 or 1 depending on input.
	/// </summary>
	private float steer;

	private string levelScore;

	private string levelTime;

	public float distToGround;

	public string walkAnim = "driver_walk";

	public string idleAnim = "driver_idle";

	public string jogAnim = "driver_jog";

	private Component[] allChildren;

	/// <summary>
	/// True from the start of Ragdoll until Animate runs, so Update and OnCollisionEnter do nothing
	/// while the body is loose.
	/// </summary>
	private bool fallen;

	public Transform armature;

	/// <summary>
	/// Pose of every transform under armature, captured in Start. It is indexed in
	/// GetComponentsInChildren order, and UnRagdoll depends on that same order to pair bones with
	/// their entries.
	/// </summary>
	public Vector3[] positions;

	public Quaternion[] rotations;

	public int i;

	/// <summary>
	/// Index of the transform named Armature within positions; UnRagdoll overwrites that entry with
	/// the character's current location.
	/// </summary>
	public int armatureRoot;

	public bool cheatEnabled;

	public virtual void Start()
	{
		// Samples the idle clip at time zero so the armature stands in idle pose before Start
		// snapshots it. The clip state is then disabled again.
		AnimationState animationState = GetComponent<Animation>()["driver_idle"];
		animationState.enabled = true;
		animationState.weight = 1f;
		animationState.normalizedTime = 0f;
		GetComponent<Animation>().Sample();
		animationState.enabled = false;
		i = 0;
		allChildren = armature.GetComponentsInChildren(typeof(Transform));
		// Counts the transforms, so i ends equal to the array length and sizes both snapshot
		// arrays.
		foreach (Component child in allChildren)
		{
			i++;
		}
		positions = new Vector3[i];
		rotations = new Quaternion[i];
		i = 0;
		foreach (Transform bone in allChildren)
		{
			if (bone.gameObject.name == "Armature")
			{
				armatureRoot = i;
			}
			// Stores world-space values, so the rise targets are wherever each bone stood at level
			// start. The root bone is the exception, because UnRagdoll overwrites its entry.
			positions[i] = bone.position;
			rotations[i] = bone.rotation;
			i++;
		}
		GetComponent<Animation>().Play(idleAnim);
		if (!PlayerPrefs.HasKey("ZombieKillCount"))
		{
			PlayerPrefs.SetInt("ZombieKillCount", 0);
		}
		levelScore = Application.loadedLevelName + "_score";
		levelTime = Application.loadedLevelName + "_time";
		Score.gameOver = false;
		Score.newRecord = false;
		// Lowers the centre of mass so the rigidbody resists tipping.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0f, -1.5f, 0.2f);
		if (this.GetComponent<Collider>())
		{
			// Half the collider's height; GroundCheck uses it to size its downward ray.
			distToGround = this.GetComponent<Collider>().bounds.extents.y;
		}
		// The inspector speed becomes the cap, and the character starts from rest. With the
		// defaults (5 and an acceleration of 1.1) it reaches full speed after about 4.5 seconds
		// without steering.
		initSpeed = speed;
		speed = 0f;
		initFriction = friction;
	}

	public virtual void Cheat()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("o") && !fallen)
		{
			StartCoroutine_Auto(Ragdoll());
		}
		Score.gameStarted = false;
		if (!Score.gameStarted)
		{
			Score.time = 0f;
		}
		if (!fallen)
		{
			if (bump)
			{
				Bump();
			}
			if (Score.gameOver)
			{
				StartCoroutine_Auto(ManualRestart());
			}
			if (!bump && !core.isPaused)
			{
				if (Input.GetKeyDown("c"))
				{
					Cheat();
				}
				if (cheatEnabled)
				{
					transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * 15f);
					transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * 3f);
				}
				GroundCheck();
				// Vector3.Angle returns 0 to 180 degrees. Above angleLimit (81 by default) the
				// heading has swung far from the travel direction, and friction recovers toward
				// its initial value instead of dropping.
				float headingAngle = Vector3.Angle(curVel, transform.forward);
				// Either the on-screen right button or a positive axis counts as steering right.
				if (getButtons.right || !(Input.GetAxis("Horizontal") <= 0f))
				{
					// While Score.poisoned is set, steering is inverted.
					if (!Score.poisoned)
					{
						steer = Mathf.Lerp(steer, 1f, Time.deltaTime * turnSpeed);
					}
					else
					{
						steer = Mathf.Lerp(steer, -1f, Time.deltaTime * turnSpeed);
					}
					if (headingAngle >= angleLimit || headingAngle <= -angleLimit)
					{
						friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
					}
					else
					{
						// The target friction is steer squared times sideFriction. For example,
						// steer 1 gives 0.99, while steer 0.5 gives 0.2475, which loosens grip in
						// half turns.
						friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
					}
					// Turning bleeds speed, but never below 0.6.
					if (speed <= 0.6f)
					{
					}
					else
					{
						speed -= Time.deltaTime * deceleration;
					}
				}
				else if (getButtons.left || !(Input.GetAxis("Horizontal") >= 0f))
				{
					if (!Score.poisoned)
					{
						steer = Mathf.Lerp(steer, -1f, Time.deltaTime * turnSpeed);
					}
					else
					{
						steer = Mathf.Lerp(steer, 1f, Time.deltaTime * turnSpeed);
					}
					if (headingAngle >= angleLimit || headingAngle <= -angleLimit)
					{
						friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
					}
					else
					{
						friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
					}
					if (speed <= 0.6f)
					{
					}
					else
					{
						speed -= Time.deltaTime * deceleration;
					}
				}
				else
				{
					if (smoothTurn)
					{
						steer = Mathf.Lerp(steer, 0f, Time.deltaTime * turnSpeed);
					}
					else
					{
						steer = 0f;
					}
					friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
					// With no steering input, speed climbs by acceleration per second until it is
					// clamped at initSpeed.
					if (speed >= initSpeed)
					{
						speed = initSpeed;
					}
					else
					{
						speed += Time.deltaTime * acceleration;
					}
				}
				// Rotation per second is turnAngle × 30. With steer 1 and turnSpeed 6 the
				// character turns 180 degrees per second.
				turnAngle = steer * turnSpeed;
				if (!grounded)
				{
					// In the air, speed decays toward zero and no turning or velocity update
					// happens.
					speed = Mathf.Lerp(speed, 0f, Time.deltaTime * deceleration);
				}
				if (grounded)
				{
					if (!bump)
					{
						transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * 30f);
						Vector3 targetVel = transform.forward * friction;
						// curVel eases toward forward × friction at a rate of friction² per
						// second. With friction 1 at 60 fps it closes about 1.7% of the gap each
						// frame.
						curVel = Vector3.Lerp(curVel, targetVel, friction * friction * Time.deltaTime);
						if (!noSkidmarks)
						{
							// Skid particles emit during hard steering (beyond ±0.7) or while
							// curVel is still shorter than 80% of its target length. The test
							// compares squared lengths.
							if (steer > 0.7f || steer < -0.7f || !(curVel.sqrMagnitude >= friction * 0.8f * (friction * 0.8f)))
							{
								skidRight.emissionRate = 30f;
								skidLeft.emissionRate = 30f;
							}
							else
							{
								skidRight.emissionRate = 0f;
								skidLeft.emissionRate = 0f;
							}
						}
					}
				}
				// The final displacement is curVel × speed × deltaTime, applied in world space so
				// the body's rotation does not affect it.
				transform.Translate(curVel * speed * Time.deltaTime, Space.World);
				if (transform.position.y < -5f)
				{
					Debug.Log("fell through ground in: " + transform.position);
					bump = true;
					Bump();
				}
				// The walk clip plays faster as the character walks faster; for example, speed 1
				// plays it at 1.2×.
				GetComponent<Animation>()[walkAnim].speed = speed * 1.2f;
				GetComponent<Animation>()[jogAnim].speed = 1.7f;
				// Speed above 0.1 and below 1.8 walks. Speed of 0.1 or less falls to the idle
				// branch, and 1.8 or more jogs.
				if (!(speed <= 0.1f) && !(speed >= 1.8f))
				{
					GetComponent<Animation>().CrossFade(walkAnim, 0.2f);
				}
				else if (speed < 1.8f)
				{
					GetComponent<Animation>().CrossFade(idleAnim, 0.2f);
				}
				else
				{
					GetComponent<Animation>().CrossFade(jogAnim, 0.2f);
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (fallen)
		{
			return;
		}
		// Anything not on layer 8 and not tagged Score or Parked counts as a crash; Update turns
		// the flag into a ragdoll on its next frame.
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score" && collision.gameObject.tag != "Parked")
		{
			bump = true;
		}
		else if (collision.gameObject.tag == "Parked")
		{
			this.GetComponent<Collider>().enabled = false;
			gameObject.tag = "Score";
			collision.gameObject.tag = "Player";
			this.GetComponent<Rigidbody>().useGravity = false;
			this.GetComponent<Rigidbody>().isKinematic = true;
			carCtrl2 carCtrl = (carCtrl2)collision.gameObject.GetComponent(typeof(carCtrl2));
			carCtrl.parked = false;
			carCtrl.enabled = true;
			follower follower = (follower)GameObject.Find("mainCamRoot").GetComponent(typeof(follower));
			follower.target = collision.gameObject.transform;
			Score.gameStarted = true;
			this.enabled = false;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Sets the same flag as a crash, so the character ragdolls on the next Update.
	/// </summary>
	public virtual void Blocker()
	{
		bump = true;
	}

	public virtual void Bump()
	{
		// Clears the flag first so one crash produces one ragdoll. The skid emitters are
		// unparented and stay behind instead of following the body.
		if (bump)
		{
			bump = false;
			if (this.skidRight && this.skidLeft)
			{
				this.skidRight.transform.parent = null;
				this.skidLeft.transform.parent = null;
			}
			StartCoroutine_Auto(Ragdoll());
			Instantiate(exploPrefab, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Copies position, rotation and active state from src to dst, then recurses into dst's
	/// children. Each child is matched by name against src's direct children, and a child with no
	/// match keeps its own pose.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		foreach (Transform child in dst)
		{
			Transform srcChild = src.Find(child.name);
			if (srcChild)
			{
				humanCtrl1.CopyTransformsRecurse(srcChild, child);
			}
		}
	}

	public virtual void GroundCheck()
	{
		if (cheatEnabled)
		{
			grounded = false;
		}
		else
		{
			RaycastHit raycastHit = default(RaycastHit);
			// The ray starts 0.1 above the pivot and is 0.1 longer than distToGround, so it
			// reaches exactly distToGround below the pivot.
			if (Physics.Raycast(transform.position + new Vector3(0f, 0.1f, 0f), Vector3.down, out raycastHit, distToGround + 0.1f))
			{
				// A hit on anything not tagged Ground returns early and leaves grounded at its
				// previous value.
				if (!(raycastHit.collider.tag == "Ground"))
				{
					return;
				}
				hitName = raycastHit.collider.name;
				grounded = true;
			}
			else
			{
				grounded = false;
			}
		}
	}

	public virtual IEnumerator ManualRestart()
	{
		// Update starts this every frame while the game is over. It acts only on a fresh touch or
		// the r key, and only when the ad and share screens are closed.
		if (Score.adTime || Score.shareScreen)
		{
			yield break;
		}
		if (Input.touchCount < 1 || Input.GetTouch(0).phase != TouchPhase.Began)
		{
			if (!Input.GetKeyDown("r"))
			{
				yield break;
			}
		}
		Score.manualRestart = true;
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// The share-screen path waits 1 s, shows share buttons and calls Score.Restart, then reloads
	/// after 2.1 s more. The other path reloads after 1.6 s plus 1.2 s.
	/// </summary>
	public virtual IEnumerator Restart()
	{
		if (Score.shareScreen)
		{
			yield return new WaitForSeconds(1f);
			Score.shareButtons = true;
			Score.Restart();
			yield return new WaitForSeconds(2.1f);
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			yield return new WaitForSeconds(1.6f);
			Score.Restart();
			yield return new WaitForSeconds(1.2f);
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	/// <summary>
	/// Final step of the ragdoll cycle. It expects every transform under armature to carry a
	/// ragdollRise, stops each one and makes every bone rigidbody kinematic again. It then clears
	/// the flags and speed so Update resumes from rest.
	/// </summary>
	public virtual void Animate()
	{
		MonoBehaviour.print("on feet again.");
		foreach (Component bone in armature.GetComponentsInChildren(typeof(Transform)))
		{
			((ragdollRise)bone.gameObject.GetComponent(typeof(ragdollRise))).Deactivate();
			if (bone.GetComponent<Rigidbody>())
			{
				bone.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		bump = false;
		speed = 0f;
		fallen = false;
		GetComponent<Animation>().Play("driver_idle");
	}

	public virtual IEnumerator Ragdoll()
	{
		// Stopping the animation lets physics drive the bones once they become non-kinematic.
		MonoBehaviour.print("fall...");
		fallen = true;
		GetComponent<Animation>().Stop();
		Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
		foreach (Component bone in childit)
		{
			if (bone.GetComponent<Rigidbody>())
			{
				bone.GetComponent<Rigidbody>().isKinematic = false;
			}
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine_Auto(UnRagdoll());
	}

	public virtual IEnumerator UnRagdoll()
	{
		MonoBehaviour.print("unrag..");
		// The root target is moved to the character's current x and z at height 1, so the body
		// gets up where it stopped rather than at its start point.
		positions[armatureRoot] = new Vector3(transform.position.x, 1f, transform.position.z);
		Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
		i = 0;
		// i counts the bones in the same order as Start, so each bone is paired with the pose
		// stored at the same index.
		foreach (Component bone in childit)
		{
			if (bone.GetComponent<Rigidbody>())
			{
				bone.GetComponent<Rigidbody>().isKinematic = true;
			}
			((ragdollRise)bone.gameObject.GetComponent(typeof(ragdollRise))).Rise(positions[i], rotations[i]);
			i++;
		}
		yield return new WaitForSeconds(1f);
		Animate();
	}
}
