/*
 * Runs the main menu scene. Start records where the decorative fruit, bomb and plane objects sit,
 * fills two seven-row leaderboard caches with "_" placeholders, restores or proposes a player
 * name, and launches several coroutines that run side by side. Some of these coroutines do network
 * work: a connectivity probe, a score upload, and two XML leaderboard downloads. The others handle
 * timed popups and intro sounds. NGUI button handlers then swap panels by hiding the scene objects
 * far away (hideOb) or putting them back (showOb). Leaderboard labels are filled by setScoreToView
 * from whichever cache my_or_top selects, either directly or through the static setLeaderboardView
 * flag that Update polls.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Security.Cryptography;
using System.Text;


/// <summary>
/// Must sit on a scene object that can find the named objects used below ("watermelon_a", "Plane1",
/// "NameInput", "Rank1" and so on) through GameObject.Find, which only returns active objects.
/// </summary>
public class MainMenuNGUI : MonoBehaviour {

	//--------main-------
	public int my_or_top;
	
	/// <summary>
	/// Player-centred leaderboard rows filled by getdata; index i maps to label row i+1, so every
	/// array needs at least seven slots.
	/// </summary>
	private string[] _rank;
	private string[] _username;
	private string[] _score;
	private string[] _level;
	
	/// <summary>
	/// Rows for the second leaderboard query, filled by getdataTop and indexed the same way as the
	/// arrays above.
	/// </summary>
	private string[] _rank_top;
	private string[] _username_top;
	private string[] _score_top;
	private string[] _level_top;
	
	/// <summary>
	/// Static, so the value outlives this component. Start replaces it with the saved name if one
	/// exists, and both name handlers overwrite it.
	/// </summary>
	public static string username="HD Games";

	/// <summary>
	/// Written only by checkConnection once its request completes and read by showRate; until then
	/// it keeps its default of false.
	/// </summary>
	public bool hasInternet;
	
	/// <summary>
	/// Static request flag, consumed by Update: when set, the labels are refreshed once on the next
	/// frame and the flag is cleared.
	/// </summary>
	public static bool setLeaderboardView;
	public static bool isNamePopup;
	private bool show_buttons;
	//----gameobject-------
	public GameObject rateMenu;
	public GameObject mainRBG;
	public GameObject ninja1;
	public GameObject ninja2;
	
	public GameObject nameQuestionMenu;
	public GameObject buttonToTrigger;
	public GameObject mainUsernameInput;
	public GameObject InternetQuestion;
	public GameObject MenuOption ;
	public GameObject MenuLeaderboard;
	public GameObject MenuMain;
	
	public GameObject eff1;
	public GameObject eff2;
	public GameObject eff3;
	public GameObject eff4;
	public GameObject eff5;
	
	public AudioClip click_btn;
	public AudioClip soundNj1;
	public AudioClip soundNj2;
	
	/// <summary>
	/// Start positions of the fruit and bomb, captured in Start so that showOb can bring the
	/// objects back after hideOb moved them away.
	/// </summary>
	Vector3 pos1; 
	Vector3 pos2;
	Vector3 pos3;
	Vector3 pos4;
	
	/// <summary>
	/// Start positions of the five planes, captured and restored the same way as pos1–pos4.
	/// </summary>
	Vector3 plane_1;
	Vector3 plane_2;
	Vector3 plane_3;
	Vector3 plane_4;
	Vector3 plane_5;

	// Use this for initialization
	void Start () 
	{
		// Each effect prefab is instantiated at its own pose and destroyed 0.01 s later, so the
		// copies exist only briefly.
		GameObject FinnerPrefab1 = Instantiate(eff1, eff1.transform.position, eff1.transform.rotation);
	    Destroy(FinnerPrefab1,0.01f);
		GameObject FinnerPrefab2 = Instantiate(eff2, eff2.transform.position, eff2.transform.rotation);
	    Destroy(FinnerPrefab2,0.01f);
		GameObject FinnerPrefab3 = Instantiate(eff3, eff3.transform.position, eff3.transform.rotation);
	    Destroy(FinnerPrefab3,0.01f);
		GameObject FinnerPrefab4 = Instantiate(eff4, eff4.transform.position, eff4.transform.rotation);
	    Destroy(FinnerPrefab4,0.01f);	
		GameObject FinnerPrefab5 = Instantiate(eff5, eff5.transform.position, eff5.transform.rotation);
	    Destroy(FinnerPrefab5,0.01f);



		 
        // These positions are read before any handler can call hideOb; reading them after a hide
        // would store (100,100,100) as the restore point.
        pos1 = GameObject.Find ("watermelon_a").transform.position;
		pos2 = GameObject.Find ("lemon_a").transform.position;
		pos3 = GameObject.Find ("apple_a").transform.position;
		pos4 = GameObject.Find ("Bomb").transform.position;
		
		 plane_1 = GameObject.Find ("Plane1").transform.position;
		 plane_2 = GameObject.Find ("Plane2").transform.position;
		 plane_3 = GameObject.Find ("Plane3").transform.position;
		 plane_4 = GameObject.Find ("Plane4").transform.position;
		 plane_5 = GameObject.Find ("Plane5").transform.position;
		 
			Screen.sleepTimeout= SleepTimeout.NeverSleep;
			my_or_top=0;
			 // Seven slots per array match the seven label rows. The "_" placeholders are what
			 // setScoreToView shows if a download has not finished or has failed.
			 _rank=new string[7];
	            _rank_top=new string[7];
		
				_username=new string[7];
		        _username_top=new string[7];
		
				_score=new string[7];
		        _score_top=new string[7];
		
				_level=new string[7];
		        _level_top=new string[7];
		        for(int temp_i=0;temp_i<7;temp_i++)
	            {
	              _rank[temp_i]="_";
		          _username[temp_i]="_";
		          _score[temp_i]="_";
		          _level[temp_i]="_";
		
		          _rank_top[temp_i]="_";
		          _username_top[temp_i]="_";
		          _score_top[temp_i]="_";
		          _level_top[temp_i]="_";
	            }
		
				// With a saved name, both the menu input field and the static username use it.
				// Otherwise the field is pre-filled with a prefix plus the first five characters
				// of the device identifier, which requires that identifier to be at least five
				// characters long.
				if(ObscuredPrefs.HasKey("username"))
		        {
					GameObject.Find("NameInput").GetComponent<UIInput>().value = ObscuredPrefs.GetString("username");
					username=ObscuredPrefs.GetString("username");
		        }else{
					GameObject.Find("NameInput").GetComponent<UIInput>().value = "FenvoRix_"+SystemInfo.deviceUniqueIdentifier.Substring(0,5);
		        }
				// The coroutines run concurrently, not one after another: showRate reads
				// hasInternet after 0.5 s whether or not checkConnection has finished by then.
				StartCoroutine(checkConnection());
		        StartCoroutine(sendscore());
				StartCoroutine(getdata());
		        StartCoroutine(getdataTop());
		        StartCoroutine(showRate());
		        StartCoroutine(showQuestionName());
		        StartCoroutine(soundIn());
		
				// Each plane spins endlessly about y at a constant rate; the different durations
				// give each one its own speed.
				iTween.RotateBy(GameObject.Find("Plane1"), iTween.Hash("y", -1f, "time", 30.0f, "looptype", iTween.LoopType.loop, "easetype",iTween.EaseType.linear)); 
				iTween.RotateBy(GameObject.Find("Plane2"), iTween.Hash("y", -1f, "time", 20.0f, "looptype", iTween.LoopType.loop, "easetype",iTween.EaseType.linear)); 
				iTween.RotateBy(GameObject.Find("Plane3"), iTween.Hash("y", -1f, "time", 40.0f, "looptype", iTween.LoopType.loop, "easetype",iTween.EaseType.linear)); 
				iTween.RotateBy(GameObject.Find("Plane4"), iTween.Hash("y", -1f, "time", 15.0f, "looptype", iTween.LoopType.loop, "easetype",iTween.EaseType.linear)); 
				iTween.RotateBy(GameObject.Find("Plane5"), iTween.Hash("y", -1f, "time", 10.0f, "looptype", iTween.LoopType.loop, "easetype",iTween.EaseType.linear)); 
		     
				
				
				
				// iTween MoveFrom starts each object at the given offset and animates it back to
				// its current scene position. The delays make the two ninja objects arrive after
				// the input field and background.
				iTween.MoveFrom (mainUsernameInput, iTween.Hash ("x", -2.5f, "delay", 0.5f, "time", 1.5f, "easetype", iTween.EaseType.easeOutBounce));
				iTween.MoveFrom (mainRBG, iTween.Hash ("x", 2.5f, "delay", 0.5f, "time", 1.5f, "easetype", iTween.EaseType.easeOutBounce));
				iTween.MoveFrom (ninja1, iTween.Hash ("x", 10.5f, "delay", 1.5f, "time", 1.0f));
				iTween.MoveFrom (ninja2, iTween.Hash ("x", -10.5f, "delay", 1.7f, "time", 1.0f));
	}
	
	/// <summary>
	/// Any request error sets hasInternet to false, including a timeout or a DNS failure; a
	/// response with no error sets it to true.
	/// </summary>
	IEnumerator checkConnection(){
			WWW www = new WWW ("http://www.google.com");
			yield return www;
			if (www.error != null) {
				hasInternet=false;	
			} else {
				hasInternet=true;
			}	
       }
	
		IEnumerator showQuestionName(){
			yield return new WaitForSeconds(0.5f);
			// The name prompt appears only on a run where no username has been saved. It also
			// deactivates "Panel - Main" so that the prompt is the only interactive panel.
			if (ObscuredPrefs.HasKey ("username")) {
					
			} else {
					isNamePopup=true;
					nameQuestionMenu.SetActive(true);
					iTween.MoveFrom (nameQuestionMenu, iTween.Hash ("y", 2.5f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce ));
					GameObject.Find("Panel - Main").SetActive(false);
			}	
		}
		
		IEnumerator soundIn(){
			yield return new WaitForSeconds(0.0f);
			// The two intro clips play only when a name is already saved, at about 1.3 s and 1.6 s
			// after Start, at the camera position so they are heard at full level.
			if (ObscuredPrefs.HasKey ("username")) {
				yield return new WaitForSeconds(1.3f);
				AudioSource.PlayClipAtPoint(soundNj1, GameObject.Find("Camera").transform.position);
				yield return new WaitForSeconds(0.3f);
				AudioSource.PlayClipAtPoint(soundNj2, GameObject.Find("Camera").transform.position);		
			} else {
				
			}	
		}
			
		IEnumerator showRate(){
			yield return new WaitForSeconds(0.5f);
			// The rate popup needs three things: a finished, successful connectivity probe, a
			// saved top score above 1, and a "rated" value other than 1. An unset "rated" reads as
			// 0, so the popup is shown.
			if (hasInternet && ObscuredPrefs.GetInt ("top_score", 0)>1 && ObscuredPrefs.GetInt("rated")!=1) {
						rateMenu.SetActive(true);
						iTween.MoveFrom (rateMenu, iTween.Hash ("y", 2.5f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce ));
						GameObject.Find("Panel - Main").SetActive(false);
			} else {
					
			}
		}
		
		IEnumerator sendscore(){
			// The name is sent as UTF-8 Base64 and then percent-escaped, because Base64 can
			// contain '/', '+' and '='. For example, "Ann" becomes bytes 41 6E 6E, then "QW5u",
			// which passes through the escaping unchanged.
			byte[] bytesToEncode = Encoding.UTF8.GetBytes(ObscuredPrefs.GetString ("username", "PlayerName"));
			
			string encodedText = Convert.ToBase64String(bytesToEncode);
			
			int top_score = ObscuredPrefs.GetInt ("top_score", 0);
			string webtext = "http://www.leaderboard.example/leaderboardudid/savedata/fruitcutmini/"+SystemInfo.deviceUniqueIdentifier+"/"+Uri.EscapeDataString(encodedText)+"/"+top_score+"/0//0";
			WWW request  = new WWW(webtext);
			// The upload result is not inspected, so a failed request changes nothing locally.
			yield return request;
		}
		
		IEnumerator getdata(){
			// When the request errors, the coroutine stops and the placeholder rows stay as they
			// were.
			WWW test =  new WWW("http://www.leaderboard.example/leaderboardudid/index/fruitcutmini/"+SystemInfo.deviceUniqueIdentifier+"/aaa/-1/3");   
			yield return  test;   
			if (test.error != null) yield break;
			Debug.Log(test.text);
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops the parser from fetching any external DTD or entity referenced
			// by the response. LoadXml throws on malformed text, which ends the coroutine with the
			// arrays partly filled.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(test.text);
			// Each "id" element is one row in document order; its child elements named rank,
			// username, score and level fill slot temp. Unknown children are ignored, and a
			// missing child leaves that slot's earlier value.
			XmlNodeList levelsList = xmlDoc.GetElementsByTagName("id"); 
			int temp = 0;
			foreach (XmlNode node in levelsList)
			{

					XmlNodeList levelcontent = node.ChildNodes;

					foreach(XmlNode levelsitem in levelcontent)
					{

							// After seven rows, temp stays at 7 or above, so every later "id"
							// element exits its inner loop at once and is skipped.
							if(temp >= _rank.Length){
								break;
							}

							if(levelsitem.Name == "rank"){
									_rank[temp] = levelsitem.InnerText;
							}
								
								

							if(levelsitem.Name == "username"){
								_username[temp] = levelsitem.InnerText;
							}
								
							if(levelsitem.Name == "score"){
								_score[temp] = levelsitem.InnerText;
							}
							if(levelsitem.Name == "level"){
								_level[temp] = levelsitem.InnerText;
							}		
					}	
				temp++;	
			}
				
		}
		
		
		/// <summary>
		/// Same parsing as getdata, but it writes into the *_top arrays and uses different query
		/// parameters in the request path.
		/// </summary>
		IEnumerator getdataTop(){
			WWW test =  new WWW("http://www.leaderboard.example/leaderboardudid/index/fruitcutmini/"+SystemInfo.deviceUniqueIdentifier+"/aaa/1/7");       
			yield return  test;    
			if (test.error != null) yield break;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(test.text);
			XmlNodeList levelsList = xmlDoc.GetElementsByTagName("id"); 
			int temp = 0;
			foreach (XmlNode node in levelsList)
			{

					XmlNodeList levelcontent = node.ChildNodes;

					foreach(XmlNode levelsitem in levelcontent)
					{

							if(temp >= _rank_top.Length){
								break;
							}

							if(levelsitem.Name == "rank"){
									_rank_top[temp] = levelsitem.InnerText;
							}
								
								

							if(levelsitem.Name == "username"){
								_username_top[temp] = levelsitem.InnerText;
							}
								
							if(levelsitem.Name == "score"){
								_score_top[temp] = levelsitem.InnerText;
							}
							if(levelsitem.Name == "level"){
								_level_top[temp] = levelsitem.InnerText;
							}		
					}	
				temp++;	
			}
				
		}
		
		
		
		// Update is called once per frame
		void Update () 
		{
			// Checked before the Escape key, so a refresh requested in the same frame still runs.
			if(setLeaderboardView){
				setScoreToView();
				setLeaderboardView=false;
			}

			// Escape (the Android back button) quits from anywhere in this scene.
			if(Input.GetKeyDown(KeyCode.Escape)){
				Application.Quit();	
			}


		}
	private void click_btn_f(){
		AudioSource.PlayClipAtPoint(click_btn, GameObject.Find("Camera").transform.position);
	}
		
	/// <summary>
	/// Saves the name typed in the first-run prompt and copies it into the main input field, so the
	/// prompt will not appear again on later runs.
	/// </summary>
	void onClickNameQuestionDone(){
			isNamePopup=false;
			username=GameObject.Find("firstInputName").GetComponent<UIInput>().value;
			mainUsernameInput.GetComponent<UIInput>().value=username;
			
			ObscuredPrefs.SetString("username", username);
	}
		
	/// <summary>
	/// The field's current text becomes the saved name before the scene change. The name is stored
	/// even when the text is empty.
	/// </summary>
	void onClickPlay () {
			ObscuredPrefs.SetString("username", GameObject.Find("NameInput").GetComponent<UIInput>().value);
			username=GameObject.Find("NameInput").GetComponent<UIInput>().value;
			StartCoroutine(loadingPlay());
	}
		
		IEnumerator loadingPlay() {
			// The short wait lets button feedback play before LoadLevel replaces the scene.
			yield return new WaitForSeconds(0.3f);
			Application.LoadLevel("classicMode");
		}
		
		
		void onClickOption () {
			AudioListener.volume = GameObject.Find("SliderSound").GetComponent<UISlider>().value;
		}
	
	
	
	    /// <summary>
	    /// The popup text maps to quality indices 0–5 in the order listed. Text that matches none
	    /// of them leaves the quality level as it is.
	    /// </summary>
	    void onOptionDone () {
			AudioListener.volume = GameObject.Find("SliderSound").GetComponent<UISlider>().value;
			
			if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Fastest"){
			   QualitySettings.SetQualityLevel(0, true);
			}
			 if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Fast"){
			   QualitySettings.SetQualityLevel(1, true);
			}
			 if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Simple"){
			   QualitySettings.SetQualityLevel(2, true);
			}
			 if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Good"){
			   QualitySettings.SetQualityLevel(3, true);
			}
			 if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Beautiful"){
			   QualitySettings.SetQualityLevel(4, true);
			}
			 if(GameObject.Find("ListQuality").GetComponent<UIPopupList>().value=="Fantastic"){
			   QualitySettings.SetQualityLevel(5, true);
			}
			
			
			
			// The scene objects are brought back first, then the options panel slides up to y 3.5
			// and out of view.
			showOb();	
			iTween.MoveTo (MenuOption, iTween.Hash ("y", 3.5f, "time", 0.7f, "easetype", iTween.EaseType.easeOutQuad ));
		}
		
		
		void onLeaderboardDone () {
			HDAdsController.HDshowInterstitial();
			showOb();
			iTween.MoveTo (MenuLeaderboard, iTween.Hash ("y", 3.5f, "time", 0.7f, "easetype", iTween.EaseType.easeOutQuad ));
		}
		
		void onHelpDone () {
			
			showOb();
		}
		
		/// <summary>
		/// Moves the fruit, bomb and planes to (100,100,100) so they are out of the way while an
		/// overlay panel is open; showOb undoes this.
		/// </summary>
		void hideOb(){
			GameObject.Find ("watermelon_a").transform.position = new Vector3(100f,100f, 100);
			GameObject.Find ("lemon_a").transform.position = new Vector3(100f,100f, 100f);
			GameObject.Find ("apple_a").transform.position = new Vector3(100f,100f, 100);
			GameObject.Find ("Bomb").transform.position = new Vector3(100f,100f, 100);
			
			GameObject.Find ("Plane1").transform.position = new Vector3(100f,100f, 100);
		    GameObject.Find ("Plane2").transform.position = new Vector3(100f,100f, 100);
		    GameObject.Find ("Plane3").transform.position = new Vector3(100f,100f, 100);
		    GameObject.Find ("Plane4").transform.position = new Vector3(100f,100f, 100);
		    GameObject.Find ("Plane5").transform.position = new Vector3(100f,100f, 100);
		}
		
		/// <summary>
		/// Puts every object back at the position captured in Start and re-enables MenuMain. It
		/// also zeroes the fruit velocities so objects do not keep moving from before they were
		/// hidden, then replays the planes' drop-in along z.
		/// </summary>
		void showOb(){			
			GameObject.Find ("watermelon_a").transform.position = pos1;
			// The fruit tags are reassigned here on every restore. The bomb's tag is not changed
			// here; onClickExitNo sets it separately.
			GameObject.Find ("watermelon_a").tag = "red";
			GameObject.Find ("lemon_a").transform.position = pos2;
			GameObject.Find ("lemon_a").tag = "yellow";
			GameObject.Find ("apple_a").transform.position = pos3;
			GameObject.Find ("apple_a").tag = "red";
			GameObject.Find ("Bomb").transform.position = pos4;
			
			GameObject.Find ("Plane1").transform.position = plane_1;
		    GameObject.Find ("Plane2").transform.position = plane_2;
		    GameObject.Find ("Plane3").transform.position = plane_3;
		    GameObject.Find ("Plane4").transform.position = plane_4;
		    GameObject.Find ("Plane5").transform.position = plane_5;
		    MenuMain.SetActive(true);
		    GameObject.Find ("apple_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f);
			GameObject.Find ("lemon_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f);
			GameObject.Find ("watermelon_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f);
			
			iTween.MoveFrom (GameObject.Find("Plane1"), iTween.Hash ("z", 60, "time", 0.8, "delay", 0.1f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutBounce ));
			iTween.MoveFrom (GameObject.Find("Plane2"), iTween.Hash ("z", 60, "time", 1, "delay", 0.1f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutBounce ));
			iTween.MoveFrom (GameObject.Find("Plane3"), iTween.Hash ("z", 60, "time", 0.6, "delay", 0.1f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutBounce ));
			iTween.MoveFrom (GameObject.Find("Plane4"), iTween.Hash ("z", 60, "time", 1.1, "delay", 0.1f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutBounce ));
			iTween.MoveFrom (GameObject.Find("Plane5"), iTween.Hash ("z", 60, "time", 0.8, "delay", 0.1f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutBounce ));
		}
		
		/// <summary>
		/// Besides the normal restore, this path also sets the bomb's tag to "bomb".
		/// </summary>
		void onClickExitNo(){
			  showOb();
				GameObject.Find ("Bomb").tag = "bomb";
				
		}
		
		void onClickExit(){
			 Application.Quit();
			 showOb();
		}
		
		void onClickRateInMenu(){
			  hideOb();
		}
		
		/// <summary>
		/// The reward through classicSelect.congtienlocal(100) and the "rated" flag are guarded
		/// together, so repeated taps grant the reward once. Setting the flag to 1 also stops
		/// showRate from offering the popup again.
		/// </summary>
		void onClickRate(){
			  showOb();
			if (ObscuredPrefs.GetInt ("rated") != 1) {
				classicSelect.congtienlocal (100);
				ObscuredPrefs.SetInt ("rated", 1);
			}
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.velravo.fruitcutminifree");
		}
		
		void onClickMoreGame(){
			  
			Application.OpenURL("https://play.google.com/store/apps/developer?id=GALDEVEX+Ltd");
		}
		void onClickRateCancel(){
			 showOb();
		}
	

	
	
		/// <summary>
		/// The typed name is saved before the labels are filled. The labels come from whichever
		/// cache my_or_top currently selects.
		/// </summary>
		void onClickLeaderboard () {
			ObscuredPrefs.SetString("username", GameObject.Find("NameInput").GetComponent<UIInput>().value);
			setScoreToView();
		}
		
		/// <summary>
		/// Switching tabs only changes which cache is drawn; nothing is downloaded again.
		/// </summary>
		void onTopRankClick(){
			my_or_top=1;
			setScoreToView();
		}
		
		void onMyRankClick(){
			my_or_top=0;
			setScoreToView();
		}
		
		void onClickHelp () {
			hideOb();
		}
		
		
		/// <summary>
		/// Copies seven rows from the selected cache into the Rank/Name/Score labels and highlights
		/// the matching tab sprite through alpha. The _level values are cached but not written to
		/// any label here.
		/// </summary>
		void setScoreToView () {
		
			
			#region labels
			// All 21 labels must be active when this runs, because GameObject.Find returns null
			// for inactive objects and GetComponent would then throw.
			UILabel rank_1=GameObject.Find("Rank1").GetComponent<UILabel>();
			UILabel rank_2=GameObject.Find("Rank2").GetComponent<UILabel>();
			UILabel rank_3=GameObject.Find("Rank3").GetComponent<UILabel>();
			UILabel rank_4=GameObject.Find("Rank4").GetComponent<UILabel>();
			UILabel rank_5=GameObject.Find("Rank5").GetComponent<UILabel>();
			UILabel rank_6=GameObject.Find("Rank6").GetComponent<UILabel>();
			UILabel rank_7=GameObject.Find("Rank7").GetComponent<UILabel>();

			UILabel name_1=GameObject.Find("Name1").GetComponent<UILabel>();
			UILabel name_2=GameObject.Find("Name2").GetComponent<UILabel>();
			UILabel name_3=GameObject.Find("Name3").GetComponent<UILabel>();
			UILabel name_4=GameObject.Find("Name4").GetComponent<UILabel>();
			UILabel name_5=GameObject.Find("Name5").GetComponent<UILabel>();
			UILabel name_6=GameObject.Find("Name6").GetComponent<UILabel>();
			UILabel name_7=GameObject.Find("Name7").GetComponent<UILabel>();
			
			UILabel score_1=GameObject.Find("Score1").GetComponent<UILabel>();
			UILabel score_2=GameObject.Find("Score2").GetComponent<UILabel>();
			UILabel score_3=GameObject.Find("Score3").GetComponent<UILabel>();
			UILabel score_4=GameObject.Find("Score4").GetComponent<UILabel>();
			UILabel score_5=GameObject.Find("Score5").GetComponent<UILabel>();
			UILabel score_6=GameObject.Find("Score6").GetComponent<UILabel>();
			UILabel score_7=GameObject.Find("Score7").GetComponent<UILabel>();







			#endregion

		   
			
			#region mylisting
			
			// Row order follows the order of the "id" elements in the XML. Rows never received
			// from the server still show "_".
			if(my_or_top==0){
				GameObject.Find("SpriteBGTopRank").GetComponent<UISprite>().alpha=0f;
				GameObject.Find("SpriteBGMyRank").GetComponent<UISprite>().alpha=1f;
				
				
			   rank_1.text=_rank[0];
			   rank_2.text=_rank[1];
			   rank_3.text=_rank[2];
			   rank_4.text=_rank[3];
			   rank_5.text=_rank[4];
			   rank_6.text=_rank[5];
			   rank_7.text=_rank[6];
			
		
			
			   name_1.text=_username[0];
			   name_2.text=_username[1];
			   name_3.text=_username[2];
			   name_4.text=_username[3];
			   name_5.text=_username[4];
			   name_6.text=_username[5];
			   name_7.text=_username[6];
			
			
			   score_1.text=_score[0];
			   score_2.text=_score[1];
			   score_3.text=_score[2];
			   score_4.text=_score[3];
			   score_5.text=_score[4];
			   score_6.text=_score[5];
			   score_7.text=_score[6];
			
			}
			#endregion
			
			
			#region toplisting
			if(my_or_top==1){
				GameObject.Find("SpriteBGTopRank").GetComponent<UISprite>().alpha=1f;
				GameObject.Find("SpriteBGMyRank").GetComponent<UISprite>().alpha=0f;
				
			   rank_1.text=_rank_top[0];
			   rank_2.text=_rank_top[1];
			   rank_3.text=_rank_top[2];
			   rank_4.text=_rank_top[3];
			   rank_5.text=_rank_top[4];
			   rank_6.text=_rank_top[5];
			   rank_7.text=_rank_top[6];
			
		
			
			   name_1.text=_username_top[0];
			   name_2.text=_username_top[1];
			   name_3.text=_username_top[2];
			   name_4.text=_username_top[3];
			   name_5.text=_username_top[4];
			   name_6.text=_username_top[5];
			   name_7.text=_username_top[6];
			
			
			   score_1.text=_score_top[0];
			   score_2.text=_score_top[1];
			   score_3.text=_score_top[2];
			   score_4.text=_score_top[3];
			   score_5.text=_score_top[4];
			   score_6.text=_score_top[5];
			   score_7.text=_score_top[6];
			}
			#endregion 
         
		}



}
