/*
 * Makes players, enemies and layer-11 objects children of this trigger while they are inside it,
 * so they move with it, and detaches them when they leave.
 */
using System;
using UnityEngine;

[System.Serializable]
public class triggerParent : MonoBehaviour
{

    public triggerParent()
    {
    }


    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy" || other.gameObject.layer == 11) other.gameObject.transform.parent = transform;
    }

    public void OnTriggerExit(Collider other)
    {
        // Setting the parent to null moves the object to the scene root, not back to any earlier
        // parent.
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy" || other.gameObject.layer == 11) other.gameObject.transform.parent = null;
    }
}
