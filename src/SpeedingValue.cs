/*
 * Tracks the object's per-frame velocity from its change in position, storing it and double its
 * magnitude.
 */
using UnityEngine;
using System.Collections;

public class SpeedingValue : MonoBehaviour {

    public Vector3 velo;
    public Vector3 prevPos;
    public float nopeus;
	
	void Start () {
        StartCoroutine( CalcVelocity() );
	}

    IEnumerator CalcVelocity()
    {
        while (Application.isPlaying)
        {
            prevPos = transform.position;
            yield return new WaitForEndOfFrame();
            // Moving 0.1 units in 0.02 s gives 5, so nopeus is 10.
            velo = (transform.position - prevPos) / Time.deltaTime;
            nopeus = velo.magnitude*2f;
        }
    }
}
