// Stand-in for LeanTween (tweening library): only the calls the scripts make, run over frame time by a hidden runner object.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
    linear,
    easeOutCirc,
    easeOutBack,
    easeInOutQuad
}

// What the runner advances: a tween or a sequence.
public abstract class LTItem
{
    public int id;
    internal bool done;

    // Advances by dt seconds; returns true once finished.
    internal abstract bool Step(float dt);

    internal virtual void Cancel()
    {
        done = true;
    }
}

// One tween: waits out its delay, then captures its start value and runs one or more cycles.
public class LTDescr : LTItem
{
    internal GameObject owner;
    internal float time, delay, elapsed, left;
    internal int loops = 1;
    internal bool pingPong, back, held;
    internal LeanTweenType ease;
    internal Func<LTDescr, Action<float>> begin;
    internal Action<float> apply;
    internal Action onCycle, onComplete;
    internal Action<float> onUpdate;

    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setRepeat(int count) { loops = count; return this; }
    // One ping-pong is there and back; -1 runs forever.
    public LTDescr setLoopPingPong(int count = -1) { pingPong = true; loops = count < 0 ? -1 : count * 2; return this; }
    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setEaseOutCirc() { return setEase(LeanTweenType.easeOutCirc); }
    public LTDescr setEaseOutBack() { return setEase(LeanTweenType.easeOutBack); }
    public LTDescr setOnUpdate(Action<float> callback) { onUpdate = callback; return this; }
    public LTDescr setOnComplete(Action callback) { onComplete = callback; return this; }

    // Cancels this tween if it runs on the given object.
    public LTDescr cancel(GameObject gameObject)
    {
        if (owner == gameObject)
        {
            LeanTween.cancel(id);
        }
        return this;
    }

    // A tween whose object is gone ends silently.
    internal override bool Step(float dt)
    {
        if (done || owner == null)
        {
            return done = true;
        }
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return false;
            }
            dt = -delay;
            delay = 0f;
        }
        if (apply == null && begin != null)
        {
            apply = begin(this);
        }
        elapsed += dt;
        float r = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
        float e = LeanTween.Ease(ease, r);
        if (apply != null)
        {
            apply(back ? 1f - e : e);
        }
        if (r < 1f)
        {
            return false;
        }
        elapsed = time > 0f ? elapsed - time : elapsed;
        if (onCycle != null)
        {
            onCycle();
        }
        if (loops >= 0 && --loops <= 0)
        {
            done = true;
            left = elapsed;
            if (onComplete != null)
            {
                onComplete();
            }
            return true;
        }
        back = pingPong && !back;
        return false;
    }
}

// Steps run one after another: waits, callbacks, and tweens (each held until its turn).
public class LTSeq : LTItem
{
    private readonly Queue<object> steps = new Queue<object>();
    private float wait;
    private LTDescr current;

    public LTSeq append(float seconds) { steps.Enqueue(seconds); return this; }
    public LTSeq append(Action callback) { steps.Enqueue(callback); return this; }

    public LTSeq append(LTDescr tween)
    {
        tween.held = true;
        steps.Enqueue(tween);
        return this;
    }

    internal override void Cancel()
    {
        done = true;
        if (current != null)
        {
            current.done = true;
        }
        foreach (object step in steps)
        {
            if (step is LTDescr d)
            {
                d.done = true;
            }
        }
        steps.Clear();
    }

    internal override bool Step(float dt)
    {
        while (!done)
        {
            if (current != null)
            {
                if (!current.done && !current.Step(dt))
                {
                    return false;
                }
                dt = current.left;
                current = null;
            }
            if (wait > dt)
            {
                wait -= dt;
                return false;
            }
            dt -= wait;
            wait = 0f;
            if (steps.Count == 0)
            {
                done = true;
                break;
            }
            object step = steps.Dequeue();
            if (step is float seconds)
            {
                wait = seconds;
            }
            else if (step is Action callback)
            {
                callback();
            }
            else
            {
                current = (LTDescr)step;
            }
        }
        return true;
    }
}

public static class LeanTween
{
    private static GameObject root;
    /// <summary>
    /// The list grows with no cap here, unlike LeanTween, which keeps a fixed pool of tweens (400
    /// by default) and logs an error once it is full.
    /// </summary>
    private static readonly List<LTItem> items = new List<LTItem>();
    private static int lastId;

    // Makes the runner object if missing; a destroyed runner takes its tweens with it.
    private static void Ensure()
    {
        if (root == null)
        {
            items.Clear();
            root = new GameObject("~LeanTween");
            root.AddComponent<LeanTweenRunner>();
            UnityEngine.Object.DontDestroyOnLoad(root);
        }
    }

    private static LTDescr Add(GameObject owner, float time, Func<LTDescr, Action<float>> begin)
    {
        Ensure();
        // Ids here are one running count, whereas LeanTween packs the pool slot and a counter into
        // each id.
        LTDescr d = new LTDescr { id = ++lastId, owner = owner, time = time, begin = begin };
        items.Add(d);
        return d;
    }

    private static LTDescr Position(GameObject owner, Transform t, bool local, Vector3 to, float time)
    {
        return Add(owner, time, d =>
        {
            Vector3 from = local ? t.localPosition : t.position;
            return r =>
            {
                Vector3 v = from + (to - from) * r;
                if (local)
                {
                    t.localPosition = v;
                }
                else
                {
                    t.position = v;
                }
            };
        });
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Position(gameObject, gameObject.transform, false, to, time);
    }

    // A RectTransform moves within its parent (its anchored position taken as its local position).
    public static LTDescr move(RectTransform rect, Vector3 to, float time)
    {
        return Position(rect.gameObject, rect, true, to, time);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Position(gameObject, gameObject.transform, true, to, time);
    }

