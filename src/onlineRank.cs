/*
 * Empty component with no fields or methods, adding no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class onlineRank : MonoBehaviour {
}
