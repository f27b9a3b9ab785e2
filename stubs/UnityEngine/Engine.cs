// Stand-in only (no Unity counterpart): the engine loop - scenes, prefabs, lifecycle calls, coroutines, animation events, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle = new Coroutine();
            public int minFrame;
            public double until;
            public Coroutine waitFor;
            public AsyncOperation waitOp;
            public bool dead;
        }

        class AnimEvents
        {
            public Animator animator;
            public string[] functions;
            public int dueFrame;
        }

        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<AnimEvents> animEvents = new List<AnimEvents>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static int activeScene = -1;
        internal static int frame;
        internal static bool quit;
        static bool building, inFrame;
        static int pendingLoad = -1;

        /// <summary>
        /// The clock is the frame count at a fixed 60 frames a second, so a WaitForSeconds takes
        /// the same frames on every run; Unity's clock follows the real length of each frame.
        /// </summary>
        internal static double TimeNow => frame / 60.0;

        // Asked for during a frame: from the next frame on; asked for between frames: in the next frame run.
        static int NextFrame => inFrame ? frame + 1 : frame;

        // ---- Scenes and prefabs

        // Build index = registration order; the same name again replaces the builder.
        public static void AddScene(string name, Action build)
        {
            int index = SceneIndex(name);
            if (index >= 0)
            {
                scenes[index] = new KeyValuePair<string, Action>(name, build);
            }
            else
            {
                scenes.Add(new KeyValuePair<string, Action>(name, build));
            }
        }

        // Takes go (with its children) out of the scene: it never wakes, starts or updates and is not found.
        public static GameObject MakePrefab(GameObject go)
        {
            go.tr.parentT?.children.Remove(go.tr);
            go.tr.parentT = null;
            roots.Remove(go);
            MarkPrefab(go, true);
            return go;
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);

        // During a frame or a typed command the switch waits for the frame's end; from outside (the start) it is at once.
        internal static void LoadScene(int index, string label)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Console.Out.WriteLine("no scene " + label);
            }
            else if (inFrame || inCommand)
            {
                pendingLoad = index;
            }
            else
            {
                // A load from outside begins a fresh run: not quit, no touch held.
                quit = false;
                Input.down = Input.up = Input.held = false;
                DoLoad(index);
            }
        }

        internal static AsyncOperation LoadSceneAsync(int index, string label)
        {
            AsyncOperation op = new AsyncOperation();
            op.scene = index;
            if (index < 0 || index >= scenes.Count)
            {
                Console.Out.WriteLine("no scene " + label);
            }
            else
            {
                pendingOps.Add(op);
            }
            return op;
        }

        // The old scene's objects are destroyed with their coroutines, animation events and pending destroys.
        static void DoLoad(int index)
        {
            roots.ForEach(MarkDestroyed);
            roots.Clear();
            routines.ForEach(Drop);
            routines.Clear();
            animEvents.Clear();
            pendingDestroy.Clear();
            pendingOps.Clear();
            pendingLoad = -1;
            activeScene = index;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            Console.Out.WriteLine("scene: " + scenes[index].Key);
            ActivateAll(SceneList());
        }

        // ---- Hierarchy bookkeeping

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
            MarkPrefab(go, false);
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static void MarkPrefab(GameObject go, bool prefab)
        {
            go.isPrefab = prefab;
            go.tr.children.ForEach(c => MarkPrefab(c.go, prefab));
        }

        // Live scene objects in hierarchy order (roots in order, depth first); activeOnly skips inactive branches.
        internal static List<GameObject> SceneList() => Tree(roots, false);

        static List<GameObject> Tree(IEnumerable<GameObject> tops, bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            Stack<GameObject> todo = new Stack<GameObject>();
            foreach (GameObject top in tops)
            {
                todo.Push(top);
                while (todo.Count > 0)
                {
                    GameObject go = todo.Pop();
                    if (!go.destroyed && (go.active || !activeOnly))
                    {
                        list.Add(go);
                        for (int i = go.tr.children.Count - 1; i >= 0; i--)
                        {
                            todo.Push(go.tr.children[i].go);
                        }
                    }
                }
            }
            return list;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.tr.children.ForEach(c => MarkDestroyed(c.go));
        }

        // ---- Lifecycle

        internal static void Added(Component c)
        {
            if (!building && !c.go.isPrefab && c.go.activeInHierarchy)
            {
                Awake(c);
            }
        }

        static void Awake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                c.EngineAwake();
            }
        }

        // go became active in hierarchy (or was made active): wake what never woke, then animators play "In".
        internal static void Activated(GameObject go)
        {
            if (!building && !go.isPrefab && go.activeInHierarchy)
            {
                ActivateAll(Tree(new[] { go }, true));
            }
        }

        static void ActivateAll(List<GameObject> list)
        {
            foreach (bool wake in new[] { true, false })
            {
                foreach (GameObject go in list)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (go.activeInHierarchy && !c.destroyed)
                        {
                            if (wake)
                            {
                                Awake(c);
                            }
                            else
                            {
                                c.EngineActivated();
                            }
                        }
                    }
                }
            }
        }

        // Coroutines stop when their object leaves the active hierarchy.
        internal static void Deactivated() => routines.FindAll(r => !r.owner.go.activeInHierarchy).ForEach(Drop);

        static void Drop(Routine r)
        {
            r.dead = true;
            r.handle.done = true;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj))
            {
                pendingDestroy.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if ((object)go.tr.parentT != null)
                {
                    go.tr.parentT.children.Remove(go.tr);
                }
                roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    // Destroying a Transform is skipped without a word here; Unity also refuses
                    // it, but logs an error.
                    return;
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
            routines.FindAll(r => r.owner.destroyed).ForEach(Drop);
        }

        // ---- Reflection calls (Awake, Start, Update, OnMouseDown, animation events): any visibility, no parameters.

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition);
            }
            methods[(type, name)] = found;
            return found;
        }

        // Calls the method if the script has one; an IEnumerator result runs as a coroutine.
        internal static void Call(MonoBehaviour target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            // Unity does not run Awake or Update as coroutines; here any called method that
            // returns an IEnumerator is started as one.
            if (m != null && Guard(target.GetType().Name + "." + name, () => m.Invoke(target, null)) is IEnumerator routine)
            {
                StartCoroutine(target, routine);
            }
        }

        // As in Unity, an exception in a script is reported and the loop goes on.
        internal static object Guard(string where, Func<object> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.Out.WriteLine("exception in " + where + ": " + inner.GetType().Name + ": " + inner.Message);
                Console.Error.WriteLine(inner);
                return null;
            }
        }

        // ---- Coroutines

        // Runs at once up to the first yield, as Unity does.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body == null)
            {
                return null;
            }
            if (!owner.go.activeInHierarchy)
            {
                Console.Out.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Step(Routine r)
        {
            bool more = false;
            Guard(r.owner.GetType().Name + " coroutine", () => more = r.body.MoveNext());
            if (!more)
            {
                Drop(r);
                return;
            }
            object current = r.body.Current;
            r.minFrame = NextFrame;
            r.until = current is WaitForSeconds w ? TimeNow + w.seconds : 0;
            r.waitOp = current as AsyncOperation;
            r.waitFor = current is IEnumerator nested ? StartCoroutine(r.owner, nested) : current as Coroutine;
        }

        static bool Ready(Routine r) => frame >= r.minFrame && TimeNow >= r.until - 1e-6
            && (r.waitFor == null || r.waitFor.done) && (r.waitOp == null || r.waitOp.done);

        // ---- Animation events: sent on the next frame, like SendMessage, if the object is still active.

        internal static void QueueEvents(Animator animator, string[] functions)
        {
            if (!animator.go.isPrefab)
            {
                animEvents.Add(new AnimEvents { animator = animator, functions = functions, dueFrame = NextFrame });
            }
        }

        static void SendEvents(AnimEvents e)
        {
            foreach (string function in e.functions)
            {
                foreach (Component c in e.animator.go.components.ToArray())
                {
                    if (e.animator.destroyed || !c.go.activeInHierarchy)
                    {
                        return;
                    }
                    if (c is MonoBehaviour mb && !mb.destroyed)
                    {
                        Call(mb, function);
                    }
                }
            }
        }

        // ---- The frame

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Tree(roots, true))
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.go.activeInHierarchy && mb.enabled;

        static void StartBehaviour(MonoBehaviour mb)
        {
            Awake(mb);
            if (!mb.started)
            {
                mb.started = true;
                Call(mb, "Start");
            }
        }

        // Start for every enabled, never-started script on live active objects.
        static void StartPending() => ActiveBehaviours().FindAll(mb => !mb.started && Live(mb)).ForEach(StartBehaviour);

        static void RunFrame()
        {
            inFrame = true;
            try
            {
                // (1) The input state is what the command set. (2) OnMouseDown to the collider under a new press.
                Collider2D hit = Input.down ? Physics2D.OverlapPoint(Input.pointer, ~0) : null;
                if (hit != null)
                {
                    foreach (Component c in hit.go.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && !mb.destroyed)
                        {
                            Call(mb, "OnMouseDown");
                        }
                    }
                }
                // (3) Start.
                StartPending();
                // (4) Physics.
                foreach (GameObject go in Tree(roots, true))
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is Rigidbody2D body && !c.destroyed)
                        {
                            // Each body steps once per frame by Time.deltaTime; Unity runs physics
                            // on its fixed timestep instead, which can mean no step or several
                            // steps in one frame.
                            body.Step(Time.deltaTime);
                        }
                    }
                }
                // (5) Update, starting first what has not started.
                foreach (MonoBehaviour mb in ActiveBehaviours())
                {
                    if (Live(mb))
                    {
                        StartBehaviour(mb);
                        if (Live(mb))
                        {
                            Call(mb, "Update");
                        }
                    }
                }
                // (6) Animation events due this frame.
                List<AnimEvents> due = animEvents.FindAll(e => e.dueFrame <= frame);
                animEvents.RemoveAll(e => e.dueFrame <= frame);
                due.ForEach(SendEvents);
                // (7) Coroutines whose wait is over (not those started this frame).
                foreach (Routine r in routines.ToArray())
                {
                    if (!r.dead && (r.owner.destroyed || !r.owner.go.activeInHierarchy))
                    {
                        Drop(r);
                    }
                    else if (!r.dead && Ready(r))
                    {
                        Step(r);
                    }
                }
                // (8) Pending destroys.
                List<Object> destroys = new List<Object>(pendingDestroy);
                pendingDestroy.Clear();
                destroys.ForEach(DestroyNow);
                routines.RemoveAll(r => r.dead);
                // (9) A pending scene switch.
                AsyncOperation op = pendingOps.Find(o => o.allowSceneActivation);
                if (pendingLoad >= 0)
                {
                    DoLoad(pendingLoad);
                }
                else if (op != null)
                {
                    DoLoad(op.scene);
                    op.done = true;
                }
            }
            finally
            {
                // (10) The clock moves; one-frame input ends.
                frame++;
                inFrame = false;
                Input.down = Input.up = false;
                Input.keysDown.Clear();
            }
        }
    }
}
