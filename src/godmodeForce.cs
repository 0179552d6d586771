/*
 * Every frame while this component exists, it sends Bump to each Enemy-tagged collider within 2
 * units and plays its sound. The component removes itself after duration seconds.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class godmodeForce : MonoBehaviour
{
    private float distance;

    public float duration;

    public godmodeForce()
    {
        this.distance = 2f;
        this.duration = 2.5f;
    }

    public virtual void Start()
    {
        // Destroys only this component, not the GameObject, so by default the effect ends after
        // 2.5 seconds.
        UnityEngine.Object.Destroy(this, this.duration);
    }

    public virtual void Update()
    {
        this.KillEnemiesNearby(this.transform.position, this.distance);
    }

    public virtual void KillEnemiesNearby(
        Vector3 location,
        float radius)
    {
        Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
        int index = 0;
        Collider[] colliders = objectsInRange;
        for (int length = colliders.Length; index < length; index++)
        {
            if (colliders[index].gameObject.tag == "Enemy")
            {
                // The sound restarts for every enemy found, on every frame that enemy stays in
                // range.
                if (this.GetComponent<AudioSource>())
                {
                    this.GetComponent<AudioSource>().Play();
                }
                // This is sent without options, so Unity logs an error for any enemy that has no
                // Bump receiver.
                colliders[index].gameObject.SendMessage("Bump");
            }
        }
    }
}
