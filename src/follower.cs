/*
 * Places this object at a point ahead of or behind a target, along the target's direction of
 * travel, and can ease it there. The target comes from the inspector or from Score.target.
 * LateUpdate works out the direction from how far the target moved since the last frame, and the
 * shared Score.gameOver flag stops it.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class follower : MonoBehaviour
{
    public Transform target;

    public float xOffset;

    public float height;

    public float zOffset;

    public Vector3 targetPrevPos;

    public bool smooth;

    public float smoothSpeed;

    private float origSpeed;

    private Vector3 dir;

    private Vector3 wantedPos;

    public follower()
    {
        this.smoothSpeed = 3.5f;
    }

    public virtual void Start()
    {
        if (!this.target)
        {
            this.target = Score.target;
        }
        this.origSpeed = this.smoothSpeed;
        if (this.target != null)
        {
            // No movement is known yet, so the target's normalised world position stands in for
            // the direction.
            this.dir = this.target.position;
            this.dir.Normalize();
            this.wantedPos = this.target.position + this.dir * this.zOffset;
            this.transform.position = this.wantedPos;
        }
        else
        {
            this.InvokeRepeating("FindTarget", 0, 0.3f);
        }
        Score.gameOver = false;
    }

    public virtual void FindTarget()
    {
        if (this.target != null)
        {
            return;
        }
        this.target = Score.target;
    }

    public virtual void LateUpdate()
    {
        if (Score.gameOver || this.target == null)
        {
            return;
        }
        // If the target has not moved, normalising the zero vector gives zero, so wantedPos falls
        // onto the target itself.
        this.dir = this.target.position - this.targetPrevPos;
        this.dir.Normalize();
        this.wantedPos = this.target.position + this.dir * this.zOffset;
        if (!this.smooth)
        {
            this.transform.position = this.wantedPos;
        }
        else
        {
            // At 60 fps the lerp covers about 3.5/60, roughly 6 percent, of the remaining gap each
            // frame.
            this.transform.position = Vector3.Lerp(this.transform.position, this.wantedPos, Time.deltaTime * this.smoothSpeed);
        }
        this.targetPrevPos = this.target.position;
    }
}
