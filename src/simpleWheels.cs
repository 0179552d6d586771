/*
 * Test car that applies the same motor torque to all four wheel colliders every frame and steers
 * the front pair from horizontal input. Start moves the rigidbody's centre of mass down 1.5 units
 * and forward 1 unit, which makes the car less likely to roll. The front wheels' steer angle is
 * turnSpeed times the input axis, so full input gives 15 degrees with the defaults.
 */
using System;
using UnityEngine;

[Serializable]
public class simpleWheels : MonoBehaviour
{
    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelBL;
    public WheelCollider wheelBR;



    public float highestSpeed = 50; // in meters per second

    public float lowSpeedSteerAngle = 10; // in degrees
    public float highSpeedSteerAngle = 1;

    public float decelerationSpeed = 10;


    public float maxTorque = 50;

    public float turnSpeed = 15;


    public virtual void Start(){
        
        GetComponent<Rigidbody>().centerOfMass += new Vector3(0,-1.5f,1f);
    }

    // Update is called once per frame
    public virtual void Update () {
        wheelBR.motorTorque = maxTorque;
        wheelBL.motorTorque = maxTorque;
        wheelFR.motorTorque = maxTorque;
        wheelFL.motorTorque = maxTorque;


        float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;

        float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);



        steerAngle = Input.GetAxis("Horizontal");

        wheelFL.steerAngle = turnSpeed*steerAngle;
		wheelFR.steerAngle = turnSpeed*steerAngle;
    }
}
