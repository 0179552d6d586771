/*
 * Counts the zombies in play. spawnerZombie adds one with Calculate(1) for each zombie it creates
 * and stops while count is at its maxZombies; zombieKill takes one off with Calculate(-1) when a
 * zombie is run over.
 */
using UnityEngine;
using System;

static public class Zombie {
	
	[NonSerialized]
	public static int count = 0;
	
	static public void Calculate(int amount) {
		count += amount;
	}
}
