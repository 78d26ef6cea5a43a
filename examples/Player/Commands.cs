using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The user's commands. Each one runs, then the game runs SettleSeconds more (so screen
/// animations finish), then what is on screen is printed. Run returns everything printed meanwhile,
/// device actions included.
/// </summary>
public static class Commands
{
    public const string Usage = "commands: tap PATH | drag PATH X Y | wait SECONDS | pause | resume | look";

    /// <summary>Game time run after every command before the screen is printed.</summary>
    public static float SettleSeconds = 2f;

    /// <summary>Half the width of the view in world units: the room pans by StageBase.sideMove.</summary>
    const float HalfView = StageBase.sideMove / 2f;

    /// <summary>Registers and loads the scene, settles and returns the first screen.</summary>
    public static string Start()
    {
        return Capture(() =>
        {
            Scene.Load();
            return true;
        });
    }

    /// <summary>Runs one command line and returns what it printed.</summary>
    public static string Run(string line)
    {
        string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return "";
        }
        return Capture(() => Do(w));
    }

    static string Capture(Func<bool> action)
    {
        TextWriter saved = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            int exceptions = EngineDriver.ExceptionCount;
            bool look;
            try
            {
                look = action();
            }
            catch (Exception e)
            {
                // A script exception out of a click: Unity's event system would log it and go on.
                Debug.LogException(e);
                look = true;
            }
            if (look)
            {
                EngineDriver.Run(SettleSeconds);
                if (EngineDriver.ExceptionCount > exceptions)
                {
                    Console.WriteLine("[script exceptions: " + (EngineDriver.ExceptionCount - exceptions) + "]");
                }
                Console.Write(Look());
            }
        }
        finally
        {
            Console.SetOut(saved);
        }
        return output.ToString();
    }

    /// <summary>Runs the command; false when nothing ran (usage or a bad path).</summary>
    static bool Do(string[] w)
    {
        float x;
        float y;
        if (w[0] == "tap" && w.Length == 2)
        {
            GameObject go = Resolve(w[1]);
            return go != null && Tap(go);
        }
        if (w[0] == "drag" && w.Length == 4 && Number(w[2], out x) && Number(w[3], out y))
        {
            GameObject go = Resolve(w[1]);
            return go != null && Drag(go, x, y);
        }
        if (w[0] == "wait" && w.Length == 2 && Number(w[1], out x))
        {
            EngineDriver.Run(x);
            return true;
        }
        if (w[0] == "pause" && w.Length == 1)
        {
            EngineDriver.Pause(true);
            PrintNotifications();
            return true;
        }
        if (w[0] == "resume" && w.Length == 1)
        {
            EngineDriver.Pause(false);
            return true;
        }
        if (w[0] == "look" && w.Length == 1)
        {
            return true;
        }
        Console.WriteLine(Usage);
        return false;
    }

    static bool Number(string s, out float v)
    {
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
    }

    /// <summary>
    /// An active Button is clicked when a tap reaches it; anything else gets OnMouseDown/OnMouseUp if it
    /// has an enabled collider.
    /// </summary>
    static bool Tap(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        if (button != null && go.activeInHierarchy)
        {
            string why = Unreachable(go.transform);
            if (why != null)
            {
                Console.WriteLine("cannot tap " + PathOf(go.transform) + ": " + why);
                return false;
            }
            button.onClick.Invoke();
            return true;
        }
        EngineDriver.MousePosition = go.transform.position;
        if (!MouseDown(go))
        {
            Console.WriteLine("cannot tap " + PathOf(go.transform) + ": inactive or no enabled collider");
            return false;
        }
        MouseUp(go);
        return true;
    }

    /// <summary>Mouse down on the object, moved to (x, y) over a few frames with OnMouseDrag, mouse up.</summary>
    public static bool Drag(GameObject go, float x, float y)
    {
        Vector3 from = go.transform.position;
        EngineDriver.MousePosition = from;
        if (!MouseDown(go))
        {
            Console.WriteLine("cannot drag " + PathOf(go.transform) + ": inactive or no enabled collider");
            return false;
        }
        const int steps = 6;
        for (int i = 1; i <= steps; i++)
        {
            EngineDriver.Frame();
            float f = (float)i / steps;
            EngineDriver.MousePosition = new Vector3(from.x + (x - from.x) * f, from.y + (y - from.y) * f, from.z);
            EngineDriver.MouseDrag(go);
        }
        for (int i = 0; i < 3; i++)
        {
            EngineDriver.Frame();
        }
        MouseUp(go);
        return true;
    }

    /// <summary>
    /// A room object lies behind every screen: the pointer is over UI while a screen other than
    /// playScreen is shown (the game's own check decides what that means).
    /// </summary>
    static bool MouseDown(GameObject go)
    {
        EngineDriver.PointerOverUI = ActiveScreens().Any(s => s.name != "playScreen");
        return EngineDriver.MouseDown(go);
    }

    static void MouseUp(GameObject go)
    {
        EngineDriver.MouseUp(go);
        EngineDriver.PointerOverUI = false;
    }

    /// <summary>
    /// Why a tap does not reach a UI element, or null when it does: each screen's background catches
    /// the pointer, so only the front-most screen's elements can be tapped, and only on screen.
    /// </summary>
    static string Unreachable(Transform t)
    {
        List<Transform> screens = ActiveScreens();
        for (Transform screen = t; screen != null; screen = screen.parent)
        {
            if (screens.Contains(screen) && screen != screens[0])
            {
                return "under " + screens[0].name;
            }
        }
        return OnScreen(t) ? null : "off screen";
    }

    /// <summary>Within the screen's width (UI units are pixels, 0 the centre).</summary>
    static bool OnScreen(Transform t)
    {
        return Math.Abs(t.position.x) <= Screen.width / 2f;
    }

    /// <summary>The active screens under Main's Canvas, front first (a later child is drawn over an earlier one).</summary>
    static List<Transform> ActiveScreens()
    {
        List<Transform> screens = new List<Transform>();
        Transform canvas = Main.Instance == null ? null : Main.Instance.transform.Find("Canvas");
        for (int i = canvas == null ? -1 : canvas.childCount - 1; i >= 0; i--)
        {
            if (canvas.GetChild(i).gameObject.activeInHierarchy)
            {
                screens.Add(canvas.GetChild(i));
            }
        }
        return screens;
    }

    static void PrintNotifications()
    {
        List<NotificationParams> list = NotificationManager.Pending;
        Console.WriteLine("pending notifications: " + list.Count);
        foreach (NotificationParams p in list)
        {
            Console.WriteLine("  in " + p.Delay + ": " + p.Title + ": " + p.Message);
        }
    }

    // ---- finding objects ----

    /// <summary>
    /// An object by its path from the root ("Main/Canvas/topScreen/bg/btn_start"), else the one
    /// active object whose path ends with "/" + path ("topScreen/bg/btn_start"). Prints why not.
    /// </summary>
    public static GameObject Resolve(string path)
    {
        string[] parts = path.Split(new char[] { '/' }, 2);
        foreach (GameObject root in EngineDriver.Roots)
        {
            if (root != null && root.name == parts[0])
            {
                Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (t != null)
                {
                    return t.gameObject;
                }
            }
        }
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in EngineDriver.Roots)
        {
            if (root != null && !root.name.StartsWith("~"))
            {
                Collect(root.transform, root.name, "/" + path, found);
            }
        }
        if (found.Count == 1)
        {
            return found[0];
        }
        Console.WriteLine(found.Count == 0 ? "no active object at " + path : "ambiguous: " + path + " (" + found.Count + " objects)");
        return null;
    }

    static void Collect(Transform t, string path, string suffix, List<GameObject> found)
    {
        if (t.gameObject.activeInHierarchy && path.EndsWith(suffix))
        {
            found.Add(t.gameObject);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            Collect(c, path + "/" + c.name, suffix, found);
        }
    }

    static string PathOf(Transform t)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return path;
    }

    /// <summary>The path below an ancestor, starting with the ancestor's own name.</summary>
    static string PathFrom(Transform ancestor, Transform t)
    {
        string path = t.name;
        while (t != ancestor && t.parent != null)
        {
            t = t.parent;
            path = t.name + "/" + path;
        }
        return path;
    }

    // ---- what is on screen ----

    /// <summary>
    /// What is on screen, without running the game: the loaded section and view side, the active
    /// screens (front first) with their texts, sprites and the buttons a tap reaches, the room's
    /// objects, the inventory, and what is heard.
    /// </summary>
    public static string Look()
    {
        StringBuilder sb = new StringBuilder();
        StageManager manager = StageManager.Instance;
        StageBase room = null;
        if (manager != null)
        {
            foreach (StageBase s in manager.GetComponentsInChildren<StageBase>(false))
            {
                room = s;
            }
        }
        sb.Append("== ").Append(room == null ? "no section" : room.name.Replace("(Clone)", ""));
        if (manager != null)
        {
            int side = manager.GetStagePosition();
            sb.Append(", view ").Append(side < 0 ? "left" : side > 0 ? "right" : "centre");
        }
        sb.Append('\n');

        List<Transform> screens = ActiveScreens();
        foreach (Transform screen in screens)
        {
            List<string> see = new List<string>();
            List<string> tap = new List<string>();
            ListScreen(screen, screen, see, tap);
            sb.Append("screen ").Append(screen.name).Append(see.Count > 0 ? ": " : "").Append(string.Join(" ", see)).Append('\n');
            if (screen == screens[0])
            {
                Taps(sb, tap);
            }
        }

        if (room != null)
        {
            List<string> inView = new List<string>();
            List<string> offView = new List<string>();
            List<string> tap = new List<string>();
            foreach (SpriteRenderer r in room.GetComponentsInChildren<SpriteRenderer>(false))
            {
                bool seen = Math.Abs(r.transform.position.x) <= HalfView;
                string label = Label(r.name, r.sprite) + (r.enabled && r.color.a > 0f ? "" : "(hidden)");
                (seen ? inView : offView).Add(label);
                if (seen && Tappable(r.gameObject))
                {
                    tap.Add(PathFrom(room.transform, r.transform));
                }
            }
            sb.Append("room: ").Append(inView.Count > 0 ? string.Join(" ", inView) : "(nothing in view)");
            sb.Append(offView.Count > 0 ? " | off view: " + string.Join(" ", offView) : "").Append('\n');
            Taps(sb, tap);
        }

        if (ItemManager.instance != null)
        {
            List<string> items = new List<string>();
            foreach (Item item in ItemManager.instance.GetItemArray())
            {
                items.Add(Label(item.name, item.sprite));
            }
            List<string> slots = new List<string>();
            foreach (ItemUI slot in ItemManager.instance.GetComponentsInChildren<ItemUI>(false))
            {
                if (Tappable(slot.gameObject))
                {
                    slots.Add(PathFrom(ItemManager.instance.transform, slot.transform));
                }
            }
            sb.Append("inventory: ").Append(items.Count > 0 ? string.Join(" ", items) : "(empty)").Append('\n');
            if (slots.Count > 0)
            {
                sb.Append("  drag: ").Append(string.Join(" | ", slots)).Append('\n');
            }
        }
        return sb.Append(Sound()).ToString();
    }

    /// <summary>The mixer's master volume and the clips playing (looping ones marked).</summary>
    static string Sound()
    {
        float db = 0f;
        if (AudioController.instance != null)
        {
            ((AudioMixer)Scene.Get(AudioController.instance, "mixer")).GetFloat("MasterVolume", out db);
        }
        List<string> clips = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying)
            .Select(a => a.clip.name + (a.loop ? "(loop)" : "")).ToList();
        return "sound: MasterVolume " + db.ToString(CultureInfo.InvariantCulture) + " dB, "
            + (clips.Count > 0 ? "playing " + string.Join(" ", clips) : "nothing playing") + "\n";
    }

    static void Taps(StringBuilder sb, List<string> tap)
    {
        if (tap.Count > 0)
        {
            sb.Append("  tap: ").Append(string.Join(" | ", tap)).Append('\n');
        }
    }

    /// <summary>
    /// Texts and sprites of a screen's active objects on screen; a button is listed with what it shows.
    /// </summary>
    static void ListScreen(Transform screen, Transform t, List<string> see, List<string> tap)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        if (t.GetComponent<Button>() != null)
        {
            if (OnScreen(t))
            {
                List<string> inside = new List<string>();
                Describe(t, inside, true);
                tap.Add(PathFrom(screen, t) + (inside.Count > 0 ? " (" + string.Join(" ", inside) + ")" : ""));
            }
            return;
        }
        if (OnScreen(t))
        {
            Describe(t, see, false);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            ListScreen(screen, t.GetChild(i), see, tap);
        }
    }

    static void Describe(Transform t, List<string> list, bool deep)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            list.Add(t.name + "=\"" + text.text.Replace("\r", "").Replace("\n", " / ") + "\"");
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            list.Add(Label(t.name, image.sprite));
        }
        for (int i = 0; deep && i < t.childCount; i++)
        {
            Describe(t.GetChild(i), list, true);
        }
    }

    static string Label(string name, Sprite sprite)
    {
        if (sprite == null || sprite.name == name)
        {
            return name;
        }
        return name + "=" + sprite.name;
    }

    /// <summary>Active, with an enabled 2D collider and a script that takes OnMouseDown.</summary>
    static bool Tappable(GameObject go)
    {
        Collider2D collider = go.GetComponent<Collider2D>();
        if (!go.activeInHierarchy || collider == null || !collider.enabled)
        {
            return false;
        }
        foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>(false))
        {
            for (Type type = script.GetType(); script.gameObject == go && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                if (type.GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
