/*
 * Keeps a seated driver animated and replaces it with a separate ragdoll copy when the game ends.
 * Bump instantiates the ragdoll prefab, copies the driver's current pose onto it and hides the
 * driver's child objects. It then throws the chest bone with an impulse along the driver's up
 * direction plus a velocity that LateUpdate measures. ragdollMade keeps this to one ragdoll, even
 * though game over keeps raising the flag every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class humanCtrlDriver : MonoBehaviour
{
	public Transform ragdoll;

	public string walkAnim = "driver_walk";

	public string idleAnim = "driver_idle";

	public string jogAnim = "driver_jog";

	public string sitAnim = "driver_sit";

	public string sledgeAnim = "driver_potkukelkka";

	public bool playAnimSit = true;

	private bool bump;

	private bool ragdollMade;

	private Vector3 prevPos;

	/// <summary>
	/// Scaled per-frame displacement from LateUpdate. It stays zero unless measureVelocity is set.
	/// </summary>
	private Vector3 dir;

	public bool measureVelocity;

	public virtual void Start()
	{
		prevPos = transform.position;
		if (playAnimSit)
		{
			GetComponent<Animation>().Play(sitAnim);
		}
	}

	public virtual void Update()
	{
		if (Score.gameOver)
		{
			bump = true;
		}
		if (bump)
		{
			Bump();
		}
	}

	public virtual void Bump()
	{
		if (bump && !ragdollMade)
		{
			bump = false;
			ragdollMade = true;
			Transform ragdollCopy = (Transform)Instantiate(this.ragdoll, transform.position, transform.rotation);
			ragdollCopy.parent = null;
			// Copying the pose first makes the ragdoll start in the seated posture instead of the
			// prefab's default.
			humanCtrlDriver.CopyTransformsRecurse(transform, ragdollCopy);
			// Only the driver's direct children are deactivated. The root stays active, so this
			// component keeps running.
			foreach (Transform child in transform)
			{
				child.gameObject.SetActive(false);
			}
			Transform chest = ragdollCopy.Find("Armature/spine/chest");
			if (chest && chest.gameObject.GetComponent<Rigidbody>())
			{
				// The impulse direction is up plus dir, times 380. With dir zero it is a 380-unit
				// impulse straight up; forward motion tilts it along the travel direction.
				chest.gameObject.GetComponent<Rigidbody>().AddForce((transform.up + dir) * 380f, ForceMode.Impulse);
			}
			else
			{
				MonoBehaviour.print("chestbone not found");
			}
		}
	}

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
				humanCtrlDriver.CopyTransformsRecurse(srcChild, child);
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (this.measureVelocity)
		{
			// Displacement since the last frame times ten. For example, moving 0.05 in a frame
			// gives 0.5, so the value depends on frame rate.
			dir = transform.position - prevPos;
			dir *= 10f;
			prevPos = transform.position;
		}
	}
}
