/*
 * Shows a continue prompt while the static ContinueFlg is true. Y reloads the stage from
 * GameFlowController and N loads scene 0. Either choice resets timeScale and the moveairplane
 * flags and then removes this component.
 */
using System;
using UnityEngine;

[Serializable]
public class Continue : MonoBehaviour {
	
	public GUISkin mainskin;
	public GUIStyle gameOverText;
	
	public static bool ContinueFlg;
	
	public virtual void OnGUI () {
		bool gameOver = true;
		
		GUI.skin = mainskin;
        GUI.contentColor = Color.white;
        
		if(ContinueFlg==gameOver){
			GUI.Label(new Rect(Screen.width /2 -160, Screen.height  /2 -60, 320, 32), "Continue Y or N");
			if(Input.GetKeyDown("y")){
				var stage = ((GameFlowController)this.GetComponent("GameFlowController")).currentStage;
				Time.timeScale = 1;
				ContinueFlg = false;
				Application.LoadLevel(stage);
				moveairplane.stageclear = 0;
				moveairplane.gameover = 0;
				Destroy(this);
			}else if(Input.GetKeyDown("n")){
				Time.timeScale = 1;
				ContinueFlg = false;
				Application.LoadLevel(0);
				moveairplane.stageclear = 0;
				moveairplane.gameover = 0;
				Destroy(this);
			}
		}else{
			// When no prompt is shown, GUI controls are disabled for the rest of this OnGUI pass.
			GUI.enabled = false;
		}
	}
}