    private static LTDescr LocalAxis(GameObject owner, Transform t, int axis, float to, float time)
    {
        return Add(owner, time, d =>
        {
            float from = axis == 0 ? t.localPosition.x : t.localPosition.y;
            return r =>
            {
                Vector3 p = t.localPosition;
                float v = from + (to - from) * r;
                if (axis == 0)
                {
                    p.x = v;
                }
                else
                {
                    p.y = v;
                }
                t.localPosition = p;
            };
        });
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return LocalAxis(gameObject, gameObject.transform, 0, to, time);
    }

    public static LTDescr moveY(RectTransform rect, float to, float time)
    {
        return LocalAxis(rect.gameObject, rect, 1, to, time);
    }

    private static LTDescr Scale(GameObject owner, Transform t, Vector3 to, float time)
    {
        return Add(owner, time, d =>
        {
            Vector3 from = t.localScale;
            return r => t.localScale = from + (to - from) * r;
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Scale(gameObject, gameObject.transform, to, time);
    }

    public static LTDescr scale(RectTransform rect, Vector3 to, float time)
    {
        return Scale(rect.gameObject, rect, to, time);
    }

    // Fades the SpriteRenderers of the object and its children, each from its own alpha.
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Add(gameObject, time, d =>
        {
            SpriteRenderer[] renderers = gameObject.GetComponentsInChildren<SpriteRenderer>(true);
            float[] from = new float[renderers.Length];
            for (int i = 0; i < renderers.Length; i++)
            {
                from[i] = renderers[i].color.a;
            }
            return r =>
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i] != null)
                    {
                        Color c = renderers[i].color;
                        c.a = from[i] + (to - from[i]) * r;
                        renderers[i].color = c;
                    }
                }
            };
        });
    }

    // Fades the Image on the RectTransform's object.
    public static LTDescr alpha(RectTransform rect, float to, float time)
    {
        return Add(rect.gameObject, time, d =>
        {
            Image image = rect.GetComponent<Image>();
            float from = image != null ? image.color.a : to;
            return r =>
            {
                if (image != null)
                {
                    Color c = image.color;
                    c.a = from + (to - from) * r;
                    image.color = c;
                }
            };
        });
    }

    public static LTDescr alphaCanvas(CanvasGroup group, float to, float time)
    {
        return Add(group.gameObject, time, d =>
        {
            float from = group.alpha;
            return r => group.alpha = from + (to - from) * r;
        });
    }

    public static LTDescr rotateAroundLocal(RectTransform rect, Vector3 axis, float degrees, float time)
    {
        return Add(rect.gameObject, time, d =>
        {
            Quaternion from = rect.localRotation;
            return r => rect.localRotation = from * Quaternion.AngleAxis(degrees * r, axis);
        });
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return Add(gameObject, time, d => r =>
        {
            if (d.onUpdate != null)
            {
                d.onUpdate(from + (to - from) * r);
            }
        });
    }

    // Calls back after the given time; with setRepeat it calls back at the end of every period.
    public static LTDescr delayedCall(GameObject gameObject, float delay, Action callback)
    {
        LTDescr d = Add(gameObject, delay, null);
        d.onCycle = callback;
        return d;
    }

    // Shows the sprites one by one on the RectTransform's Image, frameTime seconds each.
    public static LTDescr playOnce(RectTransform rect, Sprite[] sprites, float frameTime)
    {
        return Add(rect.gameObject, frameTime * sprites.Length, d =>
        {
            Image image = rect.GetComponent<Image>();
            return r =>
            {
                if (image != null && sprites.Length > 0)
                {
                    image.sprite = sprites[Math.Clamp((int)(r * sprites.Length), 0, sprites.Length - 1)];
                }
            };
        });
    }

    public static LTSeq sequence(bool initSequence = true)
    {
        Ensure();
        LTSeq seq = new LTSeq { id = ++lastId };
        items.Add(seq);
        return seq;
    }

    public static bool isTweening(GameObject gameObject)
    {
        Ensure();
        return gameObject != null && items.Exists(i => !i.done && i is LTDescr d && d.owner == gameObject);
    }

    public static bool isTweening(int id)
    {
        Ensure();
        return items.Exists(i => !i.done && i.id == id);
    }

    public static void cancel(GameObject gameObject)
    {
        Ensure();
        items.ForEach(i =>
        {
            if (i is LTDescr d && d.owner == gameObject)
            {
                d.Cancel();
            }
        });
        items.RemoveAll(i => i.done);
    }

    public static void cancel(int id)
    {
        Ensure();
        items.ForEach(i =>
        {
            if (i.id == id)
            {
                i.Cancel();
            }
        });
        items.RemoveAll(i => i.done);
    }

    public static void cancelAll()
    {
        Ensure();
        items.ForEach(i => i.Cancel());
        items.Clear();
    }

    internal static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeOutCirc:
                return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
            case LeanTweenType.easeOutBack:
                t -= 1f;
                return t * t * (2.70158f * t + 1.70158f) + 1f;
            case LeanTweenType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            default:
                return t;
        }
    }

    // Advances every free tween and sequence (held tweens are advanced by their sequence).
    // A callback that throws ends its own tween; the first exception is rethrown after the rest ran.
    internal static void Advance(float dt)
    {
        Exception error = null;
        foreach (LTItem item in items.ToArray())
        {
            try
            {
                if (!(item is LTDescr d && d.held))
                {
                    item.Step(dt);
                }
            }
            catch (Exception e)
            {
                error = error ?? e;
                item.Cancel();
            }
        }
        items.RemoveAll(i => i.done);
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}

internal class LeanTweenRunner : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Advance(Time.deltaTime);
    }
}
