/*
 * When a Player-tagged object hits this one, it makes its own rigidbody and kiekko's rigidbody
 * dynamic, stops kiekko's rotateConstantly and detaches kiekko, so physics drives both freely.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class funnyCarCenterKaato : MonoBehaviour
{
    public Rigidbody rb;

    public GameObject kiekko;

    public funnyCarCenterKaato()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Collisions are ignored when no rb is assigned.
        if (!this.rb)
        {
            return;
        }
        if (collision.gameObject.tag == "Player")
        {
            this.rb.isKinematic = false;
            this.kiekko.GetComponent<rotateConstantly>().enabled = false;
            this.kiekko.GetComponent<Rigidbody>().isKinematic = false;
            this.kiekko.transform.parent = null;
        }
    }
}
