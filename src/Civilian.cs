/*
 * Counts the civilians that spawnerCivilian has sent on their way and that are still in play; the
 * spawner stops while count is at its maxCivilians. civilianAI adds one with Calculate(1) when it
 * is given its target and takes it off with Calculate(-1) when it is destroyed.
 */
using UnityEngine;
using System;

static public class Civilian {
	
	[NonSerialized]
	public static int count = 0;
	
	static public void Calculate(int amount) {
		count += amount;
	}
}
