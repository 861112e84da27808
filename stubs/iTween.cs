// Plain stand-in for the iTween animation library, written from the game's calls: each tween is a
// component on its object that the engine's frames run, after its delay and over its time, on a
// plain linear curve whatever the ease type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop }

    public enum EaseType { linear, easeInOutCubic, easeOutBounce, easeOutQuad, easeOutBack, easeInBack, easeOutSine }

    enum Kind { MoveTo, MoveFrom, MoveBy, RotateBy, PunchScale }

    Kind kind;
    Hashtable args;
    float delay, time, elapsed;
    bool loop, local, running;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, Kind.MoveTo); }

    // Puts the object at the given value and brings it back to where it is now.
    public static void MoveFrom(GameObject target, Hashtable args) { Add(target, args, Kind.MoveFrom); }

    public static void MoveBy(GameObject target, Hashtable args) { Add(target, args, Kind.MoveBy); }

    // Turns the object by the amounts, in whole turns.
    public static void RotateBy(GameObject target, Hashtable args) { Add(target, args, Kind.RotateBy); }

    // Swells the scale by the amounts and ends at the object's own scale.
    public static void PunchScale(GameObject target, Hashtable args) { Add(target, args, Kind.PunchScale); }

    static void Add(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        tween.loop = args["looptype"] is LoopType && (LoopType)args["looptype"] == LoopType.loop;
        tween.local = args["islocal"] is bool && (bool)args["islocal"];
        tween.to = tween.Position;
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    Vector3 Position
    {
        get { return local ? transform.localPosition : transform.position; }
        set { if (local) transform.localPosition = value; else transform.position = value; }
    }

    Vector3 Amounts() { return new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f)); }

    // The given axes (or position) in place of the start's.
    Vector3 Target(Vector3 start)
    {
        if (args.ContainsKey("position")) return (Vector3)args["position"];
        return new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
    }

    void Begin()
    {
        running = true;
        switch (kind)
        {
            case Kind.MoveTo: from = Position; to = Target(from); break;
            case Kind.MoveFrom: from = Target(to); break;
            case Kind.MoveBy: from = Position; to = from + Amounts(); break;
            case Kind.RotateBy: from = transform.rotation.eulerAngles; to = from + Amounts() * 360f; break;
            case Kind.PunchScale: from = to = transform.localScale; break;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!running) Begin();
        float done = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0f, 1f) : 1f;
        switch (kind)
        {
            case Kind.RotateBy: transform.rotation = new Quaternion { eulerAngles = Vector3.Lerp(from, to, done) }; break;
            case Kind.PunchScale: transform.localScale = from + Amounts() * (float)Math.Sin(Math.PI * done); break;
            default: Position = Vector3.Lerp(from, to, done); break;
        }
        if (done < 1f) return;
        if (!loop)
        {
            Destroy(this);
            return;
        }
        elapsed = delay;
        running = false;
    }
}
