/*
 * Rolls this object about its local z axis toward getButtons.steer times tiltAngle, easing there
 * at a rate of smooth, and skips this whenever the root vehicle is tagged Parked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tilt : MonoBehaviour
{
    public float smooth = 2.0f;
    public float tiltAngle = 30.0f;
    public float tilttaus;
    public GameObject myRoot = null;
 
	public void Start()
	{
        // The root is the grandparent when one exists, otherwise the parent. If there is neither,
        // the component removes itself so Update never runs without a root.
        if (!myRoot && transform.parent != null && transform.parent.parent != null) myRoot = transform.parent.parent.gameObject;
        if (!myRoot && transform.parent != null) myRoot = transform.parent.gameObject;
        if (!myRoot) Destroy(this);
    }

	public void Update()
	{
        if (myRoot != null && myRoot.tag == "Parked") return; //no tilting if in parking mode

		// Both branches take the analog steer value, so the roll stays proportional. When neither
		// button is held, the object levels out.
		if(getButtons.right) tilttaus = getButtons.steer; 
        else if(getButtons.left) tilttaus = getButtons.steer;
        else tilttaus = 0;

		float tiltAround = tilttaus * tiltAngle; //around z-axis
        Quaternion target = Quaternion.Euler(0, 0, tiltAround);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
 
	}

}
