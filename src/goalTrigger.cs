/*
 * Detects the object named kiekko entering the trigger. It signals lamppu with Goal, plays a sound
 * and slows the kiekko, then sends it Blocker two seconds later. The maali flag blocks new goals
 * for that whole window.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class goalTrigger : MonoBehaviour
{
    public bool maali;

    public GameObject lamppu;

    public goalTrigger()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(
        Collider other)
    {
        if (this.maali)
        {
            // maali is set below and cleared only after the wait, so any entry during those two
            // seconds does nothing.
            yield break;
        }
        if (other.gameObject.name == "kiekko")
        {
            if (this.lamppu != null)
            {
                this.lamppu.SendMessage("Goal", SendMessageOptions.DontRequireReceiver);
            }
            if (this.GetComponent<AudioSource>())
            {
                this.GetComponent<AudioSource>().Play();
            }
            this.maali = true;
            Rigidbody rb = other.gameObject.GetComponent<Rigidbody>();
            if (rb != null)
            {
                var velocity =rb.velocity;
                // Keeps one fifth of the speed, so 10 units per second drops to 2.
                rb.velocity =  velocity* 0.2f;
            }
            yield return new WaitForSeconds(2);
            other.gameObject.SendMessage("Blocker", SendMessageOptions.DontRequireReceiver);
            this.maali = false;
        }
    }
}
