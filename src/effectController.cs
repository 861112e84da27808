/*
 * Shows one of six background objects, chosen by the static classicSelect.dojoStyle value, which
 * is read once in Start.
 */
using UnityEngine;

public class effectController : MonoBehaviour {
	
	public GameObject bg1;
	public GameObject bg2;
	public GameObject bg3;
	public GameObject bg4;
	public GameObject bg5;
	public GameObject bg6;
	
	// Use this for initialization
	void Start () {
		
		// All six are hidden first, so a dojoStyle outside 1 to 6 leaves none visible.
		bg1.SetActive(false);
		bg2.SetActive(false);
		bg3.SetActive(false);
		bg4.SetActive(false);
		bg5.SetActive(false);
		bg6.SetActive(false);
		
		switch(classicSelect.dojoStyle)
		{
		case 1:
			bg1.SetActive(true);
			break;
		case 2:
			bg2.SetActive(true);
			break;
		case 3:
			bg3.SetActive(true);
			break;
		case 4:
			bg4.SetActive(true);
			break;
		case 5:
			bg5.SetActive(true);
			break;
		case 6:
			bg6.SetActive(true);
			break;
		}
		
	}
	
}
