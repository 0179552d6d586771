/*
 * Click sends Pause with argument 0 to the assigned core object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonPause : MonoBehaviour
{
	public GameObject core;

	public virtual void Click() => core.SendMessage("Pause",0);
}
