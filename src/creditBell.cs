/*
 * When Score.time reaches the threshold porras, Ring moves the threshold on by bonusPorras, tilts
 * the bell, plays the sound, flashes it opaque and shows the credit gain. Update fades the alpha
 * back at 0.5 per second. The gain is bonusSumma × (the current doubler − the previous doubler),
 * where the doubler is ceil(floor(time/bonusPorras)² / bonusRajoitin). Example with bonusPorras
 * 30, bonusRajoitin 4 and bonusSumma 10: at 30 s the doubler is 1 (+10), at 60 s it is 1 (+0), and
 * at 90 s it is ceil(2.25) = 3 (+20).
 */
using UnityEngine;
[System.Serializable]
public class creditBell : MonoBehaviour {
	public TextMesh teksti;
	private bool lisatty; // onko lisatty
	private int porras = Score.bonusPorras;
	public Renderer rendi;
	private float fadeSpeed = 0.5f;
	public int prevLisays;
	public int moneyDoubler;
	public float partA;
	public int prevDoubler;
	
	public int[] kerrointaulukko;


public void Start () {
porras = Score.bonusPorras;
		kerrointaulukko = new int[10];
		if (!(this.rendi)) this.rendi = GetComponent<Renderer>();
		Color c = rendi.material.color;
		c.a = 0;
		rendi.material.color = c;
		
		if (!teksti) teksti = GetComponent<TextMesh>();
		teksti.text = " ";
}

public void Update () {
	// At most one Ring runs per frame, even if time has passed several thresholds.
	if(Score.time >= porras) Ring();
	
	
	if (rendi.material.color.a>0){ 
		float f = rendi.material.color.a - (fadeSpeed * Time.deltaTime);
		
			Color c = rendi.material.color;
			c.a = f;
			rendi.material.color = c;
		}
		
}

public void Ring () {

porras += Score.bonusPorras;
int rando;
// The integer Range gives a tilt of -5..4 degrees.
rando = Random.Range(-5,5);
Vector3 angles = transform.eulerAngles;
angles.z = rando;
transform.eulerAngles = angles;
if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
Color c = rendi.material.color;
// An alpha above 1 keeps the bell fully opaque for the first 0.2 s of the fade.
c.a = 1.1f;
rendi.material.color = c;


	partA = Mathf.Floor(Score.time/Score.bonusPorras);
	moneyDoubler = (int)Mathf.Ceil(partA * partA/ Score.bonusRajoitin);
if (moneyDoubler < 0) moneyDoubler = 0;
	
prevLisays =  Score.bonusSumma*prevDoubler;
int lisays = Score.bonusSumma * moneyDoubler - prevLisays;
teksti.text = "+" + lisays +" CREDITS";
prevDoubler = moneyDoubler;
}
}
