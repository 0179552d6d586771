/*
 * Pins the object's world y to the y field every frame and leaves x and z free, so other movement
 * can never lift or drop it.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class fixY : MonoBehaviour
{
    public float y;

    public fixY()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float fixedY = this.y;
        Vector3 position = this.transform.position;
        position.y = fixedY;
        this.transform.position = position;
    }
}
