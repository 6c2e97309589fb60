// Stand-ins for the Unity plug-ins the scripts call: iTween (tweens of position, scale and rotation
// over game time), 2D Toolkit's tk2dSprite and tk2dSpriteAnimator (which sprite and clip are shown)
// and SmoothLookAt. Written from the scripts' calls; not the plug-ins themselves.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityStandIn;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad }

    [NonSerialized] string kind;
    [NonSerialized] Hashtable args;
    [NonSerialized] float delay, time = 1, elapsed;
    [NonSerialized] bool running;
    /// <summary>
    /// With no easetype given, the tween runs linear here, whereas iTween's default ease is
    /// easeOutExpo.
    /// </summary>
    [NonSerialized] EaseType ease;
    [NonSerialized] Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, "rotateAdd", args);

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay")) tween.delay = Convert.ToSingle(args["delay"]);
        if (args.ContainsKey("easetype")) tween.ease = (EaseType)args["easetype"];
    }

    Vector3 Current
    {
        get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
        set
        {
            if (kind == "move") transform.position = value;
            else if (kind == "scale") transform.localScale = value;
            else transform.eulerAngles = value;
        }
    }

    float Value(string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;

    void Begin()
    {
        // A tween that begins stops the running ones of the same kind on its object.
        foreach (var other in gameObject.GetComponents<iTween>().Where(t => t != this && t.running && t.kind == kind)) Destroy(other);
        running = true;
        from = Current;
        if (kind == "rotateAdd") to = from + new Vector3(Value("x", 0), Value("y", 0), Value("z", 0));
        else if (args["rotation"] is Vector3 angles) to = angles;
        else to = new Vector3(Value("x", from.x), Value("y", from.y), Value("z", from.z));
    }

    void Update()
    {
        delay -= Time.deltaTime;
        if (delay > 0) return;
        if (!running) Begin();
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        float eased = ease == EaseType.easeInQuad ? t * t : ease == EaseType.easeOutQuad ? t * (2 - t) : t;
        Current = from + (to - from) * eased;
        if (t < 1) return;
        Destroy(this);
        if (args["oncomplete"] is string method)
            Player.Send(args["oncompletetarget"] as GameObject ?? gameObject, method, null, false);
    }

    internal override string Describe() => null;
}

public class tk2dSpriteCollectionData
{
    public readonly System.Collections.Generic.List<string> spriteNames;

    public tk2dSpriteCollectionData(params string[] spriteNames) { this.spriteNames = spriteNames.ToList(); }
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;

    // The index of the name in the sprite collection, -1 where the collection lacks it.
    public int GetSpriteIdByName(string spriteName) => Collection == null ? -1 : Collection.spriteNames.IndexOf(spriteName);

    internal override string Describe() =>
        "sprite " + (Collection != null && spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : "none");
}

public class tk2dSpriteAnimationClip
{
    public string name;
}

public class tk2dSpriteAnimation
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

    public tk2dSpriteAnimationClip GetClipByName(string clipName) => clips.FirstOrDefault(c => c.name == clipName);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library = new tk2dSpriteAnimation();
    [NonSerialized] tk2dSpriteAnimationClip shown;

    /// <summary>
    /// Play only records the clip for Describe and leaves the sprite's spriteId as it was, whereas
    /// 2D Toolkit's animator steps the sprite through the clip's frames.
    /// </summary>
    public void Play(tk2dSpriteAnimationClip clip) => shown = clip;

    internal override string Describe() => "clip " + (shown?.name ?? "none");
}

public class SmoothLookAt : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        // The turn is made in full each frame, whereas the standard SmoothLookAt script, with its
        // smoothing on, eases the rotation toward the target by its damping.
        if (target != null) transform.LookAt(target);
    }
}

// Stand-in for the standard image effect that blurs a camera's view: nothing is drawn here, enabled
// tells whether the view is blurred.
public class BlurEffect : MonoBehaviour { }
