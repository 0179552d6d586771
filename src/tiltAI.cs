/*
 * Leans the object into turns from its change in yaw since the last frame: a turn of 0.5 to 20
 * degrees gives a full tiltAngle roll in that direction, and anything else eases back to level.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tiltAI : MonoBehaviour
{
    public Vector3 prevRot;
    public float deltaRot;
    public float smooth = 2.0f;
    public float tiltAngle = 30.0f;
    public float tilttaus;
    public bool disabled;

    public void Start()
    {
        prevRot = transform.eulerAngles;
    }   
 
	public void Update()
	{
        if (disabled) return;
		deltaRot = transform.eulerAngles.y - prevRot.y;
        // Wraps the difference into the range -180 to 180. For example, a step from 359 to 1 gives
        // -358, which becomes 2, a small right turn.
        if (deltaRot > 180) deltaRot -= 360;
        if (deltaRot < -180) deltaRot += 360;
        // Changes of 20 degrees or more in one frame count as no turn, so the object levels out.
        if (deltaRot > 0.5f && deltaRot < 20) tilttaus = 1;
        else if (deltaRot < -0.5f && deltaRot > -20) tilttaus = -1;
        else tilttaus = 0;

		float tiltAround = tilttaus * tiltAngle; //around z-axis
        Quaternion target = Quaternion.Euler(0, 0, tiltAround);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
		prevRot = transform.eulerAngles;
	}

}
