/*
 * Every delay seconds, until the game ends or Zombie.count reaches maxZombies, places vihu at a
 * random spawn point with a random yaw and counts it through Zombie.Calculate.
 */
using UnityEngine; 

[System.Serializable]
public class spawnerZombie : MonoBehaviour
{
    public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
	public int spawned;
    public int maxZombies = 10;

    public void  Start(){
		// Zombie.count is reset here so the cap counts from zero when this spawner starts.
		spawned = 0; Zombie.count = 0;
		InvokeRepeating("Spawn", delay, delay);
    }

    public void Spawn()
    {
        if (Score.gameOver || Zombie.count >= maxZombies) return;

        int r = Random.Range(0, spawnPoints.Length);
        // The integer Random.Range excludes its upper bound, so the yaw falls between -111 and 110
        // degrees.
        GameObject siv = Instantiate(vihu, spawnPoints[r].position, Quaternion.Euler(new Vector3(0, Random.Range(-111, 111), 0))) as GameObject;
        Zombie.Calculate(1);
        spawned++;
    }

}
