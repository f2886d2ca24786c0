// Stand-in for the iTween animation plugin: a small working replacement with only MoveTo and
// ScaleTo. A tween runs as a component on the moved object, eases over "time" seconds and sends
// "onComplete" to "oncompletetarget" (else to the moved object); pingPong goes back and forth
// until the object is destroyed. Keys are read in any case.
using System.Collections;
using UnityEngine;

/// <summary>
/// Eases a move or scale each frame over "time" seconds, then sends "oncomplete" or, with a loop
/// type, swaps ends and runs again.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBounce }
    public enum LoopType { pingPong }

    Hashtable args;
    bool move, local;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    static void Launch(GameObject target, Hashtable args, bool move)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.move = move;
        tween.local = args["islocal"] is bool b && b;
        // An int or double time gives 1 second here; iTween converts those to float.
        tween.duration = args["time"] is float t ? t : 1;
        tween.from = tween.Current;
        Vector3 v = tween.from;
        if (move) v = (Vector3)args["position"];
        else v = new Vector3(Axis(args, "x", v.x), Axis(args, "y", v.y), Axis(args, "z", v.z));
        tween.to = v;
    }

    static float Axis(Hashtable args, string key, float current)
    {
        return args[key] == null ? current : System.Convert.ToSingle(args[key]);
    }

    Vector3 Current
    {
        get { return !move ? transform.localScale : local ? transform.localPosition : transform.position; }
        set
        {
            if (!move) transform.localScale = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    static float Bounce(float t)
    {
        const float k = 7.5625f, d = 2.75f;
        if (t < 1 / d) return k * t * t;
        if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
        t -= 2.625f / d;
        return k * t * t + 0.984375f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = elapsed >= duration - 1e-4f ? 1 : elapsed / duration;
        // Without an easetype this stub is linear, unlike iTween's easeOutExpo default.
        float eased = args["easetype"] is EaseType ? Bounce(t) : t;
        Current = from + (to - from) * eased;
        if (t < 1) return;
        if (args["looptype"] is LoopType)
        {
            Vector3 back = from;
            from = to;
            to = back;
            elapsed = System.Math.Max(0, elapsed - duration);
            return;
        }
        Destroy(this);
        if (args["oncomplete"] is string method)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
    }
}
