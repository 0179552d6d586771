/*
 * Turns this object about its local y axis to plus or minus tiltAngle while right or left is held,
 * and back to straight otherwise, easing at a rate of smooth. It does nothing while the root is
 * tagged Parked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tiltTires : MonoBehaviour
{
    public float smooth = 2.0f;
    public float tiltAngle = 30.0f;
    public float tilttaus;
	public GameObject myRoot = null;


    public void Start()
    {
        // The root is the grandparent when one exists, otherwise the parent.
        if(!myRoot && transform.parent.parent) myRoot = transform.parent.parent.gameObject;
        if(!myRoot) myRoot = transform.parent.gameObject;
    }
	
	public void Update(){
		if (myRoot.tag == "Parked") return; //no tilting if in parking mode 

        // Right is checked first, so it wins when both buttons are held.
        if (getButtons.right) tilttaus = 1;
        else if (getButtons.left) tilttaus = -1;
        else tilttaus = 0;

		float tiltAround = tilttaus * tiltAngle; //around z-axis
        Quaternion target = Quaternion.Euler(0, tiltAround, 0);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
	}

}
