/*
 * Every delay seconds, after a first wait of delay, creates the enemy prefab at a random spawn
 * point unless the game is over or Enemy.count has reached maxEnemies; spawned counts each enemy
 * created.
 */
using System;
using UnityEngine;

[Serializable]
public class spawnManager : MonoBehaviour
{
	public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public int spawned;
    public int maxEnemies = 10;

    public virtual void Start(){
		spawned = 0;
		InvokeRepeating("Spawn", delay, delay);
	}

	public virtual void Spawn(){
        if(Score.gameOver || Enemy.count >= maxEnemies){
        return;
        }


		int ransu;
        // The int overload of Random.Range excludes its upper bound, so every index it returns is
        // valid, provided spawnPoints is not empty.
        ransu = UnityEngine.Random.Range(0,spawnPoints.Length);

        GameObject uusiVihu = null;

        uusiVihu = (GameObject)Instantiate(vihu,spawnPoints[ransu].position, Quaternion.identity);

		spawned++;

	}
}
