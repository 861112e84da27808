/*
 * Runs a fruit-slicing main menu: the pointer draws a fading trail, and rays cast along that trail
 * pick which menu fruit or bomb is cut. Update turns mouse input into press, hold and release
 * edges. Control grows a ten-point trail buffer and raycasts along it. BlowObject maps the name of
 * the hit object to a coroutine that opens the race scene, the leaderboard, the options or the
 * exit panel. showOb and hideOb move the scene fruits, bomb and planes between positions cached in
 * Start and a fixed parking point, so Start must run before either of them.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    public bool ismainmenu = true;
    public bool isleaderboard;
    public bool ishelp = false;
    public Texture2D firstlangtexture;
    public Texture2D secondlangtexture;
    public string newgamelevelname; //game level name

    public string firstlang = "eng";

    public string secondlang = "rus";

    private string newgame = "New Game";
    private string leaderboard = "Leaderboard";
    private string options = "Options";
    private string exit = "Exit";
    private string Audio = "Audio";
    private string volume = "Volume";
    private string video = "Video";
    private string quality = "Quality";
    private string back = "Back";

    private bool Audiob;
    private bool Videob;
    private bool mainmenu;
    private bool optons;

    private string[] _rank;
    private string[] _username;
    private string[] _score;
    private string[] _level;
    private string[] _rank_top;
    private string[] _username_top;
    private string[] _score_top;
    private string[] _level_top;
    public int my_or_top;
    string saythanx = "Say thanx, click here";
    string sub = "SUBSCRIBE";
    public AudioClip click_btn;


    public Texture2D rateme;
    public Texture2D moreapp;
    public Texture2D help;

    public Texture2D race_btn;
    public Texture2D leaderboard_btn;
    public Texture2D option_btn;
    public Texture2D exit_btn;
    public Texture2D back_btn;

    public Texture2D myrank_btn;
    public Texture2D toprank_btn;
    public Texture2D menu_bg_item;
    public Texture2D menu_play_first;
    public Texture2D leaderboard_item_bg;

    public Texture2D menubg1;

    public GUIStyle Buttonz;
    public GUIStyle Buttonzs;
    public GUISkin Slider;
    public GUIStyle Textz;
    public GUIStyle TextSmall;
    public GUIStyle Usernamebg;

    /// <summary>
    /// Empty GameObjects created in Start that serve only as iTween targets for the button slide-in
    /// and slide-out animations.
    /// </summary>
    GameObject raceBtnGhost;
    GameObject leaderboardBtnGhost;
    GameObject optionBtnGhost;
    GameObject exitBtnGhost;
    GameObject ratemeBtnGhost;
    GameObject moreappBtnGhost;
    GameObject helpBtnGhost;

    public GameObject MenuOption, MenuLeaderboard, MenuMain, MenuExit;

    /// <summary>
    /// Mouse position clamped to the screen rectangle, in pixels, rebuilt every unpaused frame in
    /// Update.
    /// </summary>
    private Vector2 screenInp;
    /// <summary>
    /// fire is the button state this frame. fire_down and fire_up are true only on the frame the
    /// button goes down or comes up. fire_prev holds last frame's state to detect those edges.
    /// </summary>
    private bool fire;
    private bool fire_prev;
    private bool fire_down;
    private bool fire_up;
    private bool started;
    /// <summary>
    /// Trail opacity: 1 on press and 0.75 while held. Update lowers it by Time.deltaTime while it
    /// is above zero, and Control only raycasts while it is above 0.5.
    /// </summary>
    private float trail_alpha;

    public LineRenderer trail;

    private Vector3 start;
    private Vector3 end;

    /// <summary>
    /// Count of trail points added since the press; once it passes 9, AddTrailPosition switches
    /// from filling the buffer to shifting it.
    /// </summary>
    private int linePart;
    /// <summary>
    /// Seconds until a point is added even without movement: 0.25 after a press or a large move,
    /// then 0.01.
    /// </summary>
    private float lineTimer;
    /// <summary>
    /// Ten world-space trail points, oldest first, copied into the LineRenderer every frame.
    /// </summary>
    private Vector3[] trailPositions;
    /// <summary>
    /// Indexed by the obj value chosen in BlowObject (0 to 3), so it needs at least four entries.
    /// </summary>
    public GameObject[] splashPrefab;
    /// <summary>
    /// Start positions cached in Start so that showOb can restore the objects after hideOb has
    /// parked them.
    /// </summary>
    private Vector3 pos1, pos2, pos3, pos4;
    private Vector3 plane_1, plane_2, plane_3, plane_4, plane_5;
    public AudioClip[] splatSfx;


    /// <summary>
    /// Samples per trail segment; each segment between two trail points gets this many rays.
    /// </summary>
    int raycastCount = 10;
    private RaycastHit hit;
    private Ray ray;


    void Start()
    {
        // Each Find must succeed: a missing scene object makes the .transform access throw and
        // stops Start before the later setup runs.
        pos1 = GameObject.Find("watermelon_a").transform.position;

        pos2 = GameObject.Find("lemon_a").transform.position;

        pos3 = GameObject.Find("apple_a").transform.position;

        pos4 = GameObject.Find("Bomb").transform.position;
        plane_1 = GameObject.Find("Plane1").transform.position;
        plane_2 = GameObject.Find("Plane2").transform.position;
        plane_3 = GameObject.Find("Plane3").transform.position;
        plane_4 = GameObject.Find("Plane4").transform.position;
        plane_5 = GameObject.Find("Plane5").transform.position;
        // Size 10 matches the hard-coded indices 0 to 9 in AddTrailPosition and the eight segments
        // raycast in Control.
        trailPositions = new Vector3[10];
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (ismainmenu)
        {
            mainmenu = true;
        }
        else if (isleaderboard)
        {
            isleaderboard = true;
        }
        else { optons = true; }
        my_or_top = 0;
        // Seven placeholder rows for each leaderboard column; the loop below writes the same "_"
        // again.
        _rank = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _rank_top = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _username = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _username_top = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _score = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _score_top = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _level = new[] { "_", "_", "_", "_", "_", "_", "_" };
        _level_top = new[] { "_", "_", "_", "_", "_", "_", "_" };

        for (int i = 0; i < 7; i++)
        {
            _rank[i] = "_";
            _username[i] = "_";
            _score[i] = "_";
            _level[i] = "_";

            _rank_top[i] = "_";
            _username_top[i] = "_";
            _score_top[i] = "_";
            _level_top[i] = "_";
        }

        // These ghost objects must exist before Movein or the Click coroutines animate them.
        raceBtnGhost = new GameObject();
        leaderboardBtnGhost = new GameObject();
        optionBtnGhost = new GameObject();
        exitBtnGhost = new GameObject();
        ratemeBtnGhost = new GameObject();
        moreappBtnGhost = new GameObject();
        helpBtnGhost = new GameObject();
        // Restores the objects to their cached positions and plays the fly-in, which also resets
        // their tags so they can be cut.
        showOb();
    }
    /// <summary>
    /// Each ghost is placed at its resting spot, and MoveFrom then animates it in from x=900, or
    /// x=800 for the right-hand column. The delays of 1, 1.1, 1.2 and 1.3 seconds stagger the
    /// arrivals.
    /// </summary>
    void Movein()
    {
        // play button
        raceBtnGhost.transform.position = new Vector3(350, 100, 0);
        iTween.MoveFrom(raceBtnGhost, iTween.Hash("x", 900, "time", 2, "delay", 1, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));

        // leaderboard btn
        leaderboardBtnGhost.transform.position = new Vector3(70, 130, 0);
        iTween.MoveFrom(leaderboardBtnGhost, iTween.Hash("x", 900, "time", 2, "delay", 1.1, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));

        // option btn
        optionBtnGhost.transform.position = new Vector3(230, 270, 0);
        iTween.MoveFrom(optionBtnGhost, iTween.Hash("x", 900, "time", 2, "delay", 1.2, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));

        // exit btn
        exitBtnGhost.transform.position = new Vector3(470, 310, 0);
        iTween.MoveFrom(exitBtnGhost, iTween.Hash("x", 900, "time", 2, "delay", 1.3, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // rateme btn
        ratemeBtnGhost.transform.position = new Vector3(695, 100, 0);
        iTween.MoveFrom(ratemeBtnGhost, iTween.Hash("x", 800, "time", 2, "delay", 1, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // moreapp btn
        moreappBtnGhost.transform.position = new Vector3(700, 200, 0);
        iTween.MoveFrom(moreappBtnGhost, iTween.Hash("x", 800, "time", 2, "delay", 1.2, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        helpBtnGhost.transform.position = new Vector3(700, 300, 0);
        iTween.MoveFrom(helpBtnGhost, iTween.Hash("x", 800, "time", 2, "delay", 1.3, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
    }
    void click_btn_f()
    {
        // Plays at the camera position so the click is heard at full level; this needs a camera
        // named "Main Camera" in the scene.
        AudioSource.PlayClipAtPoint(click_btn, GameObject.Find("Main Camera").transform.position);
    }
/// <summary>
/// Parks every menu fruit, the bomb and each plane at (100,100,100) and hides the main menu object;
/// showOb reverses this.
/// </summary>
void hideOb()
    {
        GameObject.Find("watermelon_a").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("lemon_a").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("apple_a").transform.position = new Vector3(100, 100, 100);


        GameObject.Find("Bomb").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("Plane1").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("Plane2").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("Plane3").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("Plane4").transform.position = new Vector3(100, 100, 100);
        GameObject.Find("Plane5").transform.position = new Vector3(100, 100, 100);

        MenuMain.SetActive(false);
    }

    /// <summary>
    /// Uses the positions cached in Start. Resetting the fruit tags clears the "destroyed" tag that
    /// BlowObject set, so the fruits can be cut again.
    /// </summary>
    void showOb()
    {

        GameObject.Find("watermelon_a").transform.position = pos1;
        GameObject.Find("watermelon_a").tag = "red";
        GameObject.Find("lemon_a").transform.position = pos2;
        GameObject.Find("lemon_a").tag = "yellow";
        GameObject.Find("apple_a").transform.position = pos3;
        GameObject.Find("apple_a").tag = "red";
        GameObject.Find("Bomb").transform.position = pos4;
        GameObject.Find("Plane1").transform.position = plane_1;
        GameObject.Find("Plane2").transform.position = plane_2;
        GameObject.Find("Plane3").transform.position = plane_3;
        GameObject.Find("Plane4").transform.position = plane_4;
        GameObject.Find("Plane5").transform.position = plane_5;
        MenuMain.SetActive(true);

        // Zeroing the velocity stops any motion left over on the fruit bodies before the menu
        // shows again.
        GameObject.Find("apple_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        GameObject.Find("lemon_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        GameObject.Find("watermelon_a").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

        // Each plane flies in from z=60 with its own duration; Plane5 starts at 1 s and the others
        // at 1.5 s.
        iTween.MoveFrom(GameObject.Find("Plane1"), iTween.Hash("z", 60, "time", 0.8, "delay", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(GameObject.Find("Plane2"), iTween.Hash("z", 60, "time", 1, "delay", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(GameObject.Find("Plane3"), iTween.Hash("z", 60, "time", 0.6, "delay", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(GameObject.Find("Plane4"), iTween.Hash("z", 60, "time", 1.1, "delay", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(GameObject.Find("Plane5"), iTween.Hash("z", 60, "time", 0.9, "delay", 1f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
        // Moves this menu object in from local z=2 over 2 seconds.
        iTween.MoveFrom(this.gameObject, iTween.Hash("z", 2, "time", 2f, "delay", 0.2f, "looptype", iTween.LoopType.none, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
    }

    /// <summary>
    /// Acts on the first ray to hit an object. The object is then tagged "destroyed", so the many
    /// other rays Control casts along the same trail in that frame skip it.
    /// </summary>
    void BlowObject(RaycastHit hit)
    {

 if (hit.collider.gameObject.tag != "destroyed")
        {


            Vector3 pos = hit.point;
            // Picks a random clip from splatSfx, which must not be empty.
            GetComponent<AudioSource>().PlayOneShot(splatSfx[Random.Range(0, splatSfx.Length)], 1.0f);

            // Splash prefab index: watermelon 0, "Apple" 3, lemon 1, apple_a 2. The bomb or any
            // other name keeps the default of 0.
            int obj=0;

            if(hit.collider.name== "watermelon_a")
            {
                // Saves the typed name from the NameInput field before the race scene loads;
                // ClickRace saves it again.
                ObscuredPrefs.SetString("username", GameObject.Find("NameInput").GetComponent<UIInput>().value);
                click_btn_f();
                // Static game-mode value set before the scene load: 0 for watermelon, 1 for
                // "Apple".
                storeAll.gameType = 0;
                StartCoroutine(ClickRace());
                obj = 0;
            }else if (hit.collider.name == "Apple")
            {
                ObscuredPrefs.SetString("username", GameObject.Find("NameInput").GetComponent<UIInput>().value);
                click_btn_f();
                storeAll.gameType = 1;
                StartCoroutine(ClickRace());
                obj = 3;
            }else if(hit.collider.name == "lemon_a")
            {
                click_btn_f();
                StartCoroutine(ClickLeaderboard());
                obj = 1;

            }else if (hit.collider.name == "apple_a")
            {
                click_btn_f();
                StartCoroutine(ClickOption());
                obj = 2;
            }
            else if (hit.collider.name == "Bomb")
            {
                click_btn_f();
                StartCoroutine(showExit());
            }

            // The splash appears at the hit point but at z=-6.
            pos.z = -6;
            Instantiate(splashPrefab[obj], pos, Quaternion.identity);


            pos.z = 10;


            // Only objects not tagged "bomb" get their Cuttedfruit Kill called, so those objects
            // need that component.
            if (hit.collider.gameObject.tag != "bomb") {
                hit.collider.gameObject.GetComponent<Cuttedfruit>().Kill();

            }

            // Any cut, including one on a name that matches no branch, parks all menu objects and
            // hides the main menu.
            hideOb();
        }
        // Runs even when the tag was already "destroyed", which keeps it set.
        hit.collider.gameObject.tag = "destroyed";

    }

    /// <summary>
    /// Copies all ten buffer entries in order, so the trail LineRenderer needs room for ten
    /// positions.
    /// </summary>
    void SendTrailPosition()
    {

        int i = 0;
        foreach (Vector3 pos in trailPositions)
        {


            trail.SetPosition(i, pos);
            i++;
        }
    }

    /// <summary>
    /// Both branches write the current pointer position, projected 10 units in front of the camera,
    /// into the buffer.
    /// </summary>
    void AddTrailPosition()
    {

        // When the buffer is full, it drops the oldest point and appends the newest at index 9, as
        // a sliding window.
        if (linePart > 9)
        {
            for (int i = 0; i <= 8; i++)
            {
                trailPositions[i] = trailPositions[i + 1];
            }
            trailPositions[9] = Camera.main.ScreenToWorldPoint(new Vector3(start.x, start.y, 10));
        }
        else
        {
            // Until then it fills from linePart to the end with the newest point, so the unused
            // tail sits on the pointer. For example, linePart 3 sets indices 3 to 9.
            for (int i = linePart; i <= 9; i++)
            {
                trailPositions[i] = Camera.main.ScreenToWorldPoint(new Vector3(start.x, start.y, 10));
            }
        }
    }

    /// <summary>
    /// Called once per unpaused frame from Update after the input edges are set; it builds the
    /// trail and then raycasts along it.
    /// </summary>
    void Control()
    {


        if (fire_down)
        {

            trail_alpha = 1f;
            // With linePart at 0, AddTrailPosition fills all ten slots with the press point, so
            // the old trail vanishes at once.
            linePart = 0;
            start = screenInp;
            end = screenInp;
            AddTrailPosition();
            started = true;
            lineTimer = 0.25f;

        }

        // While the button is held, start is this frame's position and end is last frame's. The
        // distance between them is how far the pointer moved in one frame.
        if (fire && started)
        {

            start = screenInp;
            Vector3 posStart = Camera.main.ScreenToWorldPoint(new Vector3(start.x, start.y, 10));
            Vector3 posEnd = Camera.main.ScreenToWorldPoint(new Vector3(end.x, end.y, 10));

            // A point is added only when the pointer moves more than 0.4 world units in a frame;
            // smaller moves rely on the timer below.
            if (Vector3.Distance(posStart, posEnd) > 0.4 && Vector3.Distance(posStart, posEnd) > 0.1)
            {

                lineTimer = 0.25f;
                AddTrailPosition();
                linePart++;
            }
            end = screenInp;
            trail_alpha = .75f;

        }

        // Raycasting runs while the button is held (alpha 0.75) and for about 0.25 s after
        // release, while alpha decays from 0.75 to 0.5.
        if (trail_alpha > 0.5)
        {
            for (int j = 0; j < 8; j++)
            {
                for (int i = 0; i < raycastCount; i++)
                {
                    // Segment j runs from trail point j to j+1 in screen space. Samples sit at
                    // fractions i/10, so 0, 0.1, … 0.9 of the way along.
                    ray = Camera.main.ScreenPointToRay(Vector3.Lerp(Camera.main.WorldToScreenPoint(trailPositions[j]), Camera.main.WorldToScreenPoint(trailPositions[j + 1]), i * 1f / raycastCount * 1f));
                    Debug.DrawLine(ray.origin, ray.direction * 10, Color.red, 1f);

                    // Only colliders on layer 10 within 100 units can be cut.
                    if (Physics.Raycast(ray, out hit, 100, 1 << 10))
                    {
                        // Cuts are ignored while the name popup is open.
                        if (!MainMenuNGUI.isNamePopup)
                        {
                            BlowObject(hit);
                        }
                    }
                }
            }
        }

        if (trail_alpha == 0f)


        {
            linePart = 0;
        }

        // Without a large move, a point is added after 0.25 s and then every 0.01 s. A still
        // pointer therefore fills the buffer with its own position and the trail shrinks onto it.
        lineTimer -= Time.deltaTime;
        if (lineTimer <= 0)
        {

            AddTrailPosition();
            linePart++;

            lineTimer = 0.01f;
        }


        // After release, movement no longer adds points; only the timer does.
        if (fire_up && started)
        {
            started = false;

        }

        // Runs last so the LineRenderer shows this frame's buffer.
        SendTrailPosition();
    }

    void Update()
    {
        // Escape backs out one level, checked in this order: leaderboard, help and options return
        // to the main menu, audio and video return to options. Otherwise the application quits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isleaderboard)
            {
                click_btn_f();
                isleaderboard = false;
                mainmenu = true;
                // Returning to the main menu slides the buttons back in and restores the sliceable
                // objects.
                Movein();
                showOb();

            }
            else if(ishelp)
            {
                click_btn_f();
                ishelp = false;
                mainmenu = true;
                Movein();
                showOb();
            }
            else if(optons)
            {
                click_btn_f();
                optons = false;
                mainmenu = true;
                Movein();
                showOb();
            }
            else if(Audiob)
            {
                click_btn_f();
                Audiob = false;
                optons = true;
            }
            else if(Videob)
            {
                click_btn_f();
                Videob = false;
                optons = true;
            }
            else
            {
                Application.Quit();
            }
        }

        // Escape is handled above, before this pause check, so it works while timeScale is below
        // 1; input, the trail and fading do not.
        if (Time.timeScale < 1)
        {
            return;
        }
        // Maps the mouse position to the range -1..1 and clamps it. For example, at width 800 a
        // mouse x of 1000 gives (1000-400)/800*2 = 1.5, which clamps to 1.
        Vector2 vec2 = new Vector2(
            Mathf.Clamp((Input.mousePosition.x - (Screen.width / 2)) / Screen.width * 2f, -1f, 1f),
            Mathf.Clamp(-(Input.mousePosition.y - (Screen.height / 2)) / Screen.height * 2f, -1f, 1f)
        );

        screenInp = vec2;
        // Converts back to pixels. The y sign flips twice, so only the clamp has an effect.
        // Continuing the example, x = (1+1)*0.5*800 = 800, the screen edge.
        screenInp.x = (screenInp.x + 1) * 0.5f;
        screenInp.y = ((-screenInp.y) + 1) * 0.5f;
        screenInp.x *= Screen.width;
        screenInp.y *= Screen.height;

       
        // Edge flags are cleared each frame so that each one is true for exactly one frame.
        fire_down = false;
        fire_up = false;
        fire = Input.GetMouseButton(0);

        if (fire && !fire_prev)
        {
            fire_down = true;
        }

        if (!fire && fire_prev)
        {
            fire_up = true;
        }

        fire_prev = fire;
        Control();

        // The trail fades from yellow to red along its length, and both ends use trail_alpha.
        Color nTCS = new Color(1f, 1f, 0f, trail_alpha);
        Color nTCE = new Color(1f, 0f, 0f, trail_alpha);
        trail.SetColors(nTCS, nTCE);
        if (trail_alpha > 0)
        {
            // Fades at one unit per second; it can end slightly below zero.
            trail_alpha -= Time.deltaTime;
        }

    }

    
 /// <summary>
 /// Moves this object to local z=2 and slides the exit, option and leaderboard ghosts out to x=900.
 /// It then loads "classicMode" after 0.5 s, before those 1.8 s slides finish.
 /// </summary>
 IEnumerator ClickRace()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("z", 2, "time", 3f, "looptype", iTween.LoopType.none, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
        ObscuredPrefs.SetString("username", GameObject.Find("NameInput").GetComponent<UIInput>().value);
        // exit btn
        iTween.MoveTo(exitBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // option btn
        iTween.MoveTo(optionBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.2, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // leaderboard btn
        iTween.MoveTo(leaderboardBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.3, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("classicMode");
    }

    /// <summary>
    /// Slides three ghosts out, then after 0.5 s shows the leaderboard panel at the origin,
    /// dropping it in from y=3.5 with a bounce.
    /// </summary>
    IEnumerator ClickLeaderboard()
    {
        // exit btn
        iTween.MoveTo(exitBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // option btn
        iTween.MoveTo(optionBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.2, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // race btn
        iTween.MoveTo(raceBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.3, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));

        
        yield return new WaitForSeconds(0.5f);
        MenuLeaderboard.SetActive(true);
        MenuLeaderboard.transform.position = new Vector3(0f, 0f, 0f);
        iTween.MoveFrom(MenuLeaderboard, iTween.Hash("y", 3.5f, "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
        //trai cay
        GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay1").transform.localPosition = new Vector3(-584f, -540f, 0f);
        GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay2").transform.localPosition = new Vector3(-404f, -409f, 0f);
        GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay3").transform.localPosition = new Vector3(-687f, -311f, 0f);

        iTween.MoveBy(GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay1"), iTween.Hash("y", -1, "x", -1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));
        iTween.MoveBy(GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay2"), iTween.Hash("y", 1, "x", 1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));
        iTween.MoveBy(GameObject.Find("UI Root/Panel - Leaderboard/Window/OptionBg/traicay3"), iTween.Hash("y", 1, "x", -1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));
        // Static flag on MainMenuNGUI, set once the panel is shown.
        MainMenuNGUI.setLeaderboardView = true;

    }

    /// <summary>
    /// Same sequence as ClickLeaderboard but for the options panel: it drops in from y=2.5 and sets
    /// no MainMenuNGUI flag.
    /// </summary>
    IEnumerator ClickOption()
    {
        // exit btn
        iTween.MoveTo(exitBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // leaderboard btn
        iTween.MoveTo(leaderboardBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.2, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));
        // race btn
        iTween.MoveTo(raceBtnGhost, iTween.Hash("x", 900, "time", 1.8, "delay", 0.3, "onupdate", "myUpdateFunction", "looptype", iTween.LoopType.none));


        yield return new WaitForSeconds(0.5f);
        MenuOption.SetActive(true);
        MenuOption.transform.position = new Vector3(0f, 0f, 0f);
        iTween.MoveFrom(MenuOption, iTween.Hash("y", 2.5f, "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
        //trai cay
        GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay1").transform.localPosition = new Vector3(-584f, -540f, 0f);
        GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay2").transform.localPosition = new Vector3(-404f, -409f, 0f);
        GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay3").transform.localPosition = new Vector3(-687f, -311f, 0f);

        iTween.MoveBy(GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay1"), iTween.Hash("y", -1, "x", -1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));
        iTween.MoveBy(GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay2"), iTween.Hash("y", 1, "x", 1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));
        iTween.MoveBy(GameObject.Find("UI Root/Panel - Options/Window/OptionBg/traicay3"), iTween.Hash("y", 1, "x", -1, "time", 360f, "islocal", true, "looptype", iTween.LoopType.none));



    }
    /// <summary>
    /// Waits only 0.2 s, slides no buttons, then drops the exit panel in from y=2.5 with a bounce.
    /// </summary>
    IEnumerator showExit()
    {

        yield return new WaitForSeconds(0.2f);
        MenuExit.SetActive(true);
        MenuExit.transform.position = new Vector3(0f, 0f, 0f);
        iTween.MoveFrom(MenuExit, iTween.Hash("y", 2.5f, "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
    }


    

}
