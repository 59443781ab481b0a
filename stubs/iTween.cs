// Replacement for the iTween tweening library, written from the game's calls: a component added
// to the target while a tween runs. Move, scale, rotate, fade, colour, punch and shake, with
// time, delay and loop type; easing is linear, and each tween ends exactly on its target.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInExpo, easeOutExpo, easeInOutExpo, easeInBack, easeOutBack, easeInOutBack, easeInBounce, easeOutBounce, easeInOutBounce, spring, punch }

    string kind;
    Hashtable args;
    float time;
    LoopType loopType;
    double begin;
    bool running, stopped;
    Func<Action<float>> prepare;
    Action<float> apply;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Number(Hashtable a, string key, float fallback) { return a.Contains(key) ? Convert.ToSingle(a[key]) : fallback; }

    static void Launch(GameObject target, string kind, Hashtable a, Func<Action<float>> prepare)
    {
        // A speed argument is ignored and only time sets the duration; real iTween derives the
        // duration from speed when it is given.
        float time = Number(a, "time", 1f), delay = Math.Max(0f, Number(a, "delay", 0f));
        if (time <= 0f && delay <= 0f)
        {
            prepare()(1f);
            return;
        }
        object loop = a["looptype"];
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = a;
        tween.time = time;
        tween.loopType = loop is LoopType l ? l : loop is string s ? (LoopType)Enum.Parse(typeof(LoopType), s, true) : LoopType.none;
        tween.begin = Engine.now + delay;
        tween.prepare = prepare;
    }

    static void Tween<T>(GameObject go, string kind, Hashtable a, bool from, Func<T> get, Action<T> set, Func<T, T> target, Func<T, T, float, T> lerp)
    {
        if (from)
        {
            T end = get(), start = target(end);
            set(start);
            Launch(go, kind, a, () => t => set(lerp(start, end, t)));
        }
        else Launch(go, kind, a, () => { T start = get(), end = target(start); return t => set(lerp(start, end, t)); });
    }

    static Vector3 Axes(Hashtable a, Vector3 v)
    {
        return new Vector3(Number(a, "x", v.x), Number(a, "y", v.y), Number(a, "z", v.z));
    }

    static void Move(GameObject go, Hashtable a, string method)
    {
        Transform tr = go.transform;
        bool local = a["islocal"] is bool b && b;
        Tween(go, "move" + method, a, method == "from", () => local ? tr.localPosition : tr.position,
            v => { if (local) tr.localPosition = v; else tr.position = v; },
            v => method == "by" ? v + Axes(a, Vector3.zero) : Axes(a, a["position"] is Vector3 p ? p : v), Vector3.LerpUnclamped);
    }

    static void Scale(GameObject go, Hashtable a, string method)
    {
        Transform tr = go.transform;
        Tween(go, "scale" + method, a, method == "from", () => tr.localScale, v => tr.localScale = v,
            v => method == "by" ? Vector3.Scale(v, Axes(a, Vector3.one)) : Axes(a, a["scale"] is Vector3 s ? s : v), Vector3.LerpUnclamped);
    }

    static List<Tuple<Func<Color>, Action<Color>>> Colours(GameObject go)
    {
        var all = new List<Tuple<Func<Color>, Action<Color>>>();
        foreach (Component c in go.components.ToList())
        {
            if (c is Renderer r) all.Add(Tuple.Create<Func<Color>, Action<Color>>(() => r.Tint, v => r.Tint = v));
            if (c is UnityEngine.UI.Graphic g) all.Add(Tuple.Create<Func<Color>, Action<Color>>(() => g.color, v => g.color = v));
        }
        foreach (Transform child in go.transform.children) all.AddRange(Colours(child.gameObject));
        return all;
    }

    static void Colour(GameObject go, Hashtable a, bool from, Func<Color, Color> target)
    {
        var colours = Colours(go);
        Tween(go, "color", a, from, () => colours.Select(c => c.Item1()).ToArray(),
            v => { for (int i = 0; i < v.Length; i++) colours[i].Item2(v[i]); },
            v => v.Select(target).ToArray(), (x, y, t) => x.Select((c, i) => Color.Lerp(c, y[i], t)).ToArray());
    }

    static float Alpha(Hashtable a) { return a.Contains("alpha") ? Number(a, "alpha", 0f) : Number(a, "a", 0f); }

    public static void MoveTo(GameObject target, Hashtable args) { Move(target, args, "to"); }
    public static void MoveFrom(GameObject target, Hashtable args) { Move(target, args, "from"); }
    public static void MoveBy(GameObject target, Hashtable args) { Move(target, args, "by"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Scale(target, args, "to"); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Scale(target, args, "from"); }
    public static void ScaleBy(GameObject target, Hashtable args) { Scale(target, args, "by"); }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Tween(target, "rotateto", args, false, () => tr.eulerAngles,
            v => tr.eulerAngles = new Vector3((v.x % 360 + 360) % 360, (v.y % 360 + 360) % 360, (v.z % 360 + 360) % 360),
            v => Axes(args, v), (x, y, t) => new Vector3(Mathf.LerpAngle(x.x, y.x, t), Mathf.LerpAngle(x.y, y.y, t), Mathf.LerpAngle(x.z, y.z, t)));
    }

    public static void FadeTo(GameObject target, Hashtable args) { float alpha = Alpha(args); Colour(target, args, false, c => new Color(c.r, c.g, c.b, alpha)); }
    public static void FadeFrom(GameObject target, Hashtable args) { float alpha = Alpha(args); Colour(target, args, true, c => new Color(c.r, c.g, c.b, alpha)); }
    public static void ColorTo(GameObject target, Hashtable args) { Colour(target, args, false, c => (Color)args["color"]); }

    /// <summary>Swings the scale about its start by the given amount, settling back on the start.</summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Vector3 amount = Axes(args, Vector3.zero);
        Launch(target, "punchscale", args, () =>
        {
            Vector3 start = tr.localScale;
            return t => tr.localScale = t >= 1f ? start : start + amount * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t));
        });
    }

    public static void ShakeScale(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Vector3 amount = Axes(args, Vector3.zero);
        Launch(target, "shakescale", args, () =>
        {
            Vector3 start = tr.localScale;
            return t => tr.localScale = t >= 1f ? start : start + Vector3.Scale(amount, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - t);
        });
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList()) tween.Finish();
    }

    void Finish()
    {
        stopped = true;
        Destroy(this);
    }

    static bool Same(Hashtable x, Hashtable y)
    {
        return x.Count == y.Count && x.Keys.Cast<object>().All(k => y.Contains(k) && Equals(x[k], y[k]));
    }

    void Update()
    {
        if (stopped || Engine.now + 1e-4 < begin) return;
        if (!running)
        {
            foreach (iTween other in gameObject.components.OfType<iTween>().Where(o => o != this && o.running && !o.stopped && o.kind == kind).ToList())
            {
                if (Same(other.args, args)) { Finish(); return; }
                other.Finish();
            }
            running = true;
            apply = prepare();
        }
        // Progress is linear whatever easetype is passed; real iTween eases, with easeOutExpo as
        // its default.
        float t = time <= 0f ? 1f : (float)((Engine.now - begin) / time);
        if (loopType == LoopType.none && t >= 1f)
        {
            apply(1f);
            // No oncomplete, onstart or onupdate message is sent here; real iTween calls the
            // methods those arguments name.
            Finish();
        }
        else if (loopType == LoopType.loop) apply(t % 1f);
        else if (loopType == LoopType.pingPong) apply(t % 2f <= 1f ? t % 2f : 2f - t % 2f);
        else apply(t);
    }
}
