// Stand-in for the Unity 4 player (the engine itself is not rebuilt): the one static world of
// objects, the registered scenes and the frame loop that sends the scripts their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wakeAt;
            public int lastFrame;
        }

        /// <summary>
        /// Each frame lasts exactly 0.02 s times timeScale, unlike Unity, where deltaTime is the
        /// measured length of the previous frame.
        /// </summary>
        private const float Step = 0.02f;
        internal static readonly List<string> sceneNames = new List<string>();
        private static readonly List<Action> sceneBuilders = new List<Action>();
        internal static int loadedLevel = -1;
        internal static int? pendingLevel;
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static bool loading;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        private static readonly Dictionary<int, List<Action>> inputByFrame = new Dictionary<int, List<Action>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static int frame;
        private static double now;

        /// <summary>Everything printed: loads, sounds, URLs, print() output, ad events and errors.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Also write what is printed to the console.</summary>
        public static bool Echo;

        /// <summary>What the GUI drew in the last frame, in drawing order.</summary>
        public static IList<GuiElement> Drawn
        {
            get { return GUI.drawn.AsReadOnly(); }
        }

        public static void AddScene(string name, Action build)
        {
            int index = sceneNames.IndexOf(name);
            if (index >= 0)
            {
                sceneBuilders[index] = build;
                return;
            }
            sceneNames.Add(name);
            sceneBuilders.Add(build);
        }

        /// <summary>Empties the world and starts the clock, input and log afresh, with the saved values from prefsPath.</summary>
        public static void Reset(string prefsPath)
        {
            Clear();
            loadedLevel = -1;
            pendingLevel = null;
            frame = 0;
            now = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.touchList = new Touch[0];
            Input.acceleration = new Vector3(0f, 0f, 0f);
            inputByFrame.Clear();
            Application.platform = RuntimePlatform.WindowsPlayer;
            AudioListener.Reset();
            Random.Reset();
            GUI.drawn.Clear();
            Log.Clear();
            PlayerPrefs.Open(prefsPath);
        }

        /// <summary>Loads a registered scene at once.</summary>
        public static void Load(string name)
        {
            Application.LoadLevel(name);
            if (pendingLevel.HasValue)
            {
                LoadNow(pendingLevel.Value);
            }
        }

        /// <summary>A GameObject kept out of the scene: never found, updated or drawn, only cloned.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        private static void Schedule(int frameNumber, Action action)
        {
            List<Action> list;
            if (!inputByFrame.TryGetValue(frameNumber, out list))
            {
                inputByFrame[frameNumber] = list = new List<Action>();
            }
            list.Add(action);
        }

        /// <summary>Down in the next frame, up in the one after.</summary>
        public static void Key(KeyCode key)
        {
            Hold(key);
            Schedule(frame + 2, () => { Input.held.Remove(key); Input.up.Add(key); });
        }

        public static void Hold(KeyCode key)
        {
            Schedule(frame + 1, () => { Input.held.Add(key); Input.down.Add(key); });
        }

        public static void Release(KeyCode key)
        {
            Schedule(frame + 1, () => { Input.held.Remove(key); Input.up.Add(key); });
        }

        /// <summary>A click at a point on screen (GUI coordinates), taken in the next frame's OnGUI.</summary>
        public static void Click(float x, float y)
        {
            GUI.click = new Vector2(x, y);
        }

        public static void Type(string text)
        {
            GUI.typed = text;
        }

        /// <summary>A finger held at a point on screen (GUI coordinates) until Untouch.</summary>
        public static void Touch(float x, float y)
        {
            Input.touchList = new[] { new UnityEngine.Touch { position = new Vector2(x, Screen.height - y) } };
        }

        public static void Untouch()
        {
            Input.touchList = new Touch[0];
        }

        public static void Tilt(float x)
        {
            Input.acceleration = new Vector3(x, 0f, 0f);
        }

        public static void Platform(RuntimePlatform platform)
        {
            Application.platform = platform;
        }

        /// <summary>What a scene's UI button does.</summary>
        public static void Send(string objectName, string methodName)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Debug.LogError("no active object " + objectName);
                return;
            }
            go.SendMessage(methodName);
        }

        /// <summary>What the Inspector does: sets a public field on the object's first component that has it.</summary>
        public static void Set(string objectName, string fieldName, string value)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.InScene || go.name != objectName)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    FieldInfo field = c.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
                    if (field != null)
                    {
                        field.SetValue(c, Parse(field.FieldType, value));
                        return;
                    }
                }
            }
            Debug.LogError("no field " + fieldName + " on " + objectName);
        }

        private static object Parse(Type type, string text)
        {
            string[] parts = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            Func<int, float> number = i => float.Parse(parts[i], CultureInfo.InvariantCulture);
            if (type == typeof(Rect))
            {
                return new Rect(number(0), number(1), number(2), number(3));
            }
            if (type == typeof(Vector3))
            {
                return new Vector3(number(0), number(1), number(2));
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Live objects, one a line, with their positions and what the effects change.</summary>
        public static IEnumerable<string> Objects()
        {
            foreach (GameObject go in LiveObjects())
            {
                string line = go.name + " " + go.transform.position;
                Vector3 angles = go.transform.eulerAngles;
                if (angles.x != 0f || angles.y != 0f || angles.z != 0f)
                {
                    line += " rotation " + angles;
                }
                if (go.light != null)
                {
                    line += " light " + go.light.intensity.ToString("0.##", CultureInfo.InvariantCulture);
                }
                if (go.renderer != null)
                {
                    line += (go.renderer.visible ? " visible" : " not visible") + " offset " + go.renderer.material.GetTextureOffset("_MainTex");
                }
                yield return line;
            }
        }

        public static IEnumerable<string> Prefs()
        {
            return PlayerPrefs.Lines();
        }

        internal static void Print(string text)
        {
            Log.Add(text);
            if (Echo)
            {
                Console.WriteLine(text);
            }
        }

        internal static void Add(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.Live)
                {
                    yield return go;
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.on && !mb.destroyed && go.Live)
                {
                    yield return mb;
                }
            }
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (GameObject go in LiveObjects())
            {
                foreach (MonoBehaviour mb in Behaviours(go))
                {
                    if (mb.enabled)
                    {
                        yield return mb;
                    }
                }
            }
        }

        /// <summary>Awake (once) and OnEnable for the scripts of the tree that have just become live.</summary>
        internal static void Refresh(GameObject root)
        {
            if (loading)
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(root, tree);
            foreach (GameObject go in tree)
            {
                bool live = go.Live;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.on == live)
                    {
                        continue;
                    }
                    mb.on = live;
                    if (live)
                    {
                        if (!mb.awoken)
                        {
                            mb.awoken = true;
                            Call(mb, "Awake");
                        }
                        Call(mb, "OnEnable");
                    }
                }
            }
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Collect(go.transform.GetChild(i).gameObject, tree);
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (messages.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name)
                    {
                        found = m;
                        break;
                    }
                }
            }
            messages[key] = found;
            return found;
        }

        /// <summary>Calls a message if the script has it; an IEnumerator result runs as a coroutine; an exception is printed.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo method = FindMessage(mb.GetType(), name);
            if (method == null)
            {
                return false;
            }
            try
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { argument };
                IEnumerator routine = method.Invoke(mb, args) as IEnumerator;
                if (routine != null)
                {
                    StartRoutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + mb.GetType().Name + "." + name + ")");
            }
            return true;
        }

        private static void SendTo(GameObject go, string name, object argument)
        {
            foreach (MonoBehaviour mb in Behaviours(go))
            {
                Call(mb, name, argument);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
            return new Coroutine();
        }

        private static bool Advance(Routine routine)
        {
            routine.lastFrame = frame;
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + routine.owner.GetType().Name + " coroutine)");
                return false;
            }
            // Only WaitForSeconds delays the routine; any other yielded value resumes it on the
            // next frame. So yielding a coroutine does not wait for it to end, unlike Unity, which
            // waits until the yielded coroutine finishes.
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.wakeAt = now + (wait != null ? wait.seconds : 0f);
            return true;
        }

        internal static void ScheduleDestroy(Object obj, double at)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, at));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent here or in Clear, unlike Unity, which sends
        /// them to the scripts of a destroyed object and of an unloaded scene.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                obj.destroyed = true;
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(go, tree);
            go.transform.SetParentRaw(null);
            foreach (GameObject each in tree)
            {
                each.destroyed = true;
                foreach (Component c in each.components)
                {
                    c.destroyed = true;
                }
                objects.Remove(each);
            }
        }

        private static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            GUI.focus = null;
        }

        private static void LoadNow(int index)
        {
            Clear();
            pendingLevel = null;
            loadedLevel = index;
            Print("loaded scene " + sceneNames[index]);
            loading = true;
            try
            {
                sceneBuilders[index]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Refresh(go);
                }
            }
        }

        /// <summary>
        /// One frame of 0.02 s times Time.timeScale: input, Start, Update, coroutines, physics,
        /// visibility, LateUpdate, OnGUI, destroys, then a level load asked for during the frame.
        /// </summary>
        private static void Frame()
        {
            frame++;
            Input.down.Clear();
            Input.up.Clear();
            List<Action> inputs;
            if (inputByFrame.TryGetValue(frame, out inputs))
            {
                inputByFrame.Remove(frame);
                inputs.ForEach(action => action());
            }
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            // This advances a fixed 0.02 s per frame, even when timeScale is 0; Unity's
            // realtimeSinceStartup follows the real clock.
            Time.realtimeSinceStartup += Step;

            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (!mb.started)
                    {
                        mb.started = started = true;
                        Call(mb, "Start");
                    }
                }
            }
            Broadcast("Update");
            RunRoutines();
            // Physics runs after Update and the coroutines, while Unity moves bodies and sends
            // trigger and collision messages before Update.
            Physics();
            Visibility();
            Broadcast("LateUpdate");

            // OnGUI is called once a frame here; Unity calls it at least twice a frame, for layout
            // and repaint, plus once for each input event.
            GUI.drawn.Clear();
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started)
                {
                    GUI.BeginCall();
                    Call(mb, "OnGUI");
                }
            }
            GUI.click = null;
            GUI.typed = null;

            foreach (KeyValuePair<Object, double> due in destroys.ToArray())
            {
                if (due.Value <= now + 1e-6)
                {
                    destroys.Remove(due);
                    DestroyNow(due.Key);
                }
            }
            if (pendingLevel.HasValue)
            {
                LoadNow(pendingLevel.Value);
            }
        }

        private static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started)
                {
                    Call(mb, name);
                }
            }
        }

        private static void RunRoutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.Live)
                {
                    routines.Remove(routine);
                }
                else if (routine.lastFrame != frame && now + 1e-6 >= routine.wakeAt && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        /// <summary>A collider moves with a rigidbody on its object or on a parent.</summary>
        private static bool HasBody(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                if (t.gameObject.rigidbody != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Boxes are compared on position and size alone, ignoring rotation and scale, which Unity
        /// takes into account.
        /// </summary>
        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 sa = a.Size;
            Vector3 sb = b.Size;
            return Math.Abs(d.x) * 2 < sa.x + sb.x && Math.Abs(d.y) * 2 < sa.y + sb.y && Math.Abs(d.z) * 2 < sa.z + sb.z;
        }

        /// <summary>Bodies move by their velocity; boxes that start to overlap get OnTriggerEnter or OnCollisionEnter.</summary>
        private static void Physics()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in LiveObjects())
            {
                Rigidbody body = go.rigidbody;
                if (body != null)
                {
                    go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
                }
                Collider collider = (Collider)go.GetComponent(typeof(Collider));
                if (collider != null)
                {
                    colliders.Add(collider);
                }
            }
            bool[] moving = colliders.ConvertAll(HasBody).ToArray();
            HashSet<Tuple<Collider, Collider>> current = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if ((!moving[i] && !moving[j]) || !Overlap(a, b))
                    {
                        continue;
                    }
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    current.Add(pair);
                    if (touching.Contains(pair))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        SendTo(a.gameObject, "OnTriggerEnter", b);
                        SendTo(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        SendTo(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                        SendTo(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
            }
            touching = current;
        }

        /// <summary>A renderer is visible while it is between the Main Camera and 100 units ahead of it.</summary>
        private static void Visibility()
        {
            GameObject camera = GameObject.Find("Main Camera");
            foreach (GameObject go in LiveObjects())
            {
                Renderer renderer = go.renderer;
                if (renderer == null)
                {
                    continue;
                }
                float z = go.transform.position.z;
                bool visible = camera != null && z >= camera.transform.position.z && z <= camera.transform.position.z + 100f;
                if (visible != renderer.visible)
                {
                    renderer.visible = visible;
                    SendTo(go, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
                }
            }
        }
    }
}
