/*
 * Swaps this object's name between buttonLeft and buttonRight while Score.poisoned is set, and
 * restores the original name otherwise.
 */
using UnityEngine;
 
public class buttonSwap : MonoBehaviour {
   private string origName;
   private string poisonName;
   public virtual void Start () {
     origName = gameObject.name;
     // Any name other than buttonRight gets buttonRight as its swapped name.
     if (origName == "buttonRight") poisonName = "buttonLeft"; else poisonName = "buttonRight";
   }
  // Update is called once per frame
  public virtual void Update () {
    if (Score.poisoned)
        gameObject.name = poisonName;
    else gameObject.name = origName;
    
  }
}
