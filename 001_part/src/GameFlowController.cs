/*
 * Drives one stage's scripted events from shared static timers and game-state flags, checked each
 * frame in Update. At set values of the message countdown it shows alerts and messages, hides sub
 * enemies, blends the skybox and, 3 s later, raises the root offset and wakes the boss. A clear
 * switches cameras, shows the clear and result screens and loads scene 0; full damage or boss
 * timeout fades to black and pauses time for the continue screen. Messages appear and disappear by
 * moving GUITexture insets on screen or to x -2000, while other coroutines grow and shrink the
 * message window and camera viewport alongside them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameFlowController : MonoBehaviour {
	public int textNum = 4;
	public Camera MainCamera;
	/// <summary>
	/// msgprint indexes this with 1, 2, 4, 18 and 20, so it needs at least 21 slots.
	/// </summary>
	public GUITexture[] msgtext;
	/// <summary>
	/// Indexed with 0 to 3 by ClearMessage and ArertMessage.
	/// </summary>
	public GUITexture[] msgarert;
	public GUITexture[] msgresult;
	/// <summary>
	/// Indexed by the window number passed to msgprint, 0 or 1 here.
	/// </summary>
	public GUITexture[] msgMovie;
	public GUITexture blackTexture;
	public GUITexture whiteTexture;
	public Camera msgCam;
	public GameObject Maincamera, FinishCamera;
	public GameObject raderCamera;
	public Material Skybox_stage1Mat;
	public GameObject hitFilter_A;
	public AudioClip ErrorClip;
	public GameObject[] EnemyBoss;
	public int BossNumber = 0;
	/// <summary>
	/// Static, so it is shared by every instance; Start and a clear reset it, and BossAwake sets
	/// it.
	/// </summary>
	public static bool BossAwakeFlg = false;
	public GameObject[] EnemySub;
	public int EnemyNumber = 0;
	public string[] StageName;
	public int currentStage;
	
	public virtual void Awake(){//おかしくなったら使う
		// Objects are looked up by name, and a missing one is skipped.
		GameObject ripple = GameObject.Find("effectCube_ripple");
		GameObject blood = GameObject.Find("effectCube_blood");
		if(ripple){ripple.renderer.enabled = false;}//効果音だけだが消滅
		if(blood){blood.renderer.enabled = false;}//効果音だけだが消滅
	}
	
	
	public virtual void Start() {//初期化いろいろ
		Maincamera.camera.enabled = true;
		FinishCamera.camera.enabled = false;
		raderCamera.camera.enabled = true;
		// Starts the skybox at blend 0; fadeSkybox later raises it to 1.
		Skybox_stage1Mat.SetFloat("_Blend", 0.0f);//初期化
		moveairplane_NeuroiRootControl.neuroiRootOfset = 0;//ネ路位置の初期化
		BossAwakeFlg = false;
	}
	
	public virtual void Update () {
		if(moveairplane.stageclear == 0 && moveairplane.gameover == 0){
			if(TimeLeft.timeLeft_mes == 120){
				StartCoroutine(ArertMessage(3));	//メッセージ1
			}else if(TimeLeft.timeLeft_mes == 80){
				StartCoroutine(msgprint(2,0));	//メッセージ2
				StartCoroutine(DestroyAllSubEnemy());
			}else if(TimeLeft.timeLeft_mes == 60){
				StartCoroutine(msgprint(1,1));	//メッセージ2
			}else if(TimeLeft.timeLeft_mes == 20){
				StartCoroutine(msgprint(4,0));	//メッセージ2
			}
			else if(TimeLeft.timeLeft_mes == 0){
				StartCoroutine(fadeSkybox());	//ボスの空に
				// Invoke finds the method by its name string, so renaming NeuroiHeightUp breaks
				// this call without a compile error.
				Invoke("NeuroiHeightUp",3.0f);
			}
		}
		
		// This branch runs once, because it sets stageclear to 2 below.
		if(moveairplane.stageclear == 1){	//ゲーム終了//ボスを倒した場合
			BossAwakeFlg=false;
			if(hitFilter_A){
				hitFilter_A.renderer.enabled = false;//フィルター消滅
			}
			Changeaudio.PlayAudioNum = 1;
			Result_score.Copytime = TimeLeft.timeLeft;//タイムをコピー
			StartCoroutine(ClearMessage());//メッセージ表示
			StartCoroutine(ChangeCamera());//カメラ切り替え
			moveairplane.stageclear = 2;//ゲーム終了
			Name_tag_script.tagFlag = 0;//ボスタグを出さないように
			StartCoroutine(ResultMessage());//結果表示
		}
		// DamageFull goes to 2 in the same frame, so WaitingInput starts once; the timeScale check
		// inside it keeps the pause from being set twice.
		if(moveairplane.DamageFull == 1){//ゲーム終了//ダメージ100%・・・
			Name_tag_script.tagFlag = 0;//ボスタグを出さないように
			StartCoroutine(WaitingInput());
			moveairplane.DamageFull = 2;
		}
		
		// The stageclear check stops this from firing again after any ending has already set it to
		// 2.
		if(TimeLeft.bossTimer <= 0 && moveairplane.stageclear != 2){//ゲームオーバー
			StartCoroutine(ArertMessage(2));	//メッセージ1
			moveairplane.stageclear = 2;//ゲーム終了
			moveairplane.gameover = 1;//ボスに関連してるけどゲームオーバーにしてしまう
			Name_tag_script.tagFlag = 0;//ボスタグを出さないように
			// stageclear is 2 from here on, so the alert, the black fade and the continue wait
			// start once.
			StartCoroutine(WaitingInput());
		}
	}	
	
	/// <summary>
	/// Both arguments are unboxed with (int), so anything other than a boxed int throws
	/// InvalidCastException.
	/// </summary>
	public virtual IEnumerator msgprint(object msgnum,object windowNum){	//メッセージ表示
		// The timer is paused while a message shows; a null entry shows nothing and leaves it running.
		int num = (int)msgnum;
		if(msgtext[num]!=null){//表示させるメッセージのテクスチャがnullかどうか
			TimeLeft.timerStop = 1;
			// Rect is a struct, so the inset is copied, changed and assigned back; editing
			// pixelInset.x directly would not compile.
			Rect inset = msgtext[num].pixelInset;
			inset.x = -400;
			inset.y = -240;
			msgtext[num].pixelInset = inset;
				
			StartCoroutine(CameraWindowOpen());//メッセージを見やすくするための小窓を表示
			StartCoroutine(MovieWindowOpen((int)windowNum));//下のメッセージウィンドウ移動
			
			yield return new WaitForSeconds(3.8f);
			
			inset = msgtext[num].pixelInset;
			inset.x = -2000;
			msgtext[num].pixelInset = inset;
			
			StartCoroutine(CameraWindowClose());//メッセージを見やすくするための小窓を移動
			StartCoroutine(MovieWindowClose((int)windowNum));//下のメッセージウィンドウをもとに戻す
			TimeLeft.timerRestart = 1;
		}else{
			yield break;
		}
	}
	
	public virtual IEnumerator MovieWindowOpen(int ii){//メッセージ表示させるウィンドウを出現
		// Heights 0, 40, 80, 120 and 160, which is five steps.
		for(int iy = 0;iy <= 160;iy=iy+40){
			Rect inset = msgMovie[ii].pixelInset;
			inset.height = iy;//高さを0から160にする。
			msgMovie[ii].pixelInset = inset;
			yield return new WaitForSeconds(0.001f);//0.001秒待つ
		}
	}
	public virtual IEnumerator MovieWindowClose(int ii){//メッセージ表示させるウィンドウを消滅
		for(int iy = 160;iy >= 0;iy=iy-40){
			Rect inset = msgMovie[ii].pixelInset;
			inset.height = iy;//高さを160から0にする。
			msgMovie[ii].pixelInset = inset;
			yield return null;//1フレーム待つ
		}
	}
	
	public virtual IEnumerator CameraWindowOpen(){//メッセージを見やすくするための小窓を表示
		for(float iy = 0;iy <= 0.2f; iy = iy + 0.04f){
			// Viewport rect in normalized screen units; only the height grows, by 0.04 per frame.
			msgCam.rect = new Rect (0.02f,0.78f, 0.2f,iy);//left top width heigh　//おくところ
			yield return null;//1フレーム待つ
		}
	}
	public virtual IEnumerator CameraWindowClose(){//カメラウィンドウ消滅
		for(float iy = 0.2f;iy >= 0;iy=iy-0.04f){
			msgCam.rect = new Rect (0.02f,0.78f, 0.2f,iy);//left top width heigh　//おくところ
			yield return new WaitForSeconds(0.001f);//0.001秒待つ
		}
	}
	
	/// <summary>
	/// Shows alert 0 together with message 20 for 3.8 s, which pauses the timer, then waits 6 s
	/// more.
	/// </summary>
	public virtual IEnumerator ClearMessage(){	//アウトペアメッセージ1
		yield return new WaitForSeconds(2);
		if(msgarert[0]!=null){
			Rect inset = msgarert[0].pixelInset;
			inset.x = -200;
			inset.y = 100;
			msgarert[0].pixelInset = inset;
			
			StartCoroutine(msgprint(20,0));//画面真ん中
			
			yield return new WaitForSeconds(3.8f);
			
			inset = msgarert[0].pixelInset;
			inset.x = -2000;
			msgarert[0].pixelInset = inset;
			
			yield return new WaitForSeconds(6);
		}else{
			yield break;
		}
	}

		/// <summary>
		/// Timeline after a clear: result shown at 6 s, count-up from 9 s, white fade 5 s after it
		/// ends, title scene 10 s later.
		/// </summary>
		public virtual IEnumerator ResultMessage(){	
		yield return new WaitForSeconds(6);
		Result_score.visible_flg = 1;//リザルト表示
		yield return new WaitForSeconds(3);
		/*グラフが上がるアニメーションの作成 */
		while(moveairplane.Total_Score < System.Convert.ToInt32(Result_score.Total_ScoreTMP)){
			moveairplane.Total_Score = moveairplane.Total_Score + 100;
			yield return null;
		}
		moveairplane.Total_Score = System.Convert.ToInt32(Result_score.Total_ScoreTMP);
		yield return new WaitForSeconds(5);
		StartCoroutine(fadeWhite());	//画面自体の移動
		yield return new WaitForSeconds(10);
		
		// Loads the first scene in the build list; Destroy(this) removes only this component, not
		// its GameObject.
		Application.LoadLevel(0);//1つ前の画面に戻る
		Destroy(this);
	}
	
	/// <summary>
	/// Blinks the alert on for 0.3 s, off for 0.3 s, then on again. It stops the audio source after
	/// 1 s and hides the alert 2 s later, about 3.6 s in all.
	/// </summary>
	public virtual IEnumerator ArertMessage(object Num){	//bossが近い場合
		int num = (int)Num;
		if(msgarert[num]!=null){
			Rect inset = msgarert[num].pixelInset;
			inset.x = -200;
			inset.y = 100;
			msgarert[num].pixelInset = inset;
			// Needs an AudioSource on this GameObject.
			audio.PlayOneShot(ErrorClip);
			yield return new WaitForSeconds(0.3f);
			inset = msgarert[num].pixelInset;
			inset.x = -2000;
			msgarert[num].pixelInset = inset;
			yield return new WaitForSeconds(0.3f);
			inset = msgarert[num].pixelInset;
			inset.x = -200;
			msgarert[num].pixelInset = inset;
			yield return new WaitForSeconds(1);
			audio.Stop();
			yield return new WaitForSeconds(2);
			inset = msgarert[num].pixelInset;
			inset.x = -2000;
			msgarert[num].pixelInset = inset;
		}else{
			yield break;
		}
	}
	public virtual IEnumerator ChangeCamera(){
		// A 1 s delay after the clear before the view moves to the finish camera.
		yield return new WaitForSeconds(1);
		Maincamera.camera.enabled = false;
		FinishCamera.camera.enabled = true;
		MoveCamera.MoveCamera_flg = 1;
	}
	
	/// <summary>
	/// Music number 5 plays for 1.5 s before the boss music. The sub enemy is hidden, and the boss
	/// chosen by BossNumber appears 2 s later, so BossNumber must be a valid index into EnemyBoss.
	/// </summary>
	public virtual IEnumerator BossAwake(){//ボスを起こす
		BossAwakeFlg = true;
		TimeLeft.bossAwake = 1;
		Changeaudio.PlayAudioNum = 5;
		yield return new WaitForSeconds(1.5f);
		Changeaudio.PlayAudioNum = 2;
		ChangeaudioEffect.PlayAudioNum = 0;
		StartCoroutine(msgprint(18,0));
		StartCoroutine(ArertMessage(1));	//メッセージ1
		EnemySub[0].gameObject.SetActiveRecursively(false);
		yield return new WaitForSeconds(2);//BossBGM移行　2秒後に起きる
		EnemyBoss[BossNumber].gameObject.SetActiveRecursively(true);
	}
	
	public virtual IEnumerator DestroyAllSubEnemy(){//サブの敵を消す
		EnemySub[0].gameObject.SetActiveRecursively(false);
		yield return null;
	}
	
	public virtual IEnumerator fadeObject(){
		float initialDelay = 1.0f;
		float fadeSpeed = 1.0f;
		// Works on this GameObject's own renderer material.
		Color startColor = renderer.material.color;
		startColor.a = 0;
		renderer.material.color = startColor;
		yield return new WaitForSeconds(initialDelay);
		while( renderer.material.color.a > 0.04f ){
			Color color = renderer.material.color;
			color.a = 0;
			renderer.material.color = Color.Lerp( renderer.material.color, color, fadeSpeed * Time.deltaTime );
			yield return null;
		}
	}
	
	/// <summary>
	/// Adds 0.007 alpha every 0.1 s toward 0.7, which is about 100 steps or 10 s. WaitingInput sets
	/// timeScale to 0 after 5 s, and scaled waits then stop advancing, so the fade holds near 0.35.
	/// </summary>
	public virtual IEnumerator fadeBlack(){
		Rect inset = blackTexture.pixelInset;
		inset.x = -800;
		inset.y = -400;
		blackTexture.pixelInset = inset;
		float alphaFadeValue = 0;
		blackTexture.color = new Color(0, 0, 0, alphaFadeValue);
		while (alphaFadeValue < 0.7f)
		{
			alphaFadeValue += 0.007f;
			blackTexture.color = new Color(0, 0, 0, alphaFadeValue);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public virtual IEnumerator fadeWhite(){
		Rect inset = whiteTexture.pixelInset;
		inset.x = -800;
		inset.y = -400;
		whiteTexture.pixelInset = inset;
		float alphaFadeValue = 0;
		whiteTexture.color = new Color(1, 1, 1, alphaFadeValue);
		// 0.01 per 0.1 s reaches full white after about 100 steps, roughly 10 seconds, the wait
		// before the scene load.
		while (alphaFadeValue < 1.0f)
		{
			alphaFadeValue += 0.01f;
			whiteTexture.color = new Color(1, 1, 1, alphaFadeValue);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public virtual IEnumerator WaitingInput(){
		StartCoroutine(fadeBlack());
		yield return new WaitForSeconds(5);
		// Time is paused and the continue flag raised only when timeScale is exactly 1.
		if(Time.timeScale == 1){		//リトライ画面に move it・・・ //その前に時間を止める
			Time.timeScale = 0;	//リトライ画面に move it・・・ /時間が止まっている
			Continue.ContinueFlg = true;	//リトライ画面に move it・・・ /次のシーンは切り替わる
		}
	}
	
	/// <summary>
	/// Repeats the end of ResultMessage after a fixed 16 s delay: a white fade, then scene 0.
	/// </summary>
	public virtual IEnumerator WaitNextStage(){
		yield return new WaitForSeconds(16);
		StartCoroutine(fadeWhite());	//画面自体の移動
		yield return new WaitForSeconds(10);
		Application.LoadLevel(0);//1つ前の画面に戻る
		Destroy(this);
	}
	
	public virtual IEnumerator fadeSkybox(){//skyboxをゆっくりとNeuroiMAPにする
		float yourBlend = 0;
		// Adds 0.02 per frame, so the blend reaches 1 after about 50 frames; the duration depends
		// on frame rate.
		while (yourBlend < 1.0f){
			yourBlend += 0.02f;
			Skybox_stage1Mat.SetFloat("_Blend", yourBlend);
			yield return null;
		}
	}
	
	public virtual void NeuroiHeightUp(){//ボスを表示
		// The loop does not yield, so only the final offset of 2000 takes effect within this
		// frame.
		for(int NeuroiHeight=0;NeuroiHeight<=2000;NeuroiHeight+=10){//ネ路位置表示演出
			moveairplane_NeuroiRootControl.neuroiRootOfset = NeuroiHeight;
		}
		GameObject[] delenemy;
		// Every object tagged Enemy is destroyed before the boss sequence starts.
		delenemy = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject deltarget in delenemy){
			Destroy (deltarget) ;
		}
		StartCoroutine(BossAwake());	//ボス演出
	}
	
}
