/*
 * Counts the police cars in play. Each enemy adds itself with Calculate(1) when it starts and
 * takes itself off with Calculate(-1) when it is wrecked or removed; the spawners stop spawning
 * while count is at their maxEnemies. core.Awake calls Reset when a level loads, since the cars
 * of the previous run are gone without taking themselves off.
 */
using UnityEngine;
using System;

static public class Enemy {
	
	[NonSerialized]
	public static int count = 0;
	
	static public void Calculate(int amount) {
		count += amount;
	}
	
	static public void Reset() {
		count = 0;
	}
}
