/*
 * Swings the object about the z axis, and the swing narrows until it stops.
 */
using UnityEngine;

public class heilunta : MonoBehaviour {
	private float timer = 0.0f;
	private float angle = 40;
	private float period;
	public float speed = 2;
	public Quaternion qStart;
	public Quaternion qEnd;
	public virtual void Start () {
		qStart = Quaternion.AngleAxis(angle, Vector3.forward);
	    qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
	}
	public virtual void Update () {
		// The amplitude starts at 40 degrees and shrinks by one degree per second. It reaches 0
		// after about 40 seconds, leaving the rotation at identity.
		angle -= Time.deltaTime;
		if (!(angle >= 0))
			angle = 0;
			
	    qStart = Quaternion.AngleAxis(angle, Vector3.forward);
	    qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
	    // The sine is mapped to 0..1. At speed 2, one full swing takes about 3.14 seconds.
	    transform.rotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f);
  	}
}
