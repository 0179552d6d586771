/*
 * Debug overlay that lists achievement IDs next to the string stored under each one in
 * PlayerPrefs, and shows a button labelled with the current "AchievementStatus" value. Update
 * copies both status keys every frame. Pressing the button sends "AchievementStatus" to the
 * components on the same object.
 */
using System;
using UnityEngine;



[Serializable]
public class CheckAchievementState : MonoBehaviour
{
    public string state;
    public string state2;

	private string[] ACHIEVEMENTS_IDS;

    public virtual void Start(){
		ACHIEVEMENTS_IDS = new string[]{"CgkIx6Otr9YXEAIQBw","CgkIx6Otr9YXEAIQCA","CgkIx6Otr9YXEAIQCQ","CgkIx6Otr9YXEAIQCg","CgkIx6Otr9YXEAIQCw","CgkIx6Otr9YXEAIQDA"};
	}

    public virtual void OnGUI(){
		
			for(int i=0;i < ACHIEVEMENTS_IDS.Length;i++){
				GUI.Label(new Rect(20, i*20+10, 400, 60), ACHIEVEMENTS_IDS[i]+ ": " + PlayerPrefs.GetString(ACHIEVEMENTS_IDS[i]));
			}
			if (GUI.Button(new Rect(190, 70, 400, 60), "Achievement: " + state)){
            CheckState();
        }
	}

	public virtual void Update(){
		state = PlayerPrefs.GetString("AchievementStatus");
		state2 = PlayerPrefs.GetString("AchievementStatus2");
	}

    public virtual void CheckState(){
        gameObject.SendMessage("AchievementStatus");
    }
}
