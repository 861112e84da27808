// The example host: does the engine's part for the game's scripts. It builds the scenes, runs the
// frames and hands the player's typed commands (one a line, see README.md) to the scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Runs the menu scene, then hands each typed line to Run until Engine.quit is set, input ends
    /// or the line is quit.
    /// </summary>
    public static void Main()
    {
        Start("menu");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    /// <summary>
    /// Reset keeps the registered scenes, so Register only writes the same names again; the Step
    /// after LoadLevel runs one frame and ends by loading any pending scene.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(scene);
        Engine.Step();
    }

    public static void Run(string line)
    {
        // Only the first space splits: set NameInput Bob Smith gives set and NameInput Bob Smith,
        // which Set splits once more into name and value.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "click":
                // The method named by rest goes to the first active object whose script has it,
                // then one frame runs.
                if (!Engine.SendToActive(rest)) Engine.Print("nothing on screen takes " + rest);
                Engine.Step();
                break;
            // Only escape is known, and other keys fall to default; the key is down in one frame
            // and up in the next, since Step clears both after its frame.
            case "key" when rest == "escape":
                Engine.Step(down: KeyCode.Escape);
                Engine.Step(up: KeyCode.Escape);
                break;
            case "slice":
                Slice(rest);
                break;
            case "set":
                string[] nameAndValue = rest.Split(new[] { ' ' }, 2);
                Set(nameAndValue[0], nameAndValue.Length > 1 ? nameAndValue[1] : "");
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Engine.Print("unknown command: " + line);
                break;
        }
    }

    static void Wait(float seconds)
    {
        // Runs seconds / frameTime frames, rounded: wait 1 at 0.02 s a frame gives 50 Steps, or
        // fewer if quit is set on the way.
        for (int i = 0; i < Math.Round(seconds / Engine.frameTime) && !Engine.quit; i++) Engine.Step();
    }

    // Drags the mouse across the object on screen, as a finger would.
    static void Slice(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null || Camera.main == null)
        {
            Engine.Print("no " + name + " on screen");
            return;
        }
        Vector3 centre = Camera.main.WorldToScreenPoint(target.transform.position);
        // Six frames with the button held, at dx = -60, -36, -12, 12, 36, 60 pixels from the
        // object's screen point, then one frame at +60 with it up.
        for (int dx = -60; dx <= 60; dx += 24) Engine.Step(new Vector3(centre.x + dx, centre.y, 0), true);
        Engine.Step(new Vector3(centre.x + 60, centre.y, 0), false);
    }

    // Into the input, slider or list on the object; a name such as storeAll.scoreStatic sets what the play would set.
    static void Set(string name, string value)
    {
        // A dot after the first character means type.field: set storeAll.scoreStatic 10 sets that
        // public static field of the type found in storeAll's assembly; only the first dot splits.
        int dot = name.IndexOf('.');
        if (dot > 0)
        {
            FieldInfo field = typeof(storeAll).Assembly.GetType(name.Substring(0, dot))?.GetField(name.Substring(dot + 1));
            if (field == null) Engine.Print("no " + name);
            else field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            return;
        }
        // Otherwise the first input, slider or list found takes the value, and an object with none
        // of them is left unchanged, without a message.
        GameObject target = GameObject.Find(name);
        if (target == null) Engine.Print("no " + name + " on screen");
        else if (target.GetComponent<UIInput>()) target.GetComponent<UIInput>().value = value;
        else if (target.GetComponent<UISlider>()) target.GetComponent<UISlider>().value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (target.GetComponent<UIPopupList>()) target.GetComponent<UIPopupList>().value = value;
    }

    // The screen as text: each active object with a label, sprite, input, slider, list or played animation.
    static void Show()
    {
        Console.WriteLine("screen of " + Engine.scene + ":");
        // Prefabs are outside Engine.objects and never show; objects come in creation order, and
        // those with none of the listed parts are skipped.
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string seen = "";
            if (go.GetComponent<UILabel>()) seen += " label \"" + go.GetComponent<UILabel>().text + "\"";
            if (go.GetComponent<UISprite>()) seen += " sprite " + go.GetComponent<UISprite>().spriteName + (go.GetComponent<UISprite>().alpha < 1 ? " (hidden)" : "");
            if (go.GetComponent<UIInput>()) seen += " input \"" + go.GetComponent<UIInput>().value + "\"";
            if (go.GetComponent<UISlider>()) seen += " slider " + go.GetComponent<UISlider>().value.ToString(CultureInfo.InvariantCulture);
            if (go.GetComponent<UIPopupList>()) seen += " list " + go.GetComponent<UIPopupList>().value;
            if (go.GetComponent<Animation>() && go.GetComponent<Animation>().lastPlayed != null) seen += " animation " + go.GetComponent<Animation>().lastPlayed;
            if (seen != "") Console.WriteLine("  " + go.name + ":" + seen);
        }
    }
}
