/*
 * Places the three credit lines at the x positions in lines[] in rotated order. It picks a start
 * index in 0..2 and gives the next lines the following indices, wrapping at 2, so each x slot is
 * used exactly once. Start and Click run identical code. Both arrays need at least three entries.
 * Only x changes, and y and z are kept. Example: a start index of 2 gives the lines lines[2],
 * lines[0] and lines[1].
 */
using UnityEngine;
[System.Serializable]
public class creditsShuffle : MonoBehaviour
{

	public Transform[]  credits;
	public float[]  lines;
	public int  randomi;

	public void Start ()
	{
		//"random" start
		randomi = Random.Range(0,3);
		if(randomi > 2 ) randomi = 0;
		float temp = lines[randomi]; // temp
		Vector3 pos = credits[0].position;
		pos.x = temp; // ekan rivin x asetukseen temp
		credits[0].position = pos;
		randomi ++; //randomin arvoa 1  lisaus
		// Wrapping from 3 to 0 keeps the rotation inside the three slots.
		if(randomi > 2 ) randomi = 0;
		temp = lines[randomi]; // lue tempiin 2. riveistä random
		pos = credits[1].position;
		pos.x = temp; // 2. riville temp
		credits[1].position = pos;
		randomi ++; //randomin arvoon + 1
		if(randomi > 2 ) randomi = 0; // cap nollaan jos yli 2
		temp = lines[randomi]; // lue random temppiin
		pos = credits[2].position;
		pos.x = temp; // kolmannelle riville temp
		credits[2].position = pos;
	}
	
	
	public void Click ()
	{
		randomi = Random.Range(0,3);
		if(randomi > 2 ) randomi = 0;
		float temp = lines[randomi]; // temp
		Vector3 pos = credits[0].position;
		pos.x = temp; // ekan rivin x asetukseen temp
		credits[0].position = pos;
		randomi ++; //randomin arvoa 1  lisaus
		if(randomi > 2 ) randomi = 0;
		temp = lines[randomi]; // lue tempiin 2. riveistä random
		pos = credits[1].position;
		pos.x = temp; // 2. riville temp
		credits[1].position = pos;
		randomi ++; //randomin arvoon + 1
		// After this third step the index has covered all three slots once.
		if(randomi > 2 ) randomi = 0; // cap nollaan jos yli 2
		temp = lines[randomi]; // lue random temppiin
		pos = credits[2].position;
		pos.x = temp; // kolmannelle riville temp
		credits[2].position = pos;
	}
}
