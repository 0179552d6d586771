// AI perusliikkeet vihun autolle.

using UnityEngine;

[System.Serializable]
public class aiMover : MonoBehaviour {

	public float speed = 10f; //nopeus ajaessa
	public float throttle=1; // vetää ympäri
	
	private Vector3 dir;
	private Vector3 dirFull;
	public Transform target; // pelaajan auto
	public int rotationSpeed=3; // miten nopeasti ajaa (kääntyy) pelaajaa kohden
	public Transform myTransform; // Autojen paikka
	public int sight=5; // Auton näkö eli mihin etäisyydelle törmää esteisiin
	public int sidesight=3;

	public Vector3 curVel = Vector3.zero; // liike vektori
	public float friction = 2.2f; // kitkakerroin
	public Vector3 prevDir = Vector3.zero; // Edellinen ajo suunta
	public float acceleration = 1.1f; // Auton kiihtyvyys / kiihdytys
	public float deceleration = 0.6f; // Auton hidastuvuus / jarrutus
	private float initFriction = 1;
	public float sideFriction = 0.8f;
	public bool right; // Käännytäänkö oikealle
	public bool rightObstacle;
	public bool leftObstacle;

	void Awake () {

		// Kiinteä muuttujia, asetettu sovellukseen: Autons säätöön ja tien ulkopuolelle ajamiseen.
		myTransform = transform;
		initFriction = friction;

	}

	// Use this for initialization
	void Start () {

		target = GameObject.FindGameObjectWithTag("Player").transform;

	}

	// Update is called once per frame
	void FixedUpdate () {

		dir = target.position - myTransform.position;

		RaycastHit hit;

		var lposition = transform.position - transform.right * 0.5f; // koordinaatti auton vasemmasta etukulmasta
		var rposition = transform.position + transform.right * 0.5f; // koordinaatti auton oikeasta etukulmasta
		
		var ldirection = transform.forward - transform.right * 0.5f; // Oikea etunäön tason suunta
		var rdirection = transform.forward + transform.right * 0.5f; // Vasemman etunäön tason suunta
		
		Debug.DrawRay (transform.position, transform.forward * sight, Color.yellow);
		Debug.DrawRay (transform.position, transform.right   * sidesight, Color.white);
		Debug.DrawRay (transform.position, -transform.right  * sidesight, Color.white);
		
		Debug.DrawRay (lposition, ldirection * sight, Color.red);
		Debug.DrawRay (rposition, rdirection * sight, Color.green);

		rightObstacle=false; // Onko oikella puolella estettä?
		leftObstacle=false; // Onko vasemmalla puolella estettä?

		/* Etu suoran eli keskeltä tulevan näköetäisyyden tarkistus,
		*  Toimii myös alempana tarkistetun oikean ja vasemman puolen 
		*  etunäön tarkistuksen kanssa. 
		*/
		if (Physics.Raycast(transform.position,transform.forward, out hit, sight)) {
		    if (hit.transform != transform)	{				
				Debug.DrawLine(transform.position,hit.point, Color.white);
				dir += hit.normal * 20;
				throttle = Mathf.Lerp(throttle, 0.2f, Time.deltaTime * acceleration);
				
				} 
		
		/* Muuten etunäön tarkistus, riippuen hiukan autons etäisyydestä 
		* esineestä, etunäön puolivälin pituus on pientä painetta puolelle kääntymiseen 
		*/
		} else if (Physics.Raycast (lposition, ldirection, out hit, sight)) { 
			if (hit.transform != transform) {
				leftObstacle=true;
				Debug.DrawLine(lposition,hit.point, Color.red);
				throttle = Mathf.Lerp(throttle, 0.8f, Time.deltaTime * acceleration);
			}
		} else if (Physics.Raycast (rposition, rdirection, out hit, sight)) { 
			if (hit.transform != transform) {
				Debug.DrawLine(rposition,hit.point, Color.green);
				rightObstacle=true;
				throttle = Mathf.Lerp(throttle, 0.8f, Time.deltaTime * acceleration);
				
			}	
	    } else throttle = Mathf.Lerp(throttle, 1f, Time.deltaTime * acceleration);

	/* Sivunäön tarkistus, jos on jotain estettä auton sivulla, toimii käytännössä muuten 
	* samaan tapaan toimivan rightObstacle muuttujan kanssa, mutta ei pidä painetta 
	* moottorissa auton kiihdyttämisessä.
	*/
	    if (Physics.Raycast (transform.position, transform.right, out hit, sidesight)) { 
			if (hit.transform != transform)	rightObstacle=true;	
		}
	    if (Physics.Raycast (transform.position, -transform.right, out hit, sidesight)) { 
			if (hit.transform != transform)	leftObstacle=true;	
		}

		// X2 inputin näön tarkistuksen jälkeen sivu kääntyminen
		var rot = Quaternion.LookRotation(dir);
		// Kulma edelliseen ajosuuntaan
		var angle = Vector3.Angle(prevDir,dir);
	
		if (Vector3.Cross(prevDir, dir).y > 0) right = true; else right = false;

		/* Ajoväkirataan perustijerkka targettiin sääntöjen mukaan
		 * -> Jos ajetaan oikealle, joudutaan tarkistamaan, että siellä on tilaa: rightObstacle
		 * -> Jos ajetaan vasemmalle, joudutaan tarkistamaan, että siellä on tilaa: leftObstacle
		 * Jos ei ole esteitä, niin lähdetään liikkeelle ja käännetään haluttuun suuntaan 
		**/		
		if ((right && !rightObstacle) || (!right && !leftObstacle))	transform.rotation = Quaternion
						.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed);
		
		// Auton kitkan käytännön toteutus
		if (angle > 20) // Jos kääntyy kohtalaisesti, kitkaa pienennetään -> sliiraa
			friction = Mathf.Lerp(friction, sideFriction, Time.deltaTime * deceleration);
		else		// Oleellisesti suoraan ajettaessa liukkautta vähendetään -> normaali pito tiellä
			friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);

		// Seuraava ajokulma
		var newVel = transform.forward;
	
		prevDir = transform.forward;

		curVel = Vector3.Lerp(curVel, newVel, friction*friction*Time.deltaTime);

		// Ajoneuvon Liikkeen toteutus
		transform.Translate(curVel * speed * throttle * Time.deltaTime, Space.World);
	}
}
