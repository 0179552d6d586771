/*
 * Spawns optional debris and smoke at this object's pose, pushes every rigidbody within
 * powerRadius away with an explosion force, then removes the object. Start calls kill at once, so
 * the whole effect happens on the frame the object appears. klik2 runs the same sequence again on
 * demand. PushForce is a coroutine: its force pass runs as soon as it is started, before its first
 * yield.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class explosion : MonoBehaviour
{
    public GameObject smoke;

    public GameObject debris;

    public float power;

    public float powerRadius;

    public bool useForce;

    public bool destroy;

    public explosion()
    {
        this.power = 10f;
        this.powerRadius = 3f;
        this.useForce = true;
        this.destroy = true;
    }

    public virtual void Start()
    {
        this.kill();
    }

    public virtual void klik2()
    {
        this.kill();
    }

    public virtual void kill()
    {
        if (this.debris)
        {
            UnityEngine.Object.Instantiate(this.debris, this.transform.position, this.transform.rotation);
        }
        if (this.useForce)
        {
            // The coroutine has already applied its forces when this call returns, so they still
            // land even though the Destroy below removes the object at the end of the frame.
            this.StartCoroutine(this.PushForce(this.transform.position, this.powerRadius));
        }
        if (this.smoke)
        {
            UnityEngine.Object.Instantiate(this.smoke, this.transform.position, this.transform.rotation);
        }
        if (this.destroy)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual System.Collections.IEnumerator PushForce(
        UnityEngine.Vector3 location,
        float radius)
    {
        if (this.useForce)
        {
            UnityEngine.Collider[] objectsInRange = UnityEngine.Physics.OverlapSphere(location, radius);
            int index = 0;
            UnityEngine.Collider[] colliders = objectsInRange;
            for (int length = colliders.Length; index < length; index++)
            {
                if (colliders[index].GetComponent<UnityEngine.Rigidbody>())
                {
                    // Upward modifier 3 lifts the bodies as they are pushed. The force falls off
                    // with distance: with power 10 and radius 3, a body at the centre gets the
                    // full 10 and one 3 units away gets none.
                    colliders[index].GetComponent<UnityEngine.Rigidbody>().AddExplosionForce(this.power, this.transform.position, radius, 3f);
                }
            }
        }
        yield return new UnityEngine.WaitForSeconds(0.01f);
        if (this.destroy)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
