/*
 * Sets up each level's session. Awake resets enemy and score state, caps the frame rate at 60,
 * passes the play-area borders to Score and maps the loaded scene name to a Score.alkuMenu index
 * before it frees unused memory. Start warms shaders and creates a banner, then a tenth of a
 * second later hands the borders to an optional XmasPresentSpawn. Update watches Score.gameOver
 * and starts the delayed restart only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class core : MonoBehaviour{
	public static float playerSpeed = 5;
	public static float enemySpeed = 16;
	public static bool isPaused;
	
	/// <summary>
	/// Play-area edges, passed to Score as top, bottom, left, right.
	/// </summary>
	public int top = 280,bottom = -280,left = -280,right = 280;

	private bool restarted;
	
	public virtual void Awake (){
		
		Enemy.Reset();

		Application.targetFrameRate = 60;
		
		Score.Reset();
		Score.Start();
		
		Score.Borders(top,bottom,left,right);

		
		// Any scene name not listed here, holiday included, falls back to index 1.
		if ( Application.loadedLevelName == "mall" )
			Score.alkuMenu = 2;
		else if ( Application.loadedLevelName == "suburbia" )
			Score.alkuMenu = 3;
		else if ( Application.loadedLevelName == "cemetery" )
			Score.alkuMenu = 4;
		else if ( Application.loadedLevelName == "highway" )
			Score.alkuMenu = 5;
		else if ( Application.loadedLevelName == "square" )
			Score.alkuMenu = 6;
		else if ( Application.loadedLevelName == "oldtown" )
			Score.alkuMenu = 7;
		else if ( Application.loadedLevelName == "desert" )
			Score.alkuMenu = 8;
		else if ( Application.loadedLevelName == "arena" )
			Score.alkuMenu = 9;
		else if ( Application.loadedLevelName == "airport" )
			Score.alkuMenu = 10;
		else if ( Application.loadedLevelName == "beach" )
			Score.alkuMenu = 11;
		else if ( Application.loadedLevelName == "hockey" )
			Score.alkuMenu = 12;
		else if ( Application.loadedLevelName == "finland" )
			Score.alkuMenu = 13;

		else if ( Application.loadedLevelName == "holiday" )
			Score.alkuMenu = 1;

		else
			Score.alkuMenu = 1;
		
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	public virtual IEnumerator Start (){

		restarted = false;
		Shader.WarmupAllShaders();
		
		Mainos.LuoBanneri();
		yield return new WaitForSeconds(0.1f);
		
		// Here the borders go in the order top, right, bottom, left, unlike the Score.Borders
		// call.
		if ( GetComponent("XmasPresentSpawn") )
			(GetComponent("XmasPresentSpawn") as XmasPresentSpawn).Borders (top,right,bottom,left);
		
	}
	
	
	
	public virtual void Update (){
		
		// The restarted flag keeps the coroutine from being started again on every frame while
		// gameOver stays true.
		if ( Score.gameOver && !restarted )
			StartCoroutine_Auto( Restart() );

	}
	
	public virtual IEnumerator Restart ()
	{
		restarted = true;
		// With the share screen, the share buttons are shown after 1 second and then the game
		// restarts; otherwise the restart waits 1.6 seconds.
		if ( Score.shareScreen )
		{
			yield return new WaitForSeconds(1);
			Score.shareButtons = true;
			Score.Restart();
		}
		else
		{
			yield return new WaitForSeconds(1.6f);
			Score.Restart();
		}
	}
}
