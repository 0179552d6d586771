/*
 * Holds a static demo flag, false by default, and an empty Start.
 */
using UnityEngine;

public static class Demoday {


	public static bool demo = false;
	
	
	public static void Start (){
	}
	
}
