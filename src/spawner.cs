/*
 * Spawns enemies at each spawn point in turn, starting 0.2 seconds after load and then every delay
 * seconds. It spawns only once Score.gameStarted is set, and only while the game is not over and
 * Enemy.count is below maxEnemies.
 */
using System;
using UnityEngine;



[Serializable]
public class spawner : MonoBehaviour
{
	public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public int spawned;
    public int maxEnemies = 10;

    public int hazardCount = 5;
	public float spawnWait = 0.9f;
    int ransu;

    public virtual void Start(){
		spawned = 0;
		InvokeRepeating("Spawn", 0.2f, delay);
	}

	public virtual void Spawn(){
        if (!Score.gameStarted || Score.gameOver || Enemy.count >= maxEnemies)
        {
            return;
        }
       
        GameObject uusiVihu = null;

        // A missing or destroyed point is skipped but still advances the index, so the rotation
        // order stays the same.
        if(spawnPoints[ransu]){
            uusiVihu = (GameObject)Instantiate(vihu, spawnPoints[ransu].position, Quaternion.identity);
        }

        ransu++;

        // Wrapping the index cycles through the points: with three points, spawns go to 0, 1, 2,
        // then 0 again.
        if (ransu >= spawnPoints.Length) ransu = 0;


        spawned++;

	}
}
