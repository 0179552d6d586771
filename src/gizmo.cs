/*
 * Draws a solid white sphere of the given radius, 4 by default, at the object's position in the
 * editor scene view.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class gizmo : MonoBehaviour
{
    public int radius;

    public gizmo()
    {
        this.radius = 4;
    }

    public virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(this.transform.position, this.radius);
    }
}
