/*
 * Spawns a random prefab from vihu every delay seconds at a random spawn point, facing and heading
 * for the end point at the same index, until the game ends or Civilian.count reaches maxCivilians.
 */
using UnityEngine; 

[System.Serializable]
public class spawnerCivilian : MonoBehaviour
{
    public GameObject[] vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public Transform[] endPoints;
    public int spawned;
    public int maxCivilians = 8;
    private int i;

    public void  Start(){
		spawned = 0;
		InvokeRepeating("Spawn", delay, delay);
    }

    public void Spawn(){	
        if (Score.gameOver || Civilian.count >= maxCivilians) return;
        // The same index r picks both the spawn point and the end point, so endPoints needs at
        // least as many entries as spawnPoints.
        int r = Random.Range(0, spawnPoints.Length);
        GameObject siv = Instantiate(vihu[Random.Range(0, vihu.Length)], spawnPoints[r].position, Quaternion.identity) as GameObject; 
        siv.transform.LookAt(endPoints[r]);
        siv.GetComponent<civilianAI>().SetTarget(endPoints[r]);
        i++;
        if (i >= spawnPoints.Length) i = 0;
        spawned++;
    }
}
