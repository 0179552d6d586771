using UnityEngine;

[System.Serializable]
public class newsText : MonoBehaviour {
    /// <summary>
    /// Seconds before the first switch and between later ones. With four lines, each line shows for
    /// 6 s and the cycle takes 24 s; the moon's three lines take 18 s.
    /// </summary>
    float delay = 6; // repeat interval
    private int linenumber;
    public TextMesh teksti;
    public bool usePlayerName;
    public string[] news;
    public string[] mall;
    public string[] suburbia;
    public string[] cemetery;
    public string[] highway;
    public string[] square;
    public string[] oldtown;
    public string[] desert;
    public string[] arena;
    public string[] airport;
    public string[] beach;
    public string[] hockey;
    public string[] finland;
    public string[] trailerpark;
    public string[] launchsite;
    public string[] moon;
    private int scorecheck;
    private string namecache;
    public bool isDesert = false;
    private bool isAirport;
    private bool isFinland;
    
    // Use this for initialization
    public void Start () {
        // Replaces any TextMesh set in the inspector with the one on this object; the text writes
        // at the end of Start need it.
        teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
        // Read once here, so the Finnish line that names the player keeps this name for the whole
        // scene.
        namecache = PlayerPrefs.GetString("RecordName");
        // Must run before news is chosen, because it allocates the arrays that news will refer to.
        // Strings holding Score values are fixed at their Start values unless Update rewrites
        // them.
        WriteNews();
        
        if (usePlayerName == true) {
        	// news refers to the mall array itself, so writing mall[0] on the next lines also
        	// changes news[0]. The name headline is used whatever the level is.
        	news = mall;
        	if (Application.loadedLevelName == "mall") mall[0] = PlayerPrefs.GetString("RecordName") + " CAUSES HAVOC AT NEARBY MALL!";
    		else mall[0] = PlayerPrefs.GetString("RecordName") + " CAUSES HAVOC AT NEARBY MALL!";
    	} else {
	    	// Level names with no matching array fall back to the mall lines.
	    	if (Application.loadedLevelName == "mall") news = mall;
	    	else if (Application.loadedLevelName == "suburbia") news = suburbia;
	    	else if (Application.loadedLevelName == "cemetery") news = cemetery;
	    	else if (Application.loadedLevelName == "highway") news = highway;
	    	else if (Application.loadedLevelName == "square") news = square;
	    	else if (Application.loadedLevelName == "oldtown") news = oldtown;
	    	else if (Application.loadedLevelName == "desert") news = desert;
	    	else if (Application.loadedLevelName == "arena") news = arena;
	    	else if (Application.loadedLevelName == "airport") news = airport;
	    	else if (Application.loadedLevelName == "beach") news = beach;
	    	else if (Application.loadedLevelName == "hockey") news = hockey;
	    	else if (Application.loadedLevelName == "finland") news = finland;
	    	else if (Application.loadedLevelName == "trailerpark") news = trailerpark;
	    	else if (Application.loadedLevelName == "launchsite") news = launchsite;
	    	else if (Application.loadedLevelName == "moon") news = moon;
	    	else news = mall;
    	}
    	
    	// The flags still follow the level name when usePlayerName has chosen the mall lines.
    	// Outside the three named levels, the else branch clears all three flags.
    	if (Application.loadedLevelName == "airport") isAirport = true;
    	else if (Application.loadedLevelName == "desert") isDesert = true;
    	else if (Application.loadedLevelName == "finland") isFinland = true;
    	else {
    		isAirport = false;
    		isDesert = false;
    		isFinland = false;
    	}
    	
        linenumber = 0;
        teksti.text = news[linenumber];
        InvokeRepeating("NextLine", delay, delay);
    }
    
