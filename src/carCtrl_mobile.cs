/*
 * Drives a wheel-collider car each physics step. Start writes the inspector stiffness values into
 * the wheels and lowers the centre of mass. FixedUpdate then eases sideways grip down at high
 * speed and back up otherwise, and runs GroundCheck. Only when the car is grounded does it set
 * front motor torque from a smoothed throttle, cap speed, steer by torque and wheel angle, and
 * tilt the body. Steering comes from getButtons.steer.
 */
using System;
using UnityEngine;
[Serializable]
public class carCtrl_mobile : MonoBehaviour {
	/// <summary>
	/// Chooses which wheels GroundCheck tests; NoWheels makes the car always grounded and skips the
	/// brake reset and all wheel hit tests.
	/// </summary>
	public CarDriveTypeMobile CarDriveSelect;
	private Component[] children;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public bool grounded;
	public float frontForwardFriction = 1.0F;
	public float rearForwardFriction = 1.0F;
	public float frontSidewaysFriction = 0.7F;
	public float rearSidewaysFriction = 0.7F;
	/// <summary>
	/// Sideways stiffness targets while fast; with the defaults these equal the normal sideways
	/// values, so grip only changes once one is edited.
	/// </summary>
	public float frontMinSlip = 0.7F;
	public float rearMinSlip = 0.7F;
	/// <summary>
	/// Lerp rate multipliers: at a 0.02 s fixed step and a rate of 1, each step closes 2% of the
	/// gap to the target stiffness.
	/// </summary>
	public float frictionLoseSpeed = 1.0F;
	public float frictionRecoverSpeed = 1.0F;
	public float throttle = 1.0F;
	public float minThrottle = 0.4F;
	private float maxThrottle = 1.0F;
	public int speed = 9999;
	public int brakeForce = 9999;
	public float accel = 1.1F;
	public float deceleration = 0.2F;
	private int initSpeed = 9999;
	/// <summary>
	/// Velocity cap and grip threshold: with 30, sideways grip starts dropping above 22.5 and
	/// velocity is clamped to 30.
	/// </summary>
	public float topSpeed = 30.0F;
	public float turnSpeed = 6.0F;
	public Transform carBody;
	public float tiltSmooth = 3.0F;
	public float tiltAngle = 30.0F;
	public float minSpeedForTurning = 0.5F;
	private float tilttaus;
	private Rigidbody rb;
	private Vector3 curVel;
	private Vector3 targetDir;
	private bool fourWheelGrounded;
	/// <summary>
	/// Z component of the ground normal under the car, refreshed only when grounded and the raycast
	/// hits.
	/// </summary>
	private float kulma;
	public virtual void Start() {
		initSpeed = speed;
		// WheelFrictionCurve is a struct, so each one is copied, changed and assigned back,
		// because editing the property's field directly wouldn't compile; missing wheels are
		// skipped.
		if (FrontLeftWheel != null) {
			WheelFrictionCurve curve = FrontLeftWheel.forwardFriction;
			curve.stiffness = frontForwardFriction;
			FrontLeftWheel.forwardFriction = curve;
		}
		if (FrontRightWheel != null) {
			WheelFrictionCurve curve = FrontRightWheel.forwardFriction;
			curve.stiffness = frontForwardFriction;
			FrontRightWheel.forwardFriction = curve;
		}
		if (BackLeftWheel != null) {
			WheelFrictionCurve curve = BackLeftWheel.forwardFriction;
			curve.stiffness = rearForwardFriction;
			BackLeftWheel.forwardFriction = curve;
		}
		if (BackRightWheel != null) {
			WheelFrictionCurve curve = BackRightWheel.forwardFriction;
			curve.stiffness = rearForwardFriction;
			BackRightWheel.forwardFriction = curve;
		}
		if (FrontLeftWheel != null) {
			WheelFrictionCurve curve = FrontLeftWheel.sidewaysFriction;
			curve.stiffness = frontSidewaysFriction;
			FrontLeftWheel.sidewaysFriction = curve;
		}
		if (FrontRightWheel != null) {
			WheelFrictionCurve curve = FrontRightWheel.sidewaysFriction;
			curve.stiffness = frontSidewaysFriction;
			FrontRightWheel.sidewaysFriction = curve;
		}
		if (BackLeftWheel != null) {
			WheelFrictionCurve curve = BackLeftWheel.sidewaysFriction;
			curve.stiffness = rearSidewaysFriction;
			BackLeftWheel.sidewaysFriction = curve;
		}
		if (BackRightWheel != null) {
			WheelFrictionCurve curve = BackRightWheel.sidewaysFriction;
			curve.stiffness = rearSidewaysFriction;
			BackRightWheel.sidewaysFriction = curve;
		}
		// Caches the Rigidbody that FixedUpdate and Tilting read, so Start must run first; the
		// local centre of mass drops to y = -0.6, making the car harder to roll.
		rb = GetComponent<Rigidbody>();
		Vector3 centerOfMass = rb.centerOfMass;
		centerOfMass.y = -0.6F;
		rb.centerOfMass = centerOfMass;
	}
	public virtual void FixedUpdate() {
		// Grip drops when speed exceeds 75% of topSpeed, or always when topSpeed is 10 or less.
		if (!(rb.velocity.magnitude <= topSpeed * 0.75F) || topSpeed <= 10) {
			if (FrontLeftWheel != null) {
				// Exponential approach: stiffness 1.0 eased toward 0.5 at 0.02 s × 1 becomes 1.0 +
				// (0.5 − 1.0) × 0.02 = 0.99.
				WheelFrictionCurve curve = FrontLeftWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(FrontLeftWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				FrontLeftWheel.sidewaysFriction = curve;
			}
			if (FrontRightWheel != null) {
				WheelFrictionCurve curve = FrontRightWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(FrontRightWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				FrontRightWheel.sidewaysFriction = curve;
			}
			if (BackLeftWheel != null) {
				WheelFrictionCurve curve = BackLeftWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(BackLeftWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				BackLeftWheel.sidewaysFriction = curve;
			}
			if (BackRightWheel != null) {
				WheelFrictionCurve curve = BackRightWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(BackRightWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				BackRightWheel.sidewaysFriction = curve;
			}
		} else {
			if (FrontLeftWheel != null) {
				WheelFrictionCurve curve = FrontLeftWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(FrontLeftWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				FrontLeftWheel.sidewaysFriction = curve;
			}
			if (FrontRightWheel != null) {
				WheelFrictionCurve curve = FrontRightWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(FrontRightWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				FrontRightWheel.sidewaysFriction = curve;
			}
			if (BackLeftWheel != null) {
				WheelFrictionCurve curve = BackLeftWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(BackLeftWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				BackLeftWheel.sidewaysFriction = curve;
			}
			if (BackRightWheel != null) {
				WheelFrictionCurve curve = BackRightWheel.sidewaysFriction;
				curve.stiffness = Mathf.Lerp(BackRightWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				BackRightWheel.sidewaysFriction = curve;
			}
		}
		GroundCheck();
		if (grounded) {
			if (!(rb.velocity.magnitude > topSpeed)) {
				// Steering at half or more eases throttle toward minThrottle at 400 torque;
				// otherwise it eases toward 1 at 1700. For example, throttle 0.4 with accel 1.1
				// and a 0.02 s step gives 0.4132, about 702 torque.
				if (!(Mathf.Abs(getButtons.steer) >= 0.5F)) {
					throttle = Mathf.Lerp(throttle, maxThrottle, Time.fixedDeltaTime * accel);
					if (FrontLeftWheel != null) FrontLeftWheel.motorTorque = 1700 * throttle;
					if (FrontRightWheel != null) FrontRightWheel.motorTorque = 1700 * throttle;
				} else {
					throttle = Mathf.Lerp(throttle, minThrottle, Time.fixedDeltaTime * deceleration);
					if (FrontLeftWheel != null) FrontLeftWheel.motorTorque = 400 * throttle;
					if (FrontRightWheel != null) FrontRightWheel.motorTorque = 400 * throttle;
				}
				if (CarDriveSelect != CarDriveTypeMobile.NoWheels) {
					FrontLeftWheel.brakeTorque = 0;
					FrontRightWheel.brakeTorque = 0;
					BackLeftWheel.brakeTorque = 0;
					BackRightWheel.brakeTorque = 0;
				}
			} else {
				// Above topSpeed the velocity keeps its direction but is rescaled, so 33 becomes
				// 30; motor torque stays as an earlier step set it.
				rb.velocity = rb.velocity.normalized * topSpeed;
			}
			if (!(rb.velocity.magnitude <= minSpeedForTurning)) {
				rb.AddTorque(transform.up * getButtons.steer * turnSpeed);
			}
			// Steer angle shrinks with speed: 35° × steer divided by speed/15, clamped to 1–20, so
			// below 15 it is the full 35° and at 30 it is 17.5°.
			if (FrontLeftWheel != null) FrontLeftWheel.steerAngle = 35 * getButtons.steer / Mathf.Clamp((rb.velocity.magnitude / 15), 1, 20);
			if (FrontRightWheel != null) FrontRightWheel.steerAngle = 35 * getButtons.steer / Mathf.Clamp((rb.velocity.magnitude / 15), 1, 20);
			Tilting();
		}
	}
	public virtual void Tilting() {
		// More than one touch flattens the body, and so does speed at or below a tenth of topSpeed
		// (3 with the default).
		if (Input.touchCount <= 1) {
			if (!(rb.velocity.magnitude <= topSpeed / 10)) {
				tilttaus = getButtons.steer;
			} else {
				tilttaus = 0;
			}
		} else {
			tilttaus = 0;
		}
		// Target roll about local z is steer × tiltAngle × speed clamped to 0.1–10, divided by 10;
		// steer 1, angle 30 and speed 5 give 15°.
		float roll = tilttaus * tiltAngle * Mathf.Clamp(rb.velocity.magnitude, 0.1F, 10);
		roll /= 10;
		Quaternion targetRoll = Quaternion.Euler(0, 0, roll);
		// Each step rotates fixedDeltaTime × tiltSmooth (0.06 with defaults) of the way toward the
		// target; carBody is optional.
		if (carBody) carBody.localRotation = Quaternion.Slerp(carBody.localRotation, targetRoll, Time.fixedDeltaTime * tiltSmooth);
	}
	public virtual void GroundCheck() {
		WheelHit groundHit = new WheelHit();
		// The && chain stops at its first check, so under NoWheels no wheel is touched.
		if (CarDriveSelect != CarDriveTypeMobile.NoWheels && BackLeftWheel.GetGroundHit(out groundHit) && BackRightWheel.GetGroundHit(out groundHit) && FrontLeftWheel.GetGroundHit(out groundHit) && FrontRightWheel.GetGroundHit(out groundHit)) fourWheelGrounded = true; else fourWheelGrounded = false;
		// Each drive type counts as grounded when any of its wheels touches the ground; an
		// unmatched CarDriveSelect leaves grounded unchanged.
		if (CarDriveSelect == CarDriveTypeMobile.FrontWheelDrive) {
			if (FrontLeftWheel.GetGroundHit(out groundHit) || FrontRightWheel.GetGroundHit(out groundHit)) grounded = true; else grounded = false;
		}
		else if (CarDriveSelect == CarDriveTypeMobile.RearWheelDrive) {
			if (BackLeftWheel.GetGroundHit(out groundHit) || BackRightWheel.GetGroundHit(out groundHit)) grounded = true; else grounded = false;
		}
		else if (CarDriveSelect == CarDriveTypeMobile.FourWheelDrive) {
			if (BackLeftWheel.GetGroundHit(out groundHit) || BackRightWheel.GetGroundHit(out groundHit) || FrontLeftWheel.GetGroundHit(out groundHit) || FrontRightWheel.GetGroundHit(out groundHit)) grounded = true; else grounded = false;
		}
		else if (CarDriveSelect == CarDriveTypeMobile.NoWheels) {
			grounded = true;
			fourWheelGrounded = true;
		}
		if (grounded) {
			RaycastHit hit = new RaycastHit();
			// An unlimited-distance ray runs straight down the car's own axis; on a miss, kulma
			// keeps its old value.
			if (Physics.Raycast(transform.position, -transform.up, out hit)) {
				kulma = hit.normal.z;
			}
		}
	}
}
