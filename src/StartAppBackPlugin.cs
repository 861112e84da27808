/*
 * Loads a StartApp ad when the object starts and, on each Escape release, quits the application
 * unless the StartApp back-press handler returns true.
 */
using UnityEngine;
using StartApp;
using CodeStage.AntiCheat.ObscuredTypes;

public class StartAppBackPlugin : MonoBehaviour
{


    void Start()
    {
        
        StartAppWrapper.loadAd();
       
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!StartAppWrapper.onBackPressed (gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
