using UnityEngine;

public class storeAll : MonoBehaviour {
	public static int scoreStatic;
	public static int scoreZenModeStatic;
	public static int starStatic;
	public static int droped_fruitStatic;
	public static bool islosedStatic;
	public static bool ispausedStatic;
	public static int numberCombo;
	public static int numberBomb;
	public static int bladeStyle; 
	public static int dojoStyle;
	public static bool isDoubleTime = false;
	public static int boughtDeflectCost;
	
	public static int gameType; //indicates the type of game, Arcade or Zen, so that the correct score can be stored
	
	/// <summary>
	/// Statics survive scene loads, so each new instance clears the round values here; stars,
	/// bombs, styles and the timer carry over.
	/// </summary>
	void Awake () {
		numberCombo = 0;
		scoreStatic = 0;
		scoreZenModeStatic = 0;
		droped_fruitStatic = 0;
		islosedStatic = false;
		ispausedStatic = false;
		isDoubleTime = false;
	}
	
	public static int timeCountDown = 90;
}
