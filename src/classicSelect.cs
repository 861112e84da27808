/*
 * Drives the pre-game selection screen. In Start it loads the star balance, top score, owned dojos
 * and blades and the equipped styles from ObscuredPrefs. The player can then equip or buy styles,
 * toggle a paid bomb-deflect power-up, collect a five-day streak bonus and earn stars from
 * rewarded video. Each change to stars or ownership is written back to ObscuredPrefs at once and
 * shown in the UILabels. The shared isPopup flag blocks the menu exit and a second star popup
 * while a popup is open. Panel moves are Animation clips, and coroutines wait a fixed time for
 * them before swapping content or loading a scene.
 */
using UnityEngine;
using System.Collections;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class classicSelect : MonoBehaviour
{
        /// <summary>
        /// Camera whose aspect Start sets to 1.5, so the layout is drawn at that width-to-height
        /// ratio whatever the screen.
        /// </summary>
        public GameObject cameraM;
        public GameObject classicBg;
        public GameObject play;
        public GameObject playBg;
        public GameObject topUI;
        public GameObject leftUI;
        public GameObject leftScrollUI;
        public GameObject rightUI;
        public GameObject rightScrollUI;
        public GameObject midUI;
        public GameObject topScore;
        public GameObject totalStar;
        /// <summary>
        /// The left panel shows the equipped dojo and the right panel the equipped blade. loadDojo
        /// and loadBlade write the name, description and sprite into these six objects.
        /// </summary>
        public GameObject leftTopText;
        public GameObject leftMidText;
        public GameObject leftSprite;
        public GameObject rightTopText;
        public GameObject rightMidText;
        public GameObject rightSprite;
        /// <summary>
        /// Popup opened by onBtnStarClick, including when the player cannot afford a purchase or
        /// the power-up.
        /// </summary>
        public GameObject starPopup;
        public GameObject powerUpIcon1;
        public GameObject powerUpBtn1;
        /// <summary>
        /// Label showing the power-up price charged on Play: deflectBombCost while the toggle is
        /// on, 0 otherwise.
        /// </summary>
        public GameObject costValue;
        /// <summary>
        /// Rewarded-video button. It is hidden for 30 seconds after each use and is also where the
        /// flying star starts when stars are credited.
        /// </summary>
        public GameObject watch_ads_btn;
        public GameObject dailyBonusPopup;
        /// <summary>
        /// Buy buttons for the locked styles, hidden by checkEnableBuyLeftAndRight once the
        /// matching flag is 1. Dojo 1 and blade 1 have no buy button and are always selectable.
        /// </summary>
        public GameObject buyDojo2;
        public GameObject buyDojo3;
        public GameObject buyDojo4;
        public GameObject buyDojo5;
        public GameObject buyDojo6;
        public GameObject buyBlade2;
        public GameObject buyBlade3;
        public GameObject buyBlade4;
        public GameObject buyBlade5;
        /// <summary>
        /// Unlock effect spawned by effectSmall after a purchase.
        /// </summary>
        public GameObject effect1;
        /// <summary>
        /// Star that is spawned whenever stars are credited, moved to the counter with iTween and
        /// destroyed after 2 or 3 seconds.
        /// </summary>
        public GameObject effectGreenStar;
        public GameObject classicLabel;
        public GameObject zenLabel;


        /// <summary>
        /// Ownership flags loaded from ObscuredPrefs keys of the same name. 1 means bought, and any
        /// other value, including the default 0, means locked.
        /// </summary>
        private int dojo2;
        private int dojo3;
        private int dojo4;
        private int dojo5;
        private int dojo6;

        private int blade2;
        private int blade3;
        private int blade4;
        private int blade5;
        
        /// <summary>
        /// Equipped styles, public and static so they can be read without a reference to this
        /// screen. They are persisted under the "dojo" and "blade" keys and default to 1.
        /// </summary>
        public static int dojoStyle = 0;
        public static int bladeStyle;

        private int top_score;
        private int total_star;
        private int top_score_zen_mode;
        /// <summary>
        /// True while the star popup or the daily bonus popup covers the screen. Both popups share
        /// it, so it stops Escape from leaving, stops a second star popup from opening and gates
        /// onBtnCollect.
        /// </summary>
        private bool isPopup;
        /// <summary>
        /// Set on the first Play press and never cleared. Repeated presses during the 0.8 second
        /// exit therefore cannot charge the power-up twice or load the scene twice.
        /// </summary>
        private bool isPlayClicked;
        /// <summary>
        /// Power-up toggle stored under the same key. 1 means the bomb-deflect power-up is selected
        /// and will be paid for on Play, and 0 means off.
        /// </summary>
        private int boughtDeflectCost;
        /// <summary>
        /// Star price of the power-up, deducted only when Play is pressed.
        /// </summary>
        private int deflectBombCost = 80;
        private int totalStarCost;
        /// <summary>
        /// Pending star credit set through congtienlocal. It is applied on the next Update and then
        /// zeroed.
        /// </summary>
        public static int coinsToAddFromAnotherClass;
        /// <summary>
        /// Guards onWatchVideoAds so that only one rewarded video can be requested per 30 second
        /// cooldown.
        /// </summary>
        private bool canShowVideo;


        public AudioClip click_btn;
        public AudioClip click_btn2;
        public AudioClip click_btn3;
        public AudioClip equipUnlockBougth;
        public AudioClip newBladeEquip;
        public AudioClip newDojoEquip;
        public AudioClip powerupSound;




        /// <summary>
        /// Five-slot arrays indexed by streak day minus one. checkDailyBonus and onBtnCollect use
        /// indexes 0 to 4, so each array needs at least five elements.
        /// </summary>
        public GameObject[] checkedIcon;
        public GameObject[] startBonusIcon;
        public GameObject[] todayIcon;
        /// <summary>
        /// Current streak day, 1 to 5, persisted under "continueDay". It selects the reward in
        /// onBtnCollect.
        /// </summary>
        private int continueDay;
        private int todayCheck=0;
        private string lastDayChecked;
    
        void Start ()
        {
                cameraM.GetComponent<Camera>().aspect = 1.5f;
                canShowVideo = true;
                isPopup=false;
                // The entrance animations start first, and the stored data below fills the labels
                // while the panels slide in.
                effectIn();
                // Rotates playBg around z in linear 20 second loops that never stop.
                iTween.RotateBy(playBg,iTween.Hash("z",-1f,"time",20f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));

                // Each value falls back to 0 when its key is missing.
                top_score = ObscuredPrefs.GetInt("top_score",0);
                top_score_zen_mode = ObscuredPrefs.GetInt("top_score_zen_mode",0);
                total_star = ObscuredPrefs.GetInt("total_star",0);

                

                dojo2= ObscuredPrefs.GetInt("dojo2",0);
                dojo3= ObscuredPrefs.GetInt("dojo3",0);
                dojo4= ObscuredPrefs.GetInt("dojo4",0);
                dojo5= ObscuredPrefs.GetInt("dojo5",0);
                dojo6= ObscuredPrefs.GetInt("dojo6",0);

                blade2= ObscuredPrefs.GetInt("blade2",0);
                blade3= ObscuredPrefs.GetInt("blade3",0);
                blade4= ObscuredPrefs.GetInt("blade4",0);
                blade5= ObscuredPrefs.GetInt("blade5",0);

                // Buy buttons are set as soon as the ownership flags are read, before any purchase
                // can happen.
                checkEnableBuyLeftAndRight();

                boughtDeflectCost= ObscuredPrefs.GetInt("boughtDeflectCost",0);
            
            // storeAll.gameType picks which best score is shown. 0 shows the classic score and
            // label, and 1 shows the zen score and label. Any other value leaves both labels
            // hidden and the score text unchanged.
            if (storeAll.gameType == 0)
            {
                topScore.GetComponent<UILabel>().text = top_score.ToString();
                classicLabel.SetActive(true);
            }

            if (storeAll.gameType == 1)
            {
                topScore.GetComponent<UILabel>().text = top_score_zen_mode.ToString();
                zenLabel.SetActive(true);
            }
            
            totalStar.GetComponent<UILabel>().text = total_star.ToString();
                // An unset selection falls back to style 1, which needs no purchase.
                dojoStyle = ObscuredPrefs.GetInt("dojo",1);
                 loadDojo(dojoStyle);
                bladeStyle = ObscuredPrefs.GetInt("blade",1);
                loadBlade(bladeStyle);

                // A power-up toggle left on from an earlier visit is cleared if the balance can no
                // longer cover it. For example, 50 stars against a cost of 80 resets the toggle to
                // 0 and saves that.
                if(total_star<deflectBombCost){
                        boughtDeflectCost = 0;
                        ObscuredPrefs.SetInt("boughtDeflectCost",0);
                }
                setViewPowerUp();
                // Runs as a coroutine so the bonus check happens 0.5 seconds after the screen
                // opens.
                StartCoroutine(checkDailyBonus());

                
               
    }

        /// <summary>
        /// Compares today with the saved last-check date. When at least one calendar day has
        /// passed, it opens the daily bonus popup and advances or resets the streak. The date is
        /// stored as a string through Convert, so it is written and parsed with the current
        /// culture. The new streak day and today's date are both saved before the player collects,
        /// so a second visit on the same day shows no popup.
        /// </summary>
        IEnumerator checkDailyBonus()
        {
                yield return new WaitForSeconds(0.5f);
                continueDay= ObscuredPrefs.GetInt("continueDay",1);
                lastDayChecked = ObscuredPrefs.GetString("lastDayChecked",Convert.ToString(new DateTime(2016,1,1)));
                DateTime oldDate =Convert.ToDateTime(lastDayChecked);
                DateTime newDate = DateTime.Today;
                // The stored value comes from DateTime.Today, which is at midnight, so Days gives
                // a whole count of calendar days.
                TimeSpan difference = newDate.Subtract(oldDate);
                if(difference.Days>=1){
                        dailyBonusPopup.GetComponent<Animation>().Play("starPopupIn");
                        isPopup = true;
                        popUpIn();
                        // A gap of exactly one day keeps the streak going: day 3 becomes 4, and
                        // day 5 becomes 6 and wraps to 1. A gap of two or more days restarts the
                        // streak at 1.
                        if (difference.Days == 1)
                        {
                                continueDay++;
                                if (continueDay > 5)
                                {
                                        continueDay = 1;
                                }
                        }
                        else
                        {
                                continueDay = 1;
                        }
                        

                        ObscuredPrefs.SetInt("continueDay",continueDay);
                        ObscuredPrefs.SetString("lastDayChecked",Convert.ToString(newDate));
                // Slot i is shown as collected for days before the streak day, as today's reward
                // for the streak day, and as still to come after it. For example, continueDay 3
                // checks slots 1 and 2 and highlights slot 3.
                for (int i = 1; i < 6; i++)
                        {
                                if(i<continueDay){
                                        checkedIcon[i-1].SetActive(true);
                                        startBonusIcon[i-1].SetActive(false);
                                        todayIcon[i-1].SetActive(false);
                                }

                                if(i==continueDay){
                                        checkedIcon[i-1].SetActive(false);
                                        startBonusIcon[i-1].SetActive(true);
                                        todayIcon[i-1].SetActive(true);
                                }

                                if(i>continueDay){
                                        checkedIcon[i-1].SetActive(false);
                                        startBonusIcon[i-1].SetActive(true);
                                        todayIcon[i-1].SetActive(false);
                                }
                        }
                        
                        
                }
        }

       

  

        /// <summary>
        /// Polls the Escape key and the static pending credit each frame.
        /// </summary>
        void Update(){

                 // Escape always starts the coroutine, but onMainMenuClick does nothing while a
                 // popup is open.
                 if (Input.GetKeyDown (KeyCode.Escape)) {
					       StartCoroutine (onMainMenuClick());
		          }

                  // Credits stars granted through congtienlocal and saves the new balance. It then
                  // flies a green star from the video button to the counter and destroys the clone
                  // after 2 seconds.
                  if(coinsToAddFromAnotherClass!=0){
                          total_star+=coinsToAddFromAnotherClass;
                          coinsToAddFromAnotherClass=0;
                          AudioSource.PlayClipAtPoint(equipUnlockBougth, transform.position);
                          totalStar.GetComponent<UILabel>().text = total_star.ToString();
                          ObscuredPrefs.SetInt("total_star",total_star);
                          GameObject gem = Instantiate(effectGreenStar,watch_ads_btn.transform.position,watch_ads_btn.transform.rotation);
                          iTween.MoveTo(gem,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                          Destroy(gem,2f);
		          }


        }

        /// <summary>
        /// Shows each buy button only while its flag is not 1. It is called in Start and after
        /// every purchase, so a bought style's button disappears at once.
        /// </summary>
        private void checkEnableBuyLeftAndRight(){
                 if(dojo2==1){
                        buyDojo2.SetActive(false);
                }else{
                        buyDojo2.SetActive(true);
                }

                if(dojo3==1){
                        buyDojo3.SetActive(false);
                }else{
                        buyDojo3.SetActive(true);
                }

                if(dojo4==1){
                        buyDojo4.SetActive(false);
                }else{
                        buyDojo4.SetActive(true);
                }


                if(dojo5==1){
                        buyDojo5.SetActive(false);
                }else{
                        buyDojo5.SetActive(true);
                }


                if(dojo6==1){
                        buyDojo6.SetActive(false);
                }else{
                        buyDojo6.SetActive(true);
                }
                
                
                
                if(blade2==1){
                        buyBlade2.SetActive(false);
                }else{
                        buyBlade2.SetActive(true);
                }

                if(blade3==1){
                        buyBlade3.SetActive(false);
                }else{
                        buyBlade3.SetActive(true);
                }

                if(blade4==1){
                        buyBlade4.SetActive(false);
                }else{
                        buyBlade4.SetActive(true);
                }

                if(blade5==1){
                        buyBlade5.SetActive(false);
                }else{
                        buyBlade5.SetActive(true);
                }  

        }

        /// <summary>
        /// Plays the enter clip on every panel with a random click sound. effectOut plays the
        /// matching exit clips.
        /// </summary>
        private void effectIn() {
                PlayBtnClickFx();
                topUI.GetComponent<Animation>().Play("topIn");
                midUI.GetComponent<Animation>().Play("midIn");
                leftUI.GetComponent<Animation>().Play("leftIn");
                rightUI.GetComponent<Animation>().Play("rightIn");
                classicBg.GetComponent<Animation>().Play("classicBottomBgIn");
                play.GetComponent<Animation>().Play("playIn");
        }

        private void effectOut() {
                PlayBtnClickFx();
                topUI.GetComponent<Animation>().Play("topOut");
                midUI.GetComponent<Animation>().Play("midOut");
                leftUI.GetComponent<Animation>().Play("leftOut");
                rightUI.GetComponent<Animation>().Play("rightOut");
                classicBg.GetComponent<Animation>().Play("classicBottomBgOut");
                play.GetComponent<Animation>().Play("playOut");
        }

        /// <summary>
        /// Slides out every panel except the top bar, which keeps the star total and score visible
        /// while a popup is shown. popUpOut slides the panels back in.
        /// </summary>
        private void popUpIn(){
                PlayBtnClickFx();
                midUI.GetComponent<Animation>().Play("midOut");
                leftUI.GetComponent<Animation>().Play("leftOut");
                rightUI.GetComponent<Animation>().Play("rightOut");
                classicBg.GetComponent<Animation>().Play("classicBottomBgOut");
                play.GetComponent<Animation>().Play("playOut");
        }

        private void popUpOut(){
                PlayBtnClickFx();
                midUI.GetComponent<Animation>().Play("midIn");
                leftUI.GetComponent<Animation>().Play("leftIn");
                rightUI.GetComponent<Animation>().Play("rightIn");
                classicBg.GetComponent<Animation>().Play("classicBottomBgIn");
                play.GetComponent<Animation>().Play("playIn");
        }

        /// <summary>
        /// UnityEngine.Random.Range with int arguments excludes the maximum, so rnd is 1, 2 or 3
        /// and one of the three click clips plays.
        /// </summary>
        private void PlayBtnClickFx() {
                int rnd = UnityEngine.Random.Range(1,4);
                if (rnd == 1) {
                        AudioSource.PlayClipAtPoint(click_btn, transform.position);
                } else if (rnd == 2) {
                        AudioSource.PlayClipAtPoint(click_btn2, transform.position);
                } else if (rnd == 3) {
                        AudioSource.PlayClipAtPoint(click_btn3, transform.position);
                }
               

        }

        /// <summary>
        /// Loads the menu scene, but only when no popup is open. The 0.8 second wait lets the exit
        /// clips finish before the scene changes.
        /// </summary>
        IEnumerator onMainMenuClick() {
		            if (!isPopup) {
				          
				            effectOut();
				            yield return new WaitForSeconds(0.8f);
				            Application.LoadLevel("menu");
		            }
	        }

        /// <summary>
        /// Charges for the power-up at most once and then loads the game scene.
        /// </summary>
        IEnumerator onPlayClick() {
				if (isPlayClicked) yield break;
				isPlayClicked = true;
				effectOut();
                // The deduction happens only if the toggle is on and the balance still covers it.
                // For example, 200 stars with the toggle on leaves 120, saved before the scene
                // loads. The toggle value itself stays saved.
                if(total_star>=deflectBombCost && boughtDeflectCost==1){
                        total_star-=deflectBombCost;
                        ObscuredPrefs.SetInt("total_star",total_star);
                }
				yield return new WaitForSeconds(0.8f);
				Application.LoadLevel("game");
			
		        
	        }

        /// <summary>
        /// Swaps the compact left panel for its scroll list: the panel leaves first and the list
        /// enters 0.2 seconds later. onRightMoreClick does the same for blades.
        /// </summary>
        IEnumerator onLeftMoreClick() {
                leftUI.GetComponent<Animation>().Play("leftOut");
                yield return new WaitForSeconds(0.2f);
                leftScrollUI.GetComponent<Animation>().Play("leftScrollIn");
                PlayBtnClickFx();
        }

         IEnumerator onRightMoreClick() {
                rightUI.GetComponent<Animation>().Play("rightOut");
                yield return new WaitForSeconds(0.2f);
                rightScrollUI.GetComponent<Animation>().Play("rightScrollIn");
                PlayBtnClickFx();
        }

        // left 
        void onDojoClick1(){
                // Dojo 1 is always selectable. The handlers below start leftEffect only when the
                // dojo's ownership flag is 1, so clicks on locked entries do nothing.
                StartCoroutine(leftEffect(1));
        }
        void onDojoClick2(){
                if(dojo2==1){
                        StartCoroutine(leftEffect(2));
                }
        }

        void onDojoClick3(){
                 if(dojo3==1){
                        StartCoroutine(leftEffect(3));
                }
        }

        void onDojoClick4(){
                 if(dojo4==1){
                        StartCoroutine(leftEffect(4));
                }
        }

        void onDojoClick5(){
                 if(dojo5==1){
                        StartCoroutine(leftEffect(5));
                }
        }

        void onDojoClick6(){
                 if(dojo6==1){
                        StartCoroutine(leftEffect(6));
                }
        }
        
        /// <summary>
        /// Equips a dojo. It plays the equip and click sounds and closes the scroll list. After 0.2
        /// seconds it brings back the left panel, shows the new dojo and saves the choice under
        /// "dojo".
        /// </summary>
        IEnumerator leftEffect(int djtype){
                AudioSource.PlayClipAtPoint(newDojoEquip, transform.position);
                PlayBtnClickFx();
                leftScrollUI.GetComponent<Animation>().Play("leftScrollOut");
                yield return new WaitForSeconds(0.2f);
                leftUI.GetComponent<Animation>().Play("leftIn");
                // The static field is updated after the wait, so during those 0.2 seconds it still
                // holds the previous style.
                dojoStyle = djtype;
                loadDojo(dojoStyle);
                ObscuredPrefs.SetInt("dojo",dojoStyle);
        }

        /// <summary>
        /// Fills the left panel with the name, description and sprite of dojo 1 to 6. Any other
        /// value leaves the panel as it was.
        /// </summary>
        private void loadDojo(int djtype){
                switch (djtype)
                        {
                              case 1:      
                                       leftTopText.GetComponent<UILabel>().text="basic dojo";
                                       leftMidText.GetComponent<UILabel>().text="A humble dojo but many people started here";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-40";
                              break;

                              case 2:      
                                       leftTopText.GetComponent<UILabel>().text="fruit mini";
                                       leftMidText.GetComponent<UILabel>().text="+1 point per combo";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-10";
                              break;

                              case 3:      
                                       leftTopText.GetComponent<UILabel>().text="wave";
                                       leftMidText.GetComponent<UILabel>().text="+2 point per combo";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-13";
                              break;

                              case 4:      
                                       leftTopText.GetComponent<UILabel>().text="fish";
                                       leftMidText.GetComponent<UILabel>().text="+1 avoid bomb, more bonus points";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-12";
                              break;

                              case 5:      
                                       leftTopText.GetComponent<UILabel>().text="flower";
                                       leftMidText.GetComponent<UILabel>().text="+2 avoid bomb, more bonus stars";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-11";
                              break;

                              case 6:      
                                       leftTopText.GetComponent<UILabel>().text="tree bird";
                                       leftMidText.GetComponent<UILabel>().text="+2 avoid bomb, more bonus stars and points";
                                       leftSprite.GetComponent<UISprite>().spriteName = "game63-09";
                              break;
                        }
        }

        // right 
        void onBladeClick1(){
                // Blade 1 is always selectable. Blades 2 to 5 need their ownership flag set to 1.
                StartCoroutine(rightEffect(1));
        }
        void onBladeClick2(){
                 if(blade2==1){
                        StartCoroutine(rightEffect(2));
                }
        }

        void onBladeClick3(){
                 if(blade3==1){
                        StartCoroutine(rightEffect(3));
                }    
        }

        void onBladeClick4(){
                 if(blade4==1){
                        StartCoroutine(rightEffect(4));
                 }
        }

        void onBladeClick5(){
                 if(blade5==1){
                        StartCoroutine(rightEffect(5));
                 }
        }
        
        /// <summary>
        /// Same sequence as leftEffect, applied to the right panel and saved under "blade".
        /// </summary>
        IEnumerator rightEffect(int blstyle){
                AudioSource.PlayClipAtPoint(newBladeEquip, transform.position);
                PlayBtnClickFx();
                rightScrollUI.GetComponent<Animation>().Play("rightScrollOut");
                yield return new WaitForSeconds(0.2f);
                rightUI.GetComponent<Animation>().Play("rightIn");
                bladeStyle = blstyle;
                loadBlade(bladeStyle);
                ObscuredPrefs.SetInt("blade",bladeStyle);
        }

        /// <summary>
        /// Fills the right panel for blades 1 to 5. Any other value changes nothing.
        /// </summary>
        private void loadBlade(int blstyle){
                 switch (blstyle)
                        {
                              case 1:      
                                            blstyle=1;
                                            rightTopText.GetComponent<UILabel>().text="basic blade";
                                            rightMidText.GetComponent<UILabel>().text="Your first basic blade, we started here";
                                            rightSprite.GetComponent<UISprite>().spriteName = "game63-18";
                              break;

                              case 2:      
                                            blstyle=2;
                                            rightTopText.GetComponent<UILabel>().text="yellow star";
                                            rightMidText.GetComponent<UILabel>().text="Bonus point if over 50 fruit sliced";
                                            rightSprite.GetComponent<UISprite>().spriteName = "game63-15";
                              break;

                              case 3:     
                                            blstyle=3;
                                            rightTopText.GetComponent<UILabel>().text="green blade";
                                            rightMidText.GetComponent<UILabel>().text="Bigger Fruit !";
                                            rightSprite.GetComponent<UISprite>().spriteName = "game63-14";
                              break;

                              case 4:      
                                            blstyle=4;
                                            rightTopText.GetComponent<UILabel>().text="blue star";
                                            rightMidText.GetComponent<UILabel>().text="Double your score in 10 second";
                                            rightSprite.GetComponent<UISprite>().spriteName = "game63-16";
                              break;

                              case 5:      
                                            blstyle=5;
                                            rightTopText.GetComponent<UILabel>().text="red blade";
                                            rightMidText.GetComponent<UILabel>().text="Double your score in 15 second";
                                            rightSprite.GetComponent<UISprite>().spriteName = "game63-17";
                              break;
                        }
        }

        /// <summary>
        /// Opens the star popup unless a popup is already up. The panels slide out, both scroll
        /// lists are deactivated, and the popup enters 0.2 seconds later.
        /// </summary>
        IEnumerator onBtnStarClick() {
		            if (!isPopup) {
				            isPopup = true;
				            popUpIn();
				            leftScrollUI.SetActive(false);
				            rightScrollUI.SetActive(false);
				            yield return new WaitForSeconds(0.2f);
				            starPopup.GetComponent<Animation>().Play("starPopupIn");
				              
		            }
		        
	        }
        /// <summary>
        /// Closes the star popup without checking isPopup and reverses onBtnStarClick. It clears
        /// the flag and plays the exit clip, then after 0.2 seconds restores the panels and
        /// reactivates the scroll lists.
        /// </summary>
        IEnumerator onBtnStarExit() {
				            isPopup=false;
				            starPopup.GetComponent<Animation>().Play("starPopupOut");
				            yield return new WaitForSeconds(0.2f);
				            popUpOut();
				            leftScrollUI.SetActive(true);
				            rightScrollUI.SetActive(true);

	    }

        /// <summary>
        /// Toggles the power-up only when the balance reaches deflectBombCost, then saves the
        /// toggle and refreshes its display. With fewer stars it opens the star popup instead,
        /// whether the player is turning the power-up on or off. No stars are taken here;
        /// onPlayClick charges them.
        /// </summary>
        void onDeflectBombClick(){
                if(total_star>=deflectBombCost){
                        AudioSource.PlayClipAtPoint(powerupSound, transform.position);
                        if(boughtDeflectCost==0){
                                boughtDeflectCost=1;
                        }else{
                                boughtDeflectCost=0;
                        }
                        ObscuredPrefs.SetInt("boughtDeflectCost",boughtDeflectCost);
                        setViewPowerUp();

                }else{
                        StartCoroutine(onBtnStarClick());
                }
        }

        /// <summary>
        /// Refreshes the power-up display. When on, the cost label shows deflectBombCost with a
        /// punch-scale bounce and the icon is tinted grey. When off, the label shows 0 and the icon
        /// is untinted.
        /// </summary>
        private void setViewPowerUp(){
                if(boughtDeflectCost==1){
                        totalStarCost=deflectBombCost;
                        iTween.PunchScale(costValue,iTween.Hash("x",1.3f,"y",1.3f,"time",1f));
                        powerUpIcon1.GetComponent<UISprite>().color=new Color(0.5f,0.5f,0.5f);
                }else{
                        totalStarCost=0;
                        powerUpIcon1.GetComponent<UISprite>().color=new Color(1f,1f,1f);
                }

                costValue.GetComponent<UILabel>().text = totalStarCost.ToString();
                  
        }

        void onBtnBuyDojo2Click(){
                checkAndBuyDojo(2);
        }

        void onBtnBuyDojo3Click(){
                checkAndBuyDojo(3);
        }

        void onBtnBuyDojo4Click(){
                checkAndBuyDojo(4);
        }

        void onBtnBuyDojo5Click(){
                checkAndBuyDojo(5);
        }

        void onBtnBuyDojo6Click(){
                checkAndBuyDojo(6);
        }

        /// <summary>
        /// Buys dojo DJtype for (DJtype - 1) * 1000 stars, so dojo 2 costs 1000 and dojo 6 costs
        /// 5000. Too few stars opens the star popup and changes nothing.
        /// </summary>
        private void checkAndBuyDojo(int DJtype){
                int DtypeCost = (DJtype-1)*1000;
                if(total_star<DtypeCost){
                        StartCoroutine(onBtnStarClick());
                }else{
                        total_star-=DtypeCost;
                        // Each case sets the flag before calling its onDojoClick handler. That
                        // handler only equips an owned dojo, so the new dojo is equipped straight
                        // away.
                        switch (DJtype)
                        {
                              case 2:      
                                       dojo2=1;
                                       ObscuredPrefs.SetInt("dojo2",1);
                                       onDojoClick2();
                              break;

                              case 3:      
                                       dojo3=1;
                                       ObscuredPrefs.SetInt("dojo3",1);
                                       onDojoClick3();
                              break;

                              case 4:      
                                       dojo4=1;
                                       ObscuredPrefs.SetInt("dojo4",1);
                                       onDojoClick4();
                              break;

                              case 5:      
                                       dojo5=1;
                                       ObscuredPrefs.SetInt("dojo5",1);
                                       onDojoClick5();
                              break;

                              case 6:      
                                       dojo6=1;
                                       ObscuredPrefs.SetInt("dojo6",1);
                                       onDojoClick6();
                              break;
                        }
                        // The balance is saved once after the switch. Then the buy button is
                        // hidden, and the unlock effect plays over the left sprite.
                        ObscuredPrefs.SetInt("total_star",total_star);
                        totalStar.GetComponent<UILabel>().text = total_star.ToString();
                        checkEnableBuyLeftAndRight();
                        StartCoroutine(effectSmall(0));
                       
                       
                }
          
                
        }

        void onBtnBuyBlade2Click(){
                checkAndBuyBlade(2);
        }
        void onBtnBuyBlade3Click(){
                checkAndBuyBlade(3);
        }
        void onBtnBuyBlade4Click(){
                checkAndBuyBlade(4);
        }
        void onBtnBuyBlade5Click(){
                checkAndBuyBlade(5);
        }

        /// <summary>
        /// Works like checkAndBuyDojo for blades: blade 2 costs 1000, blade 5 costs 4000, and the
        /// unlock effect plays over the right sprite.
        /// </summary>
        private void checkAndBuyBlade(int BLtype){
                int BLtypeCost = (BLtype-1)*1000;
                if(total_star<BLtypeCost){
                         StartCoroutine(onBtnStarClick());
                }else{
                        total_star-=BLtypeCost;
                        switch (BLtype)
                        {
                              case 2:      
                                       blade2=1;
                                       ObscuredPrefs.SetInt("blade2",1);
                                       onBladeClick2();
                              break;

                              case 3:      
                                       blade3=1;
                                       ObscuredPrefs.SetInt("blade3",1);
                                       onBladeClick3();
                              break;

                              case 4:      
                                       blade4=1;
                                       ObscuredPrefs.SetInt("blade4",1);
                                       onBladeClick4();
                              break;

                              case 5:      
                                       blade5=1;
                                       ObscuredPrefs.SetInt("blade5",1);
                                       onBladeClick5();
                              break;
                        }
                        ObscuredPrefs.SetInt("total_star",total_star);
                        totalStar.GetComponent<UILabel>().text = total_star.ToString();
                         checkEnableBuyLeftAndRight();
                        StartCoroutine(effectSmall(1));
                }

        }

        /// <summary>
        /// Starts a rewarded video only when the cooldown allows. The button is hidden and the 30
        /// second cooldown starts before HDAdsController.HDshowVideoRewarded is called.
        /// </summary>
        void onWatchVideoAds(){
            if(canShowVideo){
                    watch_ads_btn.SetActive(false);
                    canShowVideo=false;
                    StartCoroutine(resetAdsView());
                    HDAdsController.HDshowVideoRewarded();
            }
        }

        /// <summary>
        /// Adds 10 stars, saves them and plays the same flying-star effect as the credit in Update.
        /// </summary>
        void addLittlePoint(){
                AudioSource.PlayClipAtPoint(equipUnlockBougth, transform.position);
                total_star+=10;
                totalStar.GetComponent<UILabel>().text = total_star.ToString();
                ObscuredPrefs.SetInt("total_star",total_star);
                GameObject gem = Instantiate(effectGreenStar,watch_ads_btn.transform.position,watch_ads_btn.transform.rotation);
                iTween.MoveTo(gem,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                Destroy(gem,2f);

        }

        /// <summary>
        /// Ends the video cooldown after 30 seconds and shows the button again.
        /// </summary>
        IEnumerator resetAdsView(){
                yield return new WaitForSeconds(30f);
                canShowVideo=true;
                watch_ads_btn.SetActive(true);
        }

        /// <summary>
        /// Waits 1.2 seconds, then spawns effect1 over the left sprite for pos 0 or the right
        /// sprite for pos 1 and destroys it after 2 seconds. Any other pos spawns nothing, but the
        /// sound still plays.
        /// </summary>
        IEnumerator effectSmall(int pos){
                yield return new WaitForSeconds(1.2f);
                if(pos==0){
                        GameObject eff = Instantiate(effect1,leftSprite.transform.position,leftSprite.transform.rotation);
                        Destroy(eff,2f);
                }else if(pos==1){
                        GameObject eff = Instantiate(effect1,rightSprite.transform.position,rightSprite.transform.rotation);
                        Destroy(eff,2f);
                }

                AudioSource.PlayClipAtPoint(equipUnlockBougth, transform.position);
        }

        /// <summary>
        /// Gives the daily reward for continueDay, and only while a popup is open. Days 1 to 5 pay
        /// 500, 700, 1000, 1500 and 2000 stars. isPopup is cleared before the reward, so a second
        /// press does nothing.
        /// </summary>
        IEnumerator onBtnCollect(){
                if (!isPopup) yield break;
                isPopup = false;
                AudioSource.PlayClipAtPoint(equipUnlockBougth, transform.position);
                // Each case marks that day's slot as collected and flies a star from it to the
                // counter.
                switch (continueDay)
                        {
                              case 1:      
                                        total_star+=500;
                                        GameObject gem1 = Instantiate(effectGreenStar,todayIcon[0].transform.position,todayIcon[0].transform.rotation);
                                        iTween.MoveTo(gem1,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                                        Destroy(gem1,2f);
                                       checkedIcon[0].SetActive(true);
                                       startBonusIcon[0].SetActive(false);
                                       todayIcon[0].SetActive(false);
                              break;

                              case 2:      
                                        total_star+=700;
                                        GameObject gem2 = Instantiate(effectGreenStar,todayIcon[1].transform.position,todayIcon[1].transform.rotation);
                                        iTween.MoveTo(gem2,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                                        Destroy(gem2,2f);
                                       checkedIcon[1].SetActive(true);
                                       startBonusIcon[1].SetActive(false);
                                       todayIcon[1].SetActive(false);
                              break;

                              case 3:      
                                        total_star+=1000;
                                        GameObject gem3 = Instantiate(effectGreenStar,todayIcon[2].transform.position,todayIcon[2].transform.rotation);
                                        iTween.MoveTo(gem3,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                                        Destroy(gem3,3f);
                                       checkedIcon[2].SetActive(true);
                                       startBonusIcon[2].SetActive(false);
                                       todayIcon[2].SetActive(false);
                              break;

                              case 4:      
                                        total_star+=1500;
                                        GameObject gem4 = Instantiate(effectGreenStar,todayIcon[3].transform.position,todayIcon[3].transform.rotation);
                                        iTween.MoveTo(gem4,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                                        Destroy(gem4,3f);
                                       checkedIcon[3].SetActive(true);
                                       startBonusIcon[3].SetActive(false);
                                       todayIcon[3].SetActive(false);
                              break;

                              case 5:      
                                        total_star+=2000;
                                        GameObject gem5 = Instantiate(effectGreenStar,todayIcon[4].transform.position,todayIcon[4].transform.rotation);
                                        iTween.MoveTo(gem5,iTween.Hash("position",totalStar.transform.position,"time",1f,"delay",0,"easetype",iTween.EaseType.easeOutQuad,"looptype",iTween.LoopType.none));
                                        Destroy(gem5,3f);
                                       checkedIcon[4].SetActive(true);
                                       startBonusIcon[4].SetActive(false);
                                       todayIcon[4].SetActive(false);
                              break;
                        }
         
                // The new balance is saved once and the counter bounces. The popup and panels
                // return 2 seconds later.
                totalStar.GetComponent<UILabel>().text = total_star.ToString();
                ObscuredPrefs.SetInt("total_star",total_star);
                iTween.PunchScale(totalStar,iTween.Hash("x",1.3f,"y",1.3f,"time",1.5f));                      
                                
                yield return new WaitForSeconds(2);
                dailyBonusPopup.GetComponent<Animation>().Play("starPopupOut");
				popUpOut();
        }

        /// <summary>
        /// Queues an amount for Update to credit on the next frame. A second call before then
        /// replaces the pending amount instead of adding to it.
        /// </summary>
        public static void congtienlocal(int moneyPlus){
                coinsToAddFromAnotherClass = moneyPlus;
        }


    
}