    public void Update() {
        if (linenumber == 1 || linenumber == 3) {
            if (!isAirport) {
                if (!isFinland && !isDesert && Application.loadedLevelName != "moon") {
                    teksti.text = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED...";
                } else teksti.text = news[linenumber];
            }
        }
        if (isAirport) {
            if (!Score.gameStarted) {
                airport[0] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
                airport[1] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
                airport[2] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
                airport[3] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
            } else  {
                airport[0] = "DRIVER ESCAPES WITH STOLEN " + Score.currentVehicle + "!";
                airport[1] = "DRIVER ESCAPES WITH STOLEN " + Score.currentVehicle + "!";
                airport[2] = "DRIVER ESCAPES WITH STOLEN " + Score.currentVehicle + "!";
                airport[3] = "DRIVER ESCAPES WITH STOLEN " + Score.currentVehicle + "!";
            }
        }
        if (isDesert) {
            desert[0] = "UNIDENTIFIED CAR INTERRUPTS DESERT RALLY!";
            desert[1] = "DRIVER NOW ESCAPED FOR " + Score.lapCount + " LAPS.";
            desert[2] = "LAST SPOTTED ON CHECKPOINT " + Score.currentCheckpoint + "/" + Score.checkpointAmount + ".";
            desert[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
        }
        // Index 2 here names the cached player name, unlike the entry WriteNews left at that
        // index.
        if (isFinland) {
            finland[0] = "POLIISI AJAA TAKAA HOLTITONTA AUTOILIJAA!";
            finland[1] = "" + Score.score + " POLIISIA ON LUOPUNUT TAKAA-AJOSTA.";
            finland[2] = "KUSKIN EPAILLAAN OLEVAN " + namecache + "...";
            finland[3] = "" + Score.score + " POLIISIA ON LUOPUNUT TAKAA-AJOSTA.";
        }
    }

    public void NextLine() {
        // Wraps back to 0 after the last index, so a four-line array steps 0, 1, 2, 3, 0 and the
        // moon's three lines step 0, 1, 2, 0.
        if (linenumber < news.Length - 1) {
            linenumber = linenumber + 1;
        } else {
            linenumber = 0;
        }//end if
        // Only indices other than 1 and 3 are written here; Update fills those two.
        if (linenumber != 1 && linenumber != 3) teksti.text = news[linenumber];
    }

 	/// <summary>
 	/// Allocates a fresh array for every level each time it runs, replacing whatever those fields
 	/// held. Lines built with Score.score or Score.currentVehicle take those values as they stand
 	/// at this call.
 	/// </summary>
 	public void WriteNews() {
 		// MALL
		mall = new string[4];
	    mall[0] = "UNIDENTIFIED VEHICLE CAUSES HAVOC AT NEARBY MALL!";
	    mall[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    mall[2] = "UNIDENTIFIED VEHICLE CAUSES HAVOC AT NEARBY MALL!";
	    mall[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
		
		// SUBURBIA
 		suburbia = new string[4];
	    suburbia[0] = "" + Score.currentVehicle + " FLEES POLICE AT SUBURBAN NEIGHBORHOODS!";
	    suburbia[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    suburbia[2] = "" + Score.currentVehicle + " FLEES POLICE AT SUBURBAN NEIGHBORHOODS!";
	    suburbia[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // CEMETERY
 		cemetery = new string[4];
	    cemetery[0] = "CHAOS AT THE GRAVEYARD! DEAD ARE ALIVE!";
	    cemetery[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    cemetery[2] = "CHAOS AT THE GRAVEYARD! DEAD ARE ALIVE!";
	    cemetery[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // HIGHWAY
 		highway = new string[4];
	    highway[0] = "HIGHWAY PANIC! " + Score.currentVehicle + " CAUSES CHAOS!";
	    highway[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    highway[2] = "HIGHWAY PANIC! " + Score.currentVehicle + " CAUSES CHAOS!";
	    highway[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // SQUARE
 		square = new string[4];
	    square[0] = "" + Score.currentVehicle + " FACES OFF TANKS AT THE SQUARE!";
	    square[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    square[2] = "" + Score.currentVehicle + " FACES OFF TANKS AT THE SQUARE!";
	    square[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // OLDTOWN
 		oldtown = new string[4];
	    oldtown[0] = "CHASE IN OLD TOWN, STAYING INDOORS RECOMMENDED!";
	    oldtown[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    oldtown[2] = "CHASE IN OLD TOWN, STAYING INDOORS RECOMMENDED!";
	    oldtown[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // DESERT
	    desert = new string[4];
        desert[0] = "UNIDENTIFIED CAR INTERRUPTS DESERT RALLY!";
        desert[1] = "DRIVER NOW ESCAPED FOR " + Score.lapCount + " LAPS.";
        desert[2] = "LAST SPOTTED ON CHECKPOINT " + Score.currentCheckpoint + "/" + Score.checkpointAmount + ".";
        desert[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";

        // ARENA
 		arena = new string[4];
	    arena[0] = "ROAD WARRIOR TRIES TO SURVIVE ARENA!";
	    arena[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    arena[2] = "ROAD WARRIOR TRIES TO SURVIVE ARENA!";
	    arena[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // AIRPORT
 		airport = new string[4];
	    airport[0] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
	    airport[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    airport[2] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";
	    airport[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // BEACH
 		beach = new string[4];
	    beach[0] = "" + Score.currentVehicle + " CAUSES HAVOC AT THE BEACH BOULEVARD!";
	    beach[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    beach[2] = "" + Score.currentVehicle + " CAUSES HAVOC AT THE BEACH BOULEVARD!";
	    beach[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // HOCKEY
 		hockey = new string[4];
	    hockey[0] = "UNAUTHORIZED PERSON BREAKS INTO HOCKEY RINK!";
	    hockey[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    hockey[2] = "UNAUTHORIZED PERSON BREAKS INTO HOCKEY RINK!";
	    hockey[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // FINLAND
 		finland = new string[4];
	    finland[0] = "POLIISI AJAA TAKAA HOLTITONTA AUTOILIJAA!";
	    finland[1] = "" + Score.score + " POLIISIA ON LUOPUNUT TAKAA-AJOSTA.";
	    finland[2] = "POLIISI AJAA TAKAA HOLTITONTA AUTOILIJAA!";
	    finland[3] = "" + Score.score + " POLIISIA ON LUOPUNUT TAKAA-AJOSTA.";

	    // TRAILERPARK
 		trailerpark = new string[4];
	    trailerpark[0] = "CRAZY VAN VAUSES HAVOC AT TRAILER PARK!";
	    trailerpark[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    trailerpark[2] = "CRAZY VAN VAUSES HAVOC AT TRAILER PARK!";
	    trailerpark[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";

	    // LAUNCHSITE
 		launchsite = new string[4];
	    launchsite[0] = "INTRUDER SPOTTED AT SHUTTLE LAUNCH STATION!";
	    launchsite[1] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    launchsite[2] = "INTRUDER SPOTTED AT SHUTTLE LAUNCH STATION!";
	    launchsite[3] = "STILL CHASING HIM, " + Score.score + " POLICE CARS WRECKED..";
	    
	    // MOON
 		moon = new string[3];
	    moon[0] = "WE ARE ON THE MOON";
	    moon[1] = "THIS IS NOT A HOAX";
	    moon[2] = "ASTRONAUT IS BEING HUNTED BY UFOS";
	    
    }
}
