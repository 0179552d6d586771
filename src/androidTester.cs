/*
 * Declares an empty serializable MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class androidTester : MonoBehaviour{

}
