/*
 * Pulses the object's scale: each axis swings between its Awake-time size and that size plus
 * skaalaus, nopeus full cycles per second.
 */
using UnityEngine;

[System.Serializable]
public class buttonHighlight : MonoBehaviour
{
	public float skaalaus=0.15f;
	public float nopeus=0.9f;
	private float startX;
	private float startY;
	private float startZ;
	
	// Use this for initialization
	void Awake () {
		startX = transform.localScale.x;
		startY = transform.localScale.y;
		startZ = transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {
	// lerp runs from 1 down to 0 and back along the cosine; at lerp 0.5 an axis of 1 with skaalaus
	// 0.15 becomes 1.075.
	float lerp = Mathf.Cos(Time.time * nopeus * 2 * Mathf.PI) * 0.5f + 0.5f;
	var newX = (startX+skaalaus) * lerp + startX * (1f - lerp);
	Vector3 scale = transform.localScale;
	scale.x = newX;
	transform.localScale = scale;
	var newY = (startY+skaalaus) * lerp + startY * (1f - lerp);
	scale = transform.localScale;
	scale.y = newY;
	transform.localScale = scale;
	var newZ = (startZ+skaalaus) * lerp + startZ * (1f - lerp);
	scale = transform.localScale;
	scale.z = newZ;
	transform.localScale = scale;
	}	
}
