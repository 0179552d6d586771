/*
 * Captures the local rotation at Start and writes it back every frame, which undoes any change
 * made to it in between.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class follow : MonoBehaviour
{
    public Quaternion initRot;

    public follow()
    {
    }

    public virtual void Start()
    {
        this.initRot = this.transform.localRotation;
    }

    public virtual void Update()
    {
        this.transform.localRotation = this.initRot;
    }
}
