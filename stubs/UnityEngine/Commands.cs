// Stand-in only (no Unity counterpart): the typed commands that play the touch screen - tap, swipe, drag, press, key, wait, seed, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        static bool inCommand;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Reads commands until the end of input or Application.Quit.
        public static void Run(TextReader input)
        {
            quit = false;
            string line;
            while ((line = input.ReadLine()) != null && Command(line))
            {
            }
        }

        // Runs one command; false once the game has quit.
        public static bool Command(string line)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (quit || w.Length == 0 || w[0].StartsWith("#"))
            {
                return !quit;
            }
            inCommand = true;
            try
            {
                switch (w[0])
                {
                    case "tap": Swipe(w, w.Length == 3, "tap X Y"); break;
                    case "swipe": Swipe(w, w.Length >= 3, "swipe X1 Y1 X2 Y2 ..."); break;
                    case "drag": Drag(w); break;
                    case "press": Press(w); break;
                    case "key": Key(w); break;
                    case "wait": Wait(w); break;
                    case "seed": Seed(w); break;
                    case "show": Show(w); break;
                    default: Console.Out.WriteLine("unknown command: " + line.Trim()); break;
                }
            }
            finally
            {
                inCommand = false;
            }
            return !quit;
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count && !quit; i++)
            {
                RunFrame();
            }
        }

        // Pairs of numbers from w[from] on; null if there are none or one is wrong.
        static List<Vector2> Points(string[] w, int from)
        {
            List<Vector2> points = new List<Vector2>();
            if (w.Length <= from || (w.Length - from) % 2 != 0)
            {
                return null;
            }
            for (int i = from; i < w.Length; i += 2)
            {
                if (!float.TryParse(w[i], NumberStyles.Float, Inv, out float x) || !float.TryParse(w[i + 1], NumberStyles.Float, Inv, out float y))
                {
                    return null;
                }
                points.Add(new Vector2(x, y));
            }
            return points;
        }

        static void Pointer(Vector2 p, bool down, bool held, bool up)
        {
            Input.pointer = p;
            Input.down = down;
            Input.held = held;
            Input.up = up;
        }

        // Press at the first point, one held frame at each next point, release at the last (tap: one point).
        static void Swipe(string[] w, bool countOk, string usage)
        {
            List<Vector2> pts = Points(w, 1);
            if (pts == null || !countOk)
            {
                Console.Out.WriteLine("usage: " + usage);
                return;
            }
            // Time passes only as frames at a fixed 60 a second, not in real time, so each step of
            // a tap or swipe is exactly one frame.
            Pointer(pts[0], true, true, false);
            Frames(1);
            for (int i = 1; i < pts.Count; i++)
            {
                Pointer(pts[i], false, true, false);
                Frames(1);
            }
            Pointer(pts[pts.Count - 1], false, false, true);
            Frames(1);
        }

        // Live scene objects in hierarchy order: the first active one of that name, else the first.
        static GameObject FindNamed(string name)
        {
            List<GameObject> all = SceneList().FindAll(go => go.name == name);
            GameObject found = all.Find(go => go.activeInHierarchy) ?? (all.Count > 0 ? all[0] : null);
            if (found == null)
            {
                Console.Out.WriteLine("no object " + name);
            }
            return found;
        }

        // A touch needs the object active and no disabled GraphicRaycaster on it or above it.
        static bool Touchable(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                Console.Out.WriteLine(go.name + " is not active");
                return false;
            }
            // Only a disabled GraphicRaycaster blocks a touch here; the pointer position is never
            // checked, whereas Unity's EventSystem sends a touch only to the object under the
            // pointer, and a CanvasGroup or another raycast target in front can block it.
            for (Transform t = go.tr; (object)t != null; t = t.parentT)
            {
                GraphicRaycaster gr = t.go.GetComponent<GraphicRaycaster>();
                if (gr != null && !gr.enabled)
                {
                    Console.Out.WriteLine(go.name + " can't be touched");
                    return false;
                }
            }
            // As in Unity, scripts have started before a touch reaches them.
            StartPending();
            return true;
        }

        static PointerEventData EventAt(Vector2 p)
        {
            Input.pointer = p;
            return new PointerEventData { position = p };
        }

        static void Drag(string[] w)
        {
            List<Vector2> pts = Points(w, 2);
            if (pts == null)
            {
                Console.Out.WriteLine("usage: drag NAME X1 Y1 ...");
                return;
            }
            GameObject go = FindNamed(w[1]);
            if (go == null || !Touchable(go))
            {
                return;
            }
            Input.down = Input.up = Input.held = false;
            // The drag events go straight to the named object's handlers, with no raycast and no
            // drag threshold; Unity's EventSystem picks the object under the pointer and begins a
            // drag only once the pointer has moved past its threshold.
            IBeginDragHandler begin = go.GetComponent<IBeginDragHandler>();
            IDragHandler drag = go.GetComponent<IDragHandler>();
            IEndDragHandler end = go.GetComponent<IEndDragHandler>();
            PointerEventData data = EventAt(pts[0]);
            Guard(go.name + ".OnBeginDrag", () => { begin?.OnBeginDrag(data); return null; });
            Frames(1);
            pts.Add(pts[pts.Count - 1]);
            foreach (Vector2 p in pts)
            {
                if (quit)
                {
                    return;
                }
                data = EventAt(p);
                Guard(go.name + ".OnDrag", () => { drag?.OnDrag(data); return null; });
                Frames(1);
            }
            if (!quit)
            {
                Guard(go.name + ".OnEndDrag", () => { end?.OnEndDrag(data); return null; });
                Frames(1);
            }
        }

        // A UI button's listener: METHOD on the first script of NAME that has it, else on the GameObject; then a frame.
        static void Press(string[] w)
        {
            if (w.Length != 3 && w.Length != 4)
            {
                Console.Out.WriteLine("usage: press NAME METHOD [ARG]");
                return;
            }
            GameObject go = FindNamed(w[1]);
            if (go == null)
            {
                return;
            }
            string arg = w.Length == 4 ? w[3] : null;
            if (Touchable(go))
            {
                object target = go;
                MethodInfo m = null;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour && (m = ButtonMethod(c.GetType(), w[2], arg)) != null)
                    {
                        target = c;
                        break;
                    }
                }
                m = m ?? ButtonMethod(typeof(GameObject), w[2], arg);
                object[] args = m == null ? null : Arguments(m, arg);
                if (m == null)
                {
                    Console.Out.WriteLine("no method " + w[2] + " on " + w[1]);
                }
                else if (args == null)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    Console.Out.WriteLine("usage: press " + w[1] + " " + w[2] + (ps.Length == 1 ? " " + ps[0].ParameterType.Name : ""));
                }
                else
                {
                    // The method runs even on a Button whose interactable is off, which in Unity
                    // would not fire its onClick listeners.
                    Guard(target.GetType().Name + "." + w[2], () => m.Invoke(target, args));
                }
            }
            Frames(1);
        }

        // Public instance, 0 or 1 parameter; prefers the overload that fits the argument count.
        static MethodInfo ButtonMethod(Type type, string name, string arg)
        {
            List<MethodInfo> found = new List<MethodInfo>(type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
                .FindAll(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition);
            return found.Find(m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? (found.Count > 0 ? found[0] : null);
        }

        // ARG as int, float, bool, string or an enum (name or number); null if it does not fit.
        static object[] Arguments(MethodInfo m, string arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            if ((ps.Length == 0) != (arg == null))
            {
                return null;
            }
            if (ps.Length == 0)
            {
                return new object[0];
            }
            Type t = ps[0].ParameterType;
            try
            {
                if (t == typeof(string))
                {
                    return new object[] { arg };
                }
                if (t.IsEnum)
                {
                    return new object[] { Enum.Parse(t, arg, true) };
                }
                if (t == typeof(int) || t == typeof(float) || t == typeof(bool))
                {
                    return new object[] { Convert.ChangeType(arg, t, Inv) };
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
            }
            return null;
        }

        static void Key(string[] w)
        {
            if (w.Length != 2 || !Enum.TryParse(w[1], true, out KeyCode key))
            {
                Console.Out.WriteLine("usage: key NAME (" + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")");
                return;
            }
            Input.keysDown.Add(key);
            Frames(1);
        }

        static void Wait(string[] w)
        {
            if (w.Length != 2 || !double.TryParse(w[1], NumberStyles.Float, Inv, out double seconds) || seconds < 0)
            {
                Console.Out.WriteLine("usage: wait SECONDS");
                return;
            }
            // Seconds become frames at the fixed 60 a second, rounded: wait 0.5 runs 30 frames,
            // wait 0.01 runs 1, and wait 0.005 runs none.
            Frames((int)Math.Round(seconds * 60.0));
        }

        static void Seed(string[] w)
        {
            if (w.Length != 2 || !int.TryParse(w[1], NumberStyles.Integer, Inv, out int seed))
            {
                Console.Out.WriteLine("usage: seed N");
                return;
            }
            Random.InitState(seed);
        }

        static void Show(string[] w)
        {
            GameObject go = w.Length == 2 ? FindNamed(w[1]) : null;
            if (w.Length != 2)
            {
                Console.Out.WriteLine("usage: show NAME");
            }
            else if (go != null)
            {
                ShowTree(go, 0);
            }
        }

        // "<name> pos (x, y, z) scale (x, y, z)" + " sprite <name>" + " color (r, g, b, a)" + " text "<text>"", active children indented.
        static void ShowTree(GameObject go, int depth)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(' ', depth * 2).Append(go.name).Append(" pos ").Append(Format(go.tr.position)).Append(" scale ").Append(Format(go.tr.scale));
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            Image image = go.GetComponent<Image>();
            Text text = go.GetComponent<Text>();
            bool hasSprite = sr != null && sr.enabled, hasImage = image != null && image.enabled, hasText = text != null && text.enabled;
            Sprite sprite = hasSprite ? sr.sprite : hasImage ? image.sprite : null;
            if (sprite != null)
            {
                sb.Append(" sprite ").Append(sprite.name);
            }
            if (hasSprite || hasImage || hasText)
            {
                Color c = hasSprite ? sr.color : hasImage ? image.color : text.color;
                sb.Append(" color (").Append(Num(c.r)).Append(", ").Append(Num(c.g)).Append(", ").Append(Num(c.b)).Append(", ").Append(Num(c.a)).Append(')');
            }
            if (hasText)
            {
                sb.Append(" text \"").Append(text.text).Append('"');
            }
            if (!go.activeInHierarchy)
            {
                sb.Append(" inactive");
            }
            Console.Out.WriteLine(sb.ToString());
            foreach (Transform child in go.tr.children)
            {
                if (child.go.active && !child.go.destroyed)
                {
                    ShowTree(child.go, depth + 1);
                }
            }
        }

        // Up to 2 decimals, invariant culture, no "-0".
        static string Num(float f)
        {
            double d = Math.Round(f, 2);
            return (d == 0 ? 0.0 : d).ToString("0.##", Inv);
        }

        static string Format(Vector3 v) => "(" + Num(v.x) + ", " + Num(v.y) + ", " + Num(v.z) + ")";
    }
}
