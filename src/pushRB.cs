/*
 * Pushes rigidbodies on layer 11 along the direction this object moved during its last frame,
 * while the two stay in contact.
 */
using UnityEngine;

[System.Serializable]
public class pushRB : MonoBehaviour
{
	public Vector3 myDir;
	public Vector3 prevPos;
	public Rigidbody body;
	public float pushPower = 24.0F;
	
	public void Start()
	{	}
	
	public void Update()
	{
		// The displacement is measured per frame, so the push grows with movement per frame, not
		// with speed.
		myDir = transform.position - prevPos;
		prevPos = transform.position;
	}
	
	public void OnCollisionStay(Collision collisionInfo)
	{
        if (collisionInfo.gameObject.layer != 11)
            return;
		body = collisionInfo.gameObject.GetComponent<Rigidbody>();
		if (body == null || body.isKinematic)
			return;
		// The impulse is the displacement times pushPower: a move of 0.1 along x gives an impulse
		// of 2.4 along x.
		body.AddForce(myDir * pushPower, ForceMode.Impulse);
	}
}
