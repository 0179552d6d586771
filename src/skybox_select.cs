/*
 * On Awake, sets the scene skybox from materials by the loaded level's name, using a fixed
 * name-to-index table. Any other level falls back to the first material.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class skybox_select : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material[] materials;
	
	public virtual void Awake()
	{
		// materials must hold at least 15 entries in this order, from mall at index 0 through moon
		// at 14; loading beach, for example, picks materials[9]. If the array is shorter, the
		// matching level throws an index error. Adding a level means adding a branch and a
		// material at the next index.
		if ((UnityEngine.Application.loadedLevelName == "mall")) { UnityEngine.RenderSettings.skybox = materials[0]; }
		else if ((UnityEngine.Application.loadedLevelName == "suburbia")) { UnityEngine.RenderSettings.skybox = materials[1]; }
		else if ((UnityEngine.Application.loadedLevelName == "cemetery")) { UnityEngine.RenderSettings.skybox = materials[2]; }
		else if ((UnityEngine.Application.loadedLevelName == "highway")) { UnityEngine.RenderSettings.skybox = materials[3]; }
		else if ((UnityEngine.Application.loadedLevelName == "square")) { UnityEngine.RenderSettings.skybox = materials[4]; }
		else if ((UnityEngine.Application.loadedLevelName == "oldtown")) { UnityEngine.RenderSettings.skybox = materials[5]; }
		else if ((UnityEngine.Application.loadedLevelName == "desert")) { UnityEngine.RenderSettings.skybox = materials[6]; }
		else if ((UnityEngine.Application.loadedLevelName == "arena")) { UnityEngine.RenderSettings.skybox = materials[7]; }
		else if ((UnityEngine.Application.loadedLevelName == "airport")) { UnityEngine.RenderSettings.skybox = materials[8]; }
		else if ((UnityEngine.Application.loadedLevelName == "beach")) { UnityEngine.RenderSettings.skybox = materials[9]; }
		else if ((UnityEngine.Application.loadedLevelName == "hockey")) { UnityEngine.RenderSettings.skybox = materials[10]; }
		else if ((UnityEngine.Application.loadedLevelName == "finland")) { UnityEngine.RenderSettings.skybox = materials[11]; }
		else if ((UnityEngine.Application.loadedLevelName == "trailerpark")) { UnityEngine.RenderSettings.skybox = materials[12]; }
		else if ((UnityEngine.Application.loadedLevelName == "launchsite")) { UnityEngine.RenderSettings.skybox = materials[13]; }
		else if ((UnityEngine.Application.loadedLevelName == "moon")) { UnityEngine.RenderSettings.skybox = materials[14]; }
		else { UnityEngine.RenderSettings.skybox = materials[0]; }
	}
}
