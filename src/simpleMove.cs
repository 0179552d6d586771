/*
 * Test controller that drives a CharacterController from the standard input axes: horizontal input
 * turns the object and vertical input moves it forward or back. Start sends "Cheat" to the object
 * tagged Player, so such an object must exist when this starts.
 */
using System;
using UnityEngine;


[RequireComponent (typeof (CharacterController))]
[Serializable]
public class simpleMove : MonoBehaviour
{
    public float speed = 3.0F;
    public float rotateSpeed = 3.0F;

    public GameObject player;

    public virtual void Start(){
        



    	if(!player) player = GameObject.FindWithTag("Player");
    	player.SendMessage("Cheat");

    }

    public virtual void Update(){
        CharacterController controller = (CharacterController)gameObject.GetComponent(typeof(CharacterController));

        transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        // SimpleMove takes a speed in units per second and applies gravity itself, so no deltaTime
        // is needed.
        float curSpeed = speed * Input.GetAxis("Vertical");
        controller.SimpleMove(forward * curSpeed);
    }
}
