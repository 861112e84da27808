/*
 * Runs the in-game HUD, the pause menu and the end-of-round screen for both game types, sharing
 * round state with other game code through static fields on storeAll. Start loads saved totals and
 * equipped styles from ObscuredPrefs and works out the starting deflect count. It then starts
 * coroutines for the connection check, the double-time cycle and, for gameType 1, a 90-second
 * countdown. Update polls storeAll every frame to refresh the score labels, react to changes in
 * the deflect count and open the lose menu once islosedStatic becomes true. The lose menu then
 * runs sumScore, which adds the style bonus, banks stars and saves new best scores.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class GUIManager : MonoBehaviour {
	/// <summary>
	/// Only checkConnection sets this. Because the field is static, its value carries over between
	/// scene loads until the next check finishes.
	/// </summary>
	public static bool hasInternet;
	/// <summary>
	/// Guards both the pause action and the lose menu. Pausing clears it and resetCanClickBtn
	/// restores it after 1 s. Opening the lose menu clears it and nothing here restores it.
	/// </summary>
	public bool canClickBtn = true;
	public int droped_fruit;
	public int top_score;
	public int top_score_zen_mode;

	// Gui obj//
	public GameObject menuPaused;
	public GameObject HUD;
	public GameObject menuLose;
	public GameObject InternetQuestion;

	public GameObject scoreLabel;
	public GameObject bonusScore;
	public GameObject bonusStar;
	public GameObject bonusStarIcon;
	public GameObject bonusStarEffect;
	public GameObject scoreTotalEffect;
	public GameObject yellowStar;
	public GameObject heart_GUI;
	public GameObject time_GUI;
	public GameObject textCenter;
	public GameObject textDouble;
	public GameObject x2TextTop;

	/// <summary>
	/// The last deflect count Update saw, compared each frame against storeAll.numberBomb to detect
	/// a change.
	/// </summary>
	private int tempBomb;
	/// <summary>
	/// Filled by onLoseMenuShow and added to the active mode's score and star total in sumScore.
	/// </summary>
	private int bonus;

	// style//
	public GUIStyle text_lose;
	public GUIStyle text_lose_alert;
	public GUIStyle text_score;
	public GUIStyle text_best;
	
	// image resoure//
	public Texture2D pause_btn;
	public Texture2D coins_bg;
	public Texture2D pause_bg;	
	public Texture2D resume_btn;
	public Texture2D restart_btn;
	public Texture2D menu_btn;
	public Texture2D losed_bg;
	public Texture2D losed_menu_btn;
	public Texture2D losed_menu_restart;
	public Texture2D heart;
	public Texture2D deleted;
	
	// fx//
	public AudioClip click_btn;
	public AudioClip starSoundFx1;
	public AudioClip starSoundFx2;
	public AudioClip x2FxIn;
	public AudioClip x2FxOut;
	public AudioClip starFx;
	public AudioClip overFx;
	
	private float Xbg = -700;
	private float Xmenu = -550;
	private float Xrestart = -250;
	private float Ybg = 110;
	private float Ymenu = 400;
	private float Yrestart = 400;
	
	private bool isshowBanner;
	private bool showedbanner;
	private bool runup;
	private bool showedLoseMenu;
	private bool showStartApp;
	
	void Start () {
		bonus = 0;
		AudioSource.PlayClipAtPoint(starFx,GameObject.Find("Main Camera").transform.position);
		top_score = ObscuredPrefs.GetInt("top_score", 0);
		top_score_zen_mode = ObscuredPrefs.GetInt("top_score_zen_mode", 0);
		Debug.Log(top_score_zen_mode);
		
		// When nothing is saved, the defaults are 0 stars, blade 1 and dojo 1.
		storeAll.starStatic = ObscuredPrefs.GetInt("total_star" ,0);
		storeAll.bladeStyle = ObscuredPrefs.GetInt("blade",1);
		storeAll.dojoStyle = ObscuredPrefs.GetInt("dojo",1);
		storeAll.boughtDeflectCost = ObscuredPrefs.GetInt("boughtDeflectCost",0);
		
		// The deflect count starts at 1. Dojo 4 adds 1, dojo 5 or 6 adds 2, and a bought deflect
		// adds 2 more. For example, dojo 5 with the purchase gives 1 + 2 + 2 = 5.
		storeAll.numberBomb = 1;
		if(storeAll.dojoStyle == 4){
			storeAll.numberBomb++;
		}
		if(storeAll.dojoStyle == 5 || storeAll.dojoStyle == 6){
			storeAll.numberBomb+=2;
		}
		if(storeAll.boughtDeflectCost == 1){
			storeAll.numberBomb+=2;
		}
		// Seeding tempBomb with the derived count stops Update from treating the starting value as
		// a change.
		tempBomb = storeAll.numberBomb;
		
		droped_fruit = 0;
		isshowBanner = false;
		showedbanner = false;
		showStartApp = false;
		
		// Both coroutines start together, and ShowInternet waits 2 s so the check has time to
		// finish.
		StartCoroutine(checkConnection ());
		StartCoroutine (ShowInternet());
		
		if(storeAll.bladeStyle == 4 || storeAll.bladeStyle == 5){
			StartCoroutine(setDoubleTime());
		}
		if(storeAll.gameType == 0){
			heart_GUI.SetActive(true);
		}
		if(storeAll.gameType == 1){
			// gameType 1 is timed: 90 seconds counted down by beginCountDown. gameType 0 shows
			// hearts instead.
			storeAll.timeCountDown = 90;
			time_GUI.SetActive(true);
			StartCoroutine(beginCountDown());
		}
	}
	
	/// <summary>
	/// Lowers the counter and refreshes the label once a second. At 0 it sets islosedStatic, and
	/// Update turns that into the lose menu.
	/// </summary>
	IEnumerator beginCountDown(){
		while(storeAll.timeCountDown > 0){
			yield return new WaitForSeconds(1f);
			storeAll.timeCountDown--;
			time_GUI.GetComponent<UILabel>().text = storeAll.timeCountDown.ToString();
		}
		storeAll.islosedStatic = true;
	}
	
	/// <summary>
	/// Loops until the round is lost. Each cycle waits a random whole number of seconds from 30 to
	/// 59, switches double time on, and holds it 10 s for blade 4 or 15 s for blade 5 before
	/// switching it off. The flag changes even while paused or lost; only the sound, text and
	/// effects are skipped then. The 1 s text waits lengthen the on period.
	/// </summary>
	IEnumerator setDoubleTime(){
		while(!storeAll.islosedStatic){
			yield return new WaitForSeconds(UnityEngine.Random.Range(30,60));
			storeAll.isDoubleTime = true;
			if(!storeAll.islosedStatic && !storeAll.ispausedStatic){
				AudioSource.PlayClipAtPoint(x2FxIn,GameObject.Find("Main Camera").transform.position);
				x2TextTop.SetActive(true);
				// The punch loops, so x2TextTop keeps pulsing until it is hidden when double time
				// ends.
				iTween.PunchScale(x2TextTop, iTween.Hash("x",1.3f,"y",1.3f,"delay",0.2f,"time",1f,"looptype",iTween.LoopType.loop));
				GameObject eff1 = Instantiate(bonusStarEffect, x2TextTop.transform.position , x2TextTop.transform.rotation);
				Destroy(eff1 , 2);
				textDouble.GetComponent<UILabel>().text = "double time x 2";
				textDouble.GetComponent<Animation>().Play("textCenterIn");
				yield return new WaitForSeconds(1f);
				textDouble.GetComponent<Animation>().Play("textCenterOut");
			}
			if(storeAll.bladeStyle == 4){
				yield return new WaitForSeconds(10f);	
			}
			if(storeAll.bladeStyle == 5){
				yield return new WaitForSeconds(15f);
			}
			storeAll.isDoubleTime = false;
			if(!storeAll.islosedStatic && !storeAll.ispausedStatic){
				AudioSource.PlayClipAtPoint(x2FxOut,GameObject.Find("Main Camera").transform.position);
				x2TextTop.SetActive(false);
				textDouble.GetComponent<UILabel>().text = "x2 time end";
				textDouble.GetComponent<Animation>().Play("textCenterIn");
				yield return new WaitForSeconds(1f);
				textDouble.GetComponent<Animation>().Play("textCenterOut");
			}
		}
	}
	
	/// <summary>
	/// Any error reported by the request counts as no connection; otherwise hasInternet becomes
	/// true.
	/// </summary>
	IEnumerator checkConnection(){ 
		WWW www = new WWW("http://www.google.com");         
		yield return www;     
		if (www.error != null) {             
			hasInternet = false;
		} else {
			hasInternet = true;
		}
	}
	
	/// <summary>
	/// Cleared after the prompt is first shown, and being static it stays cleared across scene
	/// loads, so the prompt appears at most once per run.
	/// </summary>
	public static bool ShowInternetWarning = true;
	IEnumerator ShowInternet () {
		yield return new WaitForSeconds (2.0f);
		// This is checked only once. If the request has not finished within 2 s, the earlier value
		// of hasInternet decides.
		if (hasInternet == false && ShowInternetWarning) {
			InternetQuestion.SetActive (true);
			iTween.MoveFrom (InternetQuestion, iTween.Hash ("y", 2.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
			ShowInternetWarning = false;
		}
		
	}
	
	void Update () {
		droped_fruit = storeAll.droped_fruitStatic;
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape pauses only during active play.
			if(storeAll.ispausedStatic == false && storeAll.islosedStatic == false ){
				onPauseBtnClick();
			}
		}
		// If a pause tap has just cleared canClickBtn, the lose menu waits until the flag is
		// restored. Showing the menu clears the flag again, so this block does not repeat.
		if(storeAll.islosedStatic && canClickBtn && !showedLoseMenu){
			onLoseMenuShow();
			canClickBtn = false;
		}

		// The labels are looked up by name every frame, so the scene must contain objects named
		// currentScore and highScore.
		UILabel currentScore = GameObject.Find("currentScore").GetComponent<UILabel>();
		UILabel highScore = GameObject.Find("highScore").GetComponent<UILabel>();
		if(storeAll.gameType == 0){
			highScore.text = top_score.ToString();
			currentScore.text = storeAll.scoreStatic.ToString();
		}
		if(storeAll.gameType == 1){
			highScore.text = top_score_zen_mode.ToString();
			currentScore.text = storeAll.scoreZenModeStatic.ToString();
		}
		// The message uses the previous count minus 2. For example, a drop from 4 to 3 shows
		// "deflect! 2 more" and plays it. A drop from 1 to 0 sets "none more" but does not animate
		// it, because the new count is not above 0.
		if(tempBomb != storeAll.numberBomb){
			if(tempBomb -2 >0){
				textCenter.GetComponent<UILabel>().text = "deflect! " +(tempBomb -2).ToString()+" more";
			}else{
				textCenter.GetComponent<UILabel>().text = "deflect! none more";
			}
			tempBomb = storeAll.numberBomb;
			if(tempBomb > 0){
				StartCoroutine(showTextCenter());
			}
		}
	}
	
	IEnumerator showTextCenter(){
		textCenter.GetComponent<Animation>().Play("textCenterIn");
		yield return new WaitForSeconds(1f);
		textCenter.GetComponent<Animation>().Play("textCenterOut");
	}
	
	/// <summary>
	/// Sets isshowBanner after 1.3 s and runup 1 s after that.
	/// </summary>
	IEnumerator setRunUp(){
		yield return new WaitForSeconds(1.3f);
		isshowBanner = true;
		yield return new WaitForSeconds(1f);	
		runup = true;	
	}
	
	void click_btn_f(){
		AudioSource.PlayClipAtPoint(click_btn,GameObject.Find("Main Camera").transform.position);
		
	}

	/// <summary>
	/// The bonus depends on style. Dojo 2 adds numberCombo and dojo 3 adds twice that. Dojo 4 adds
	/// 10% and dojo 6 adds 30% of the active mode's score, truncated, so a score of 57 under dojo 4
	/// gives 5.
	/// </summary>
	void onLoseMenuShow(){
		if(storeAll.dojoStyle == 2){
			bonus += storeAll.numberCombo;
		}
		if(storeAll.dojoStyle == 3){
			bonus += storeAll.numberCombo*2;
		}
		if(storeAll.dojoStyle == 4){
			if(storeAll.gameType == 0){
				bonus += (int)(storeAll.scoreStatic*0.1f);
			}
			if(storeAll.gameType == 1){
				bonus += (int)(storeAll.scoreZenModeStatic*0.1f);
			}
		}
		if(storeAll.dojoStyle == 6){
			if(storeAll.gameType == 0){
				bonus += (int)(storeAll.scoreStatic*0.3f);
			}
			if(storeAll.gameType == 1){
				bonus += (int)(storeAll.scoreZenModeStatic*0.3f);
			}
		}
		if(storeAll.bladeStyle == 2){
			// The threshold checks either mode's score, but the 10% is taken only from the active
			// mode's score.
			if(storeAll.scoreStatic > 50 || storeAll.scoreZenModeStatic > 50){
				bonus += (int)((storeAll.gameType == 0 ? storeAll.scoreStatic : storeAll.scoreZenModeStatic)*0.1f);
			}
		}
		// sumScore waits 1 s before doing anything, so the bonus text and the sliding menus set up
		// below appear first.
		StartCoroutine(sumScore());
		bonusScore.GetComponent<UILabel>().text = bonus.ToString();
		menuLose.SetActive(true);
		iTween.MoveTo(HUD , iTween.Hash("y",1f,"time",0.3f,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(GameObject.Find("pauseBtn") , iTween.Hash("y",-3f,"time",0.3f,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveFrom(menuLose , iTween.Hash("y",-2.5f,"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		
		UILabel currentScore = GameObject.Find("currentScore").GetComponent<UILabel>();
		UILabel bestScore = GameObject.Find("bestScoreLabel").GetComponent<UILabel>();
		if(storeAll.gameType == 0){
			bestScore.text = top_score.ToString();
			currentScore.text = storeAll.scoreStatic.ToString();
			scoreLabel.GetComponent<UILabel>().text = storeAll.scoreStatic.ToString();
		}
		if(storeAll.gameType == 1){
			bestScore.text = top_score_zen_mode.ToString();
			currentScore.text = storeAll.scoreZenModeStatic.ToString();
			scoreLabel.GetComponent<UILabel>().text = storeAll.scoreZenModeStatic.ToString();
		}
	}
	
	/// <summary>
	/// Kept false for about 2.8 s while sumScore animates, which blocks the menu and restart
	/// actions.
	/// </summary>
	bool canClickPlayOrMenu = true;
	IEnumerator sumScore(){
		canClickPlayOrMenu = false;
		yield return new WaitForSeconds(1f);
		// Stars are (mode score + bonus) × 0.1, truncated. For example, a score of 123 with a
		// bonus of 12 gives 13 stars. The new total is saved right away.
		int roundStar = (int)(((storeAll.gameType == 0 ? storeAll.scoreStatic : storeAll.scoreZenModeStatic) + bonus)*0.1f);
		bonusStar.GetComponent<UILabel>().text = roundStar.ToString();
		storeAll.starStatic += roundStar;
		ObscuredPrefs.SetInt("total_star",storeAll.starStatic);
		GameObject eff1 = Instantiate(bonusStarEffect, bonusStarIcon.transform.position , bonusStar.transform.rotation);
		Destroy(eff1 , 2);
		iTween.PunchScale(bonusStarIcon, iTween.Hash("x",1.3f,"y",1.3f,"delay",0.2f,"time",1f));
		AudioSource.PlayClipAtPoint(starSoundFx1,GameObject.Find("Main Camera").transform.position);
		GameObject eff3 = Instantiate(yellowStar, bonusScore.transform.position , bonusScore.transform.rotation);
		iTween.MoveTo(eff3, iTween.Hash("position", scoreLabel.transform.position,"time", 1f ,"delay", 0 ,"easetype", iTween.EaseType.easeOutSine ,"looptype", iTween.LoopType.none));
		Destroy(eff3 , 2);
		yield return new WaitForSeconds(1f);
		GameObject eff2 = Instantiate(scoreTotalEffect, scoreLabel.transform.position , scoreLabel.transform.rotation);
		Destroy(eff2 , 2);
		iTween.PunchScale(scoreLabel, iTween.Hash("x",1.3f,"y",1.3f,"delay",0.2f,"time",1f));
		AudioSource.PlayClipAtPoint(starSoundFx2,GameObject.Find("Main Camera").transform.position);
		// The bonus reaches the score only at this second stage, so the label jumps to the final
		// total along with the effect.
		if(storeAll.gameType == 0){
			storeAll.scoreStatic += bonus;
			UILabel bestScore = GameObject.Find("bestScoreLabel").GetComponent<UILabel>();
			bestScore.text = top_score.ToString();
			scoreLabel.GetComponent<UILabel>().text = storeAll.scoreStatic.ToString();
		}
		if(storeAll.gameType == 1){
			storeAll.scoreZenModeStatic += bonus;
			UILabel bestScore = GameObject.Find("bestScoreLabel").GetComponent<UILabel>();
			bestScore.text =top_score_zen_mode.ToString();
			scoreLabel.GetComponent<UILabel>().text = storeAll.scoreZenModeStatic.ToString();
		}
		// Both best scores are compared whatever the mode. Only a new gameType 0 best is also sent
		// through senddata.
		if(storeAll.scoreStatic > top_score){		
			top_score = storeAll.scoreStatic;
			ObscuredPrefs.SetInt("top_score",top_score);
			StartCoroutine(senddata());
		}
		if(storeAll.scoreZenModeStatic > top_score_zen_mode){
			top_score_zen_mode = storeAll.scoreZenModeStatic;
			ObscuredPrefs.SetInt("top_score_zen_mode",top_score_zen_mode);
		}
		// The buttons unlock 0.8 s after the final score is shown.
		yield return new WaitForSeconds(0.8f);
		canClickPlayOrMenu = true;
	}
	
	/// <summary>
	/// Setting ispausedStatic makes the double-time cues skip while paused. The 1 s canClickBtn
	/// lock stops a repeated tap from running the pause animations twice.
	/// </summary>
	void onPauseBtnClick(){
		if(canClickBtn){
			canClickBtn = false;
			storeAll.ispausedStatic = true;
			menuPaused.SetActive(true);
			iTween.MoveFrom(menuPaused , iTween.Hash("y",2.5f,"time",0.4f,"easetype",iTween.EaseType.easeOutBack));
			iTween.MoveTo(HUD , iTween.Hash("y",1f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
			iTween.MoveBy(GameObject.Find("pauseBtn") , iTween.Hash("y",-0.5f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
			StartCoroutine(resetCanClickBtn());
		}
		
	}
	
	/// <summary>
	/// Does nothing while sumScore is still running. Otherwise it requests an interstitial, waits
	/// 0.3 s and loads the menu scene.
	/// </summary>
	IEnumerator onMenuBtnClick(){
		if(canClickPlayOrMenu){
			HDAdsController.HDshowInterstitial();
			yield return new WaitForSeconds(0.3f);
			Application.LoadLevel("menu");
		}
	}
	/// <summary>
	/// Reverses the pause animations, moving the pause button back up by the same 0.5, and hides
	/// the menu later in resetMenuPause.
	/// </summary>
	void onResumeBtnClick(){
		storeAll.ispausedStatic = false;
		iTween.MoveTo(menuPaused , iTween.Hash("y",2.5f,"time",0.4f,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(HUD , iTween.Hash("y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveBy(GameObject.Find("pauseBtn") , iTween.Hash("y",0.5f,"time",0.3f,"easetype",iTween.EaseType.easeInBack));
		StartCoroutine(resetMenuPause());
	}
	
	/// <summary>
	/// Loads the classicMode scene whichever game type was played, then requests an interstitial.
	/// </summary>
	IEnumerator onRestartBtnClick(){
		if(canClickPlayOrMenu){
			iTween.MoveTo(menuLose , iTween.Hash("y",-2.5f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds(0.3f);
			Application.LoadLevel("classicMode");
			HDAdsController.HDshowInterstitial();
		}
	}
	
	IEnumerator resetCanClickBtn(){
		yield return new WaitForSeconds(1);
		canClickBtn = true;
	}

	/// <summary>
	/// Runs after the 0.4 s slide-out. It deactivates the menu and puts it back at the origin, so
	/// the next MoveFrom in onPauseBtnClick starts from the same place.
	/// </summary>
	IEnumerator resetMenuPause(){
		yield return new WaitForSeconds(1);
		menuPaused.SetActive(false);
		menuPaused.transform.position = new Vector3(0,0,0); 
	}

	/// <summary>
	/// The stored username (default "PlayerName") is UTF-8 encoded, Base64 encoded, then
	/// URL-escaped, because Base64 can contain '/' and '+' that would break the path. It is sent
	/// with the device identifier and the gameType 0 score, and the response is not read.
	/// </summary>
	IEnumerator senddata(){
		byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes(ObscuredPrefs.GetString("username","PlayerName"));
    	string encodedText = Convert.ToBase64String (bytesToEncode);
		string webtext = "http://www.leaderboard.example/leaderboardudid/savedata/fruitcutmini/"+ SystemInfo.deviceUniqueIdentifier +"/"+ Uri.EscapeDataString(encodedText) + "/"+storeAll.scoreStatic+"/0/0";
		WWW request = new WWW(webtext);
		yield return request;
	}

	/// <summary>
	/// Same as showTextCenter but holds the text for 0.8 s.
	/// </summary>
	public IEnumerator showCenterText(){
		textCenter.GetComponent<Animation>().Play("textCenterIn");
		yield return new WaitForSeconds(0.8f);
		textCenter.GetComponent<Animation>().Play("textCenterOut");
	}
}
