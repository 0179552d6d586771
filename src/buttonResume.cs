/*
 * Click sends UnPause to the assigned core object, with no argument.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonResume : MonoBehaviour
{
	public GameObject core;

	public virtual void Click() => core.SendMessage("UnPause");
}
