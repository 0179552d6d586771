using UnityEngine;
 
public class hideOnlyIphone : MonoBehaviour {
 	public virtual void Main () {
 	}
}
