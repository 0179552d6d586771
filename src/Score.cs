/*
 * Static game state shared across scenes: score counters, level borders, lap and checkpoint
 * progress, timed power-up flags and a crash counter that paces interstitial ads through Mainos.
 * GameOver bumps the crash counter, which raises adTime once crashCount reaches crashInterval, and
 * the next Restart then calls AdTime. Start clears the per-run flags and, when crashCount sits one
 * below crashInterval, calls PrepareAd so Mainos.LuoInterstitiaali runs before the game over that
 * will raise adTime. Power-up methods store a shared duration, and bullet time also slows
 * Time.timeScale until ReturnNormal restores it.
 */
using UnityEngine;
using System;

static public class Score {
   	
	[NonSerialized]
	public static bool lukko = false;
	
	[NonSerialized]
	public static int top = 0;
	[NonSerialized]
	public static int bottom = 0;
	[NonSerialized]
	public static int left = 0;
	[NonSerialized]
	public static int right = 0;
	[NonSerialized]
	public static int lapCount = 0;
	[NonSerialized]
	public static int crashCount = 0;
	[NonSerialized]
	public static bool adTime = false;
	[NonSerialized]
	public static bool adPrepared = false;
	[NonSerialized]
	public static int score = 0;
	[NonSerialized]
	public static int zombiescore = 0;
	[NonSerialized]
	public static int civilianscore = 0;
	[NonSerialized]
	public static int bonusSumma = 750;
	[NonSerialized]
	public static int bonusPorras = 30;
	[NonSerialized]
	public static float bonusRajoitin = 1.767f;
	[NonSerialized]
	public static int bonusHilut = 30;
	[NonSerialized]
	public static float time = 0f;
	[NonSerialized]
	public static float lapTime = 0f;
	[NonSerialized]
	public static string currentVehicle = "vehicle";
	[NonSerialized]
	public static int alkuMenu = 1;
	[NonSerialized]
	public static bool blocked = false;
	[NonSerialized]
	public static bool gameOver = false;
	[NonSerialized]
	public static bool restart = false;
	[NonSerialized]
	public static bool manualRestart = false;
	[NonSerialized]
	public static bool newRecord = false;
	/// <summary>
	/// With 15, CrashCounter sets adTime on the fifteenth call of each sixteen-call cycle, and
	/// Start prepares the ad while crashCount is 14.
	/// </summary>
	[NonSerialized]
	public static int crashInterval = 15;
	[NonSerialized]
	public static int currentCheckpoint = 0;
	[NonSerialized]
	public static bool shareScreen = false;
	[NonSerialized]
	public static bool shareButtons = false;
	[NonSerialized]
	public static Transform target = null;
	[NonSerialized]
	public static bool godmode = false;
	[NonSerialized]
	public static bool poisoned = false;
	[NonSerialized]
	public static bool bullettime = false;
	[NonSerialized]
	public static string niceTime = "00:00.00";
	/// <summary>
	/// Shared by BulletTime, Godmode and Poison, so the last call overwrites it, and nothing in
	/// this class counts it down.
	/// </summary>
	[NonSerialized]
	public static float duration = 2.0f;
	[NonSerialized]
	public static bool gameStarted = true;
	[NonSerialized]
	public static int checkpointAmount = 9;
	[NonSerialized]
	public static float shareTolerance = 14.99f;
	
	static public void Lukitse(bool lukossa) {
		lukko = lukossa;
	}
	
	static public void SetTarget(Transform focus) {
		target = focus;
		Debug.Log("target is: " + target);
	}
	static public void Start() {
		blocked = false;
		gameStarted = true;
		manualRestart = false;
		shareScreen = false;
		shareButtons = false;
		restart = false;
		if (crashCount == crashInterval-1) PrepareAd();
     	Mainos.PiilotaBanneri();
     	currentCheckpoint = 0;
     	lapCount = 0;
	}
	
	static public void CurrentVehicle(string myVehicle) {
		currentVehicle = myVehicle;
	}
	static public void Borders(int yla, int ala, int vasen, int oikee) {
		top = yla;
		bottom = ala;
		left = vasen;
		right = oikee;
	}
	
	static public void Blocked() {
		blocked = true;
	}
	
	static public void GameOver() {
	    Mainos.NaytaBanneri();
		gameOver = true;
		CrashCounter();
		Mainos.NollaaRajoitin();
	}
	
	static public void Restart() {
		if (adTime) AdTime();
		restart = true;
	}
	static public void PrepareAd() {
    	Debug.Log ("preparing ad");
    	Mainos.LuoInterstitiaali();
	}
	
	static public void AdTime() {
		Mainos.NaytaInterstitiaali();
		adTime = false;
	}

	static public void XmasPresent(int points) {
		time += points;
	}
	
	/// <summary>
	/// Kill points also add to time and to the persistent ZombieKillCount, which reads 0 while the
	/// key is missing, so the first kill starts the total from zero.
	/// </summary>
	static public void ZombieScore(int points) {
		zombiescore += points;
		time += points;
		PlayerPrefs.SetInt ("ZombieKillCount", PlayerPrefs.GetInt("ZombieKillCount")+points);
	}
	
	static public void CivilianScore(int points) {
		civilianscore += points;
	}
	
	static public void Add(int points) {
		score += points;
	}
	static public void Minus(int points) {
		score -= points;
	}
	
	/// <summary>
	/// lapCount is reset in Start, so with one point per call TrackMaster is written on the fifth
	/// lap; both keys are written only if absent.
	/// </summary>
	static public void Lap (int points) {
		lapCount += points;
		if (!PlayerPrefs.HasKey("FullLap"))
			PlayerPrefs.SetInt("FullLap", 1);
		if (lapCount > 4 && !PlayerPrefs.HasKey("TrackMaster"))
			PlayerPrefs.SetInt("TrackMaster", 1);
	}
	static public void Reset() {
		score = 0;
		zombiescore = 0;
		civilianscore = 0;
		newRecord = false;
	}
	
	/// <summary>
	/// Counts from 0 up to crashInterval and then wraps to 0: with 15, a call at 14 gives 15 and
	/// sets adTime, and the next call gives 0 again.
	/// </summary>
	static public void CrashCounter() {
		if  (crashCount < crashInterval)
			crashCount++;
		else
			crashCount=0; 
		if (crashCount == crashInterval) adTime = true;
	}
	
	/// <summary>
	/// Clears all three power-up flags together, so ending one ends any other that is active.
	/// </summary>
	static public void ReturnNormal() {
		Time.timeScale = 1;
		godmode = false;
		poisoned = false;
		bullettime = false;
	}
	/// <summary>
	/// A Time.timeScale of 0.1 runs game time at a tenth of real speed for every script until
	/// ReturnNormal sets it back to 1.
	/// </summary>
	static public void BulletTime(float dur) {
		duration = dur;
		bullettime = true;
		Time.timeScale = 0.1f;
	}
	static public void Godmode(float dur) {
		duration = dur;
		godmode = true;
	}
	static public void Poison(float dur) {
		duration = dur;
		poisoned = true;
	}
}
