// Stand-in for iTween: MoveTo/ScaleTo tween a transform linearly over "time" seconds after "delay", through this component.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // One tween of each kind per object; a new one of the same kind replaces the old.
    class Tween
    {
        public Hashtable args;
        public float elapsed, time;
        public bool started;
        public Vector3 from, to;
    }

    Tween move, scale;

    public static void MoveTo(GameObject target, Hashtable args) { For(target).move = Make(args); }

    public static void ScaleTo(GameObject target, Hashtable args) { For(target).scale = Make(args); }

    // A component whose tweens are all over is being removed; a new tween gets a new component.
    static iTween For(GameObject target)
    {
        iTween c = target.GetComponent<iTween>();
        return c != null && (c.move != null || c.scale != null) ? c : target.AddComponent<iTween>();
    }

    static Tween Make(Hashtable args)
    {
        return new Tween { args = args, elapsed = -Get(args, "delay", 0), time = Get(args, "time", 1) };
    }

    static float Get(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    bool MoveIsLocal { get { return move.args.ContainsKey("isLocal") && (bool)move.args["isLocal"]; } }

    // Returns the value for this frame, or null while the delay runs; the start value is taken when the delay is over.
    static Vector3? Step(Tween t, Vector3 current)
    {
        t.elapsed += Time.deltaTime;
        if (t.elapsed < 0) return null;
        if (!t.started)
        {
            t.started = true;
            t.from = current;
            t.to = new Vector3(Get(t.args, "x", current.x), Get(t.args, "y", current.y), Get(t.args, "z", current.z));
        }
        return Vector3.Lerp(t.from, t.to, t.time > 0 ? t.elapsed / t.time : 1);
    }

    static bool Done(Tween t) { return t == null || (t.started && t.elapsed >= t.time); }

    void Update()
    {
        if (move != null)
        {
            Vector3? v = Step(move, MoveIsLocal ? transform.localPosition : transform.position);
            if (v != null && MoveIsLocal) transform.localPosition = v.Value;
            else if (v != null) transform.position = v.Value;
            if (Done(move)) move = null;
        }
        if (scale != null)
        {
            Vector3? v = Step(scale, transform.localScale);
            if (v != null) transform.localScale = v.Value;
            if (Done(scale)) scale = null;
        }
        if (move == null && scale == null) Destroy(this);
    }
}
