// The example host's scenes, registered by the names the scripts load: the objects that each
// scene's scripts find by name or take in their inspector fields. Art and sound stay blank.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("menu", Menu);
        Engine.RegisterScene("classicMode", Select);
        Engine.RegisterScene("game", Game);
    }

    /// <summary>
    /// Each new GameObject joins Engine.objects at once, so even an inactive one is in the scene;
    /// an inactive parent hides all its children from Find and from Step's Start and Update.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds one bare T to each object, its fields left at their defaults.
    /// </summary>
    static void With<T>(params GameObject[] objects) where T : Component, new()
    {
        foreach (GameObject go in objects) go.AddComponent<T>();
    }

    // A sprite named after its object: buttons, icons, panels and backgrounds.
    static void Sprites(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.AddComponent<UISprite>().spriteName = go.name;
    }

    /// <summary>
    /// A label with its starting text, such as 0 for the scores.
    /// </summary>
    static void Label(GameObject go, string text) { go.AddComponent<UILabel>().text = text; }

    /// <summary>
    /// A source for Instantiate to copy: given a Rigidbody, then taken out of the scene by
    /// Engine.Prefab, so no frame runs its scripts until it is copied.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Rigidbody>();
        return Engine.Prefab(go);
    }

    // Gives each unset GameObject field of a script an object named after the field.
    static void Fill(MonoBehaviour script, GameObject parent)
    {
        // GetFields lists public fields only, so private ones stay unset; a GameObject[] field is
        // not a GameObject and is skipped, which is why icon rows come from Row. Callers set their
        // own fields first, so Fill only adds the rest, under the given parent.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null) field.SetValue(script, Obj(field.Name, parent));
        }
    }

    static GameObject[] Row(string name, int count, GameObject parent)
    {
        GameObject[] row = new GameObject[count];
        // Numbered from 1: Row("Rank", 7, p) gives Rank1 to Rank7 under p.
        for (int i = 0; i < count; i++) row[i] = Obj(name + (i + 1), parent);
        return row;
    }

    static void MainCamera(float z)
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        // At z -10 the camera stands in front of the fruits at z 0 and the planes at z 2.
        camera.transform.position = new Vector3(0, 0, z);
        camera.AddComponent<Camera>();
    }

    static GameObject Fruit(string name, float x, float y, string tag)
    {
        GameObject fruit = Obj(name);
        fruit.tag = tag;
        fruit.layer = 10;
        fruit.transform.position = new Vector3(x, y, 0);
        fruit.AddComponent<Collider>().radius = 0.8f;
        // A bomb stops here, with no Rigidbody and no Cuttedfruit; any other fruit gets both, with
        // two half prefabs, such as watermelon_a half 1 and watermelon_a half 2 for watermelon_a.
        if (tag == "bomb") return fruit;
        fruit.AddComponent<Rigidbody>();
        fruit.AddComponent<Cuttedfruit>().prefab = new[] { Prefab(name + " half 1"), Prefab(name + " half 2") };
        return fruit;
    }

    // A panel with the three fruits its window slides around.
    static GameObject Panel(string name, GameObject parent)
    {
        // Built inactive, with the path name/Window/OptionBg/traicay1 to traicay3 under it.
        GameObject panel = Obj(name, parent, false);
        Sprites(panel);
        GameObject background = Obj("OptionBg", Obj("Window", panel));
        Row("traicay", 3, background);
        return panel;
    }

    static void Menu()
    {
        MainCamera(-10);
        GameObject ui = Obj("UI Root");
        Obj("Camera", ui).AddComponent<Camera>();
        // AddComponent runs Awake at once, before the fields below are set; they are in place by
        // Start, which the next Step runs once this builder has finished.
        MainMenuNGUI ngui = ui.AddComponent<MainMenuNGUI>();
        ngui.MenuMain = Obj("Panel - Main", ui);
        ngui.mainUsernameInput = Obj("NameInput", ui);
        ngui.MenuOption = Panel("Panel - Options", ui);
        ngui.MenuLeaderboard = Panel("Panel - Leaderboard", ui);
        ngui.rateMenu = Obj("Panel - Rate", ui, false);
        ngui.nameQuestionMenu = Obj("Panel - Name", ui, false);
        ngui.InternetQuestion = Obj("InternetQuestion", ui, false);
        Sprites(ngui.MenuMain, ngui.rateMenu, ngui.nameQuestionMenu);
        With<UIInput>(ngui.mainUsernameInput, Obj("firstInputName", ngui.nameQuestionMenu));
        Obj("SliderSound", ngui.MenuOption).AddComponent<UISlider>();
        Obj("ListQuality", ngui.MenuOption).AddComponent<UIPopupList>().value = "Good";
        // Three columns of seven labels in the leaderboard: Rank1 to Rank7, Name1 to Name7, Score1
        // to Score7.
        foreach (string column in new[] { "Rank", "Name", "Score" }) With<UILabel>(Row(column, 7, ngui.MenuLeaderboard));
        Sprites(Obj("SpriteBGTopRank", ngui.MenuLeaderboard), Obj("SpriteBGMyRank", ngui.MenuLeaderboard));
        // Fill comes after the explicit fields, so it only makes objects for the GameObject fields
        // still unset.
        Fill(ngui, ui);
        // The five effect objects become prefabs: taken out of the scene and off the UI root, kept
        // for Instantiate to copy.
        foreach (GameObject effect in new[] { ngui.eff1, ngui.eff2, ngui.eff3, ngui.eff4, ngui.eff5 }) Engine.Prefab(effect);

        // Four fruits in a row at y 1, x from -6 to 6, and a bomb below them at (0, -3).
        Fruit("watermelon_a", -6, 1, "red");
        Fruit("lemon_a", -2, 1, "yellow");
        Fruit("apple_a", 2, 1, "red");
        Fruit("Apple", 6, 1, "red");
        Fruit("Bomb", 0, -3, "bomb");
        // Plane1 to Plane5 at x = i*2 - 6, that is -4, -2, 0, 2 and 4, behind the fruits at z 2.
        for (int i = 1; i <= 5; i++) Obj("Plane" + i).transform.position = new Vector3(i * 2 - 6, -1, 2);

        GameObject menu = Obj("MainMenu");
        menu.AddComponent<AudioSource>();
        MainMenu script = menu.AddComponent<MainMenu>();
        // MainMenu holds the very panel objects the NGUI script holds, so a change made through
        // either script shows in both.
        script.MenuMain = ngui.MenuMain;
        script.MenuOption = ngui.MenuOption;
        script.MenuLeaderboard = ngui.MenuLeaderboard;
        script.MenuExit = Obj("Panel - Exit", ui, false);
        Sprites(script.MenuExit);
        script.trail = Obj("trail").AddComponent<LineRenderer>();
        // Four splash prefabs, and one blank AudioClip for splatSfx.
        script.splashPrefab = new[] { Prefab("splash red"), Prefab("splash yellow"), Prefab("splash apple"), Prefab("splash zen") };
        script.splatSfx = new[] { new AudioClip() };

        Obj("HDAdsController").AddComponent<HDAdsController>();
        Obj("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
    }

    static void Select()
    {
        GameObject ui = Obj("UI Root");
        classicSelect screen = Obj("classicSelect", ui).AddComponent<classicSelect>();
        // Both mode labels start inactive.
        screen.classicLabel = Obj("classicLabel", ui, false);
        screen.zenLabel = Obj("zenLabel", ui, false);
        Label(screen.classicLabel, "classic");
        Label(screen.zenLabel, "zen");
        // Three rows of five icons, each with a sprite named after its object, as checkedIcon1.
        screen.checkedIcon = Row("checkedIcon", 5, ui);
        screen.startBonusIcon = Row("startBonusIcon", 5, ui);
        screen.todayIcon = Row("todayIcon", 5, ui);
        Sprites(screen.checkedIcon);
        Sprites(screen.startBonusIcon);
        Sprites(screen.todayIcon);
        Fill(screen, ui);
        // cameraM is not set above, so Fill just made it and the Camera goes on that object.
        screen.cameraM.AddComponent<Camera>();
        With<Animation>(screen.topUI, screen.midUI, screen.leftUI, screen.rightUI, screen.classicBg, screen.play,
            screen.leftScrollUI, screen.rightScrollUI, screen.starPopup, screen.dailyBonusPopup);
        With<UILabel>(screen.topScore, screen.totalStar, screen.leftTopText, screen.leftMidText, screen.rightTopText,
            screen.rightMidText, screen.costValue);
        With<UISprite>(screen.leftSprite, screen.rightSprite);
        Sprites(screen.powerUpIcon1, screen.powerUpBtn1, screen.watch_ads_btn, screen.buyDojo2, screen.buyDojo3, screen.buyDojo4,
            screen.buyDojo5, screen.buyDojo6, screen.buyBlade2, screen.buyBlade3, screen.buyBlade4, screen.buyBlade5);
        Engine.Prefab(screen.effect1);
        Engine.Prefab(screen.effectGreenStar);
    }

    static void Game()
    {
        MainCamera(-10);
        Obj("storeAll").AddComponent<storeAll>();
        effectController backgrounds = Obj("effectController").AddComponent<effectController>();
        // Fill parents these objects to the effectController object itself, not to the UI root;
        // bg1 to bg6 then get sprites named after them.
        Fill(backgrounds, backgrounds.gameObject);
        Sprites(backgrounds.bg1, backgrounds.bg2, backgrounds.bg3, backgrounds.bg4, backgrounds.bg5, backgrounds.bg6);

        GameObject ui = Obj("UI Root");
        GUIManager hud = ui.AddComponent<GUIManager>();
        hud.HUD = Obj("HUD", ui);
        // Both score labels start at 0.
        Label(Obj("currentScore", hud.HUD), "0");
        Label(Obj("highScore", hud.HUD), "0");
        Sprites(Obj("pauseBtn", ui));
        hud.menuPaused = Obj("menuPaused", ui, false);
        hud.menuLose = Obj("menuLose", ui, false);
        hud.InternetQuestion = Obj("InternetQuestion", ui, false);
        hud.heart_GUI = Obj("heart_GUI", ui, false);
        hud.x2TextTop = Obj("x2TextTop", ui, false);
        Sprites(hud.menuPaused, hud.menuLose, hud.InternetQuestion, hud.heart_GUI, hud.x2TextTop);
        hud.time_GUI = Obj("time_GUI", ui, false);
        // The time panel starts inactive, its label reading 90.
        Label(hud.time_GUI, "90");
        Label(Obj("bestScoreLabel", hud.menuLose), "0");
        // The lose menu's parts are set before Fill, so they stay under menuLose; Fill puts the
        // rest, such as textCenter and textDouble, under the UI root.
        hud.scoreLabel = Obj("scoreLabel", hud.menuLose);
        hud.bonusScore = Obj("bonusScore", hud.menuLose);
        hud.bonusStar = Obj("bonusStar", hud.menuLose);
        hud.bonusStarIcon = Obj("bonusStarIcon", hud.menuLose);
        // The With and Sprites calls below rely on the objects Fill makes here, so they have to
        // come after it.
        Fill(hud, ui);
        With<UILabel>(hud.scoreLabel, hud.bonusScore, hud.bonusStar, hud.textCenter, hud.textDouble);
        With<Animation>(hud.textCenter, hud.textDouble);
        Sprites(hud.bonusStarIcon);
        // The three effects leave the scene, kept for Instantiate to copy.
        Engine.Prefab(hud.bonusStarEffect);
        Engine.Prefab(hud.scoreTotalEffect);
        Engine.Prefab(hud.yellowStar);
    }
}
