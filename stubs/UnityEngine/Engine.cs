// Stand-in for the Unity engine's player loop: the scene's objects, the messages sent to scripts by
// name, trigger contacts, coroutines and the end-of-frame destroys. Not Unity: the host calls Load
// to start a fresh scene and Frame to run one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<string> labels = new List<string>();
        static List<IEnumerator> endOfFrame = new List<IEnumerator>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>This frame's GUI labels.</summary>
        public static IReadOnlyList<string> Labels => labels;

        /// <summary>Empties the scene and starts all static state afresh, with prefs kept in prefsPath.</summary>
        public static void Load(string prefsPath, int width = 1080, int height = 2340)
        {
            roots.Clear();
            doomed.Clear();
            labels.Clear();
            endOfFrame.Clear();
            touching.Clear();
            Screen.width = width;
            Screen.height = height;
            Time.time = 0;
            Input.mousePosition = Vector3.zero;
            Input.down = false;
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 1;
            PlayerPrefs.Load(prefsPath);
            Social.localUser = new LocalUser();
            Social.boards.Clear();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
        }

        /// <summary>Keeps the object out of the scene, as a prefab to clone.</summary>
        public static void MakePrefab(GameObject prefab) => roots.Remove(prefab);

        /// <summary>Every object of the scene, parents before their children, inactive ones included.</summary>
        public static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToList())
            {
                Collect(root, all);
            }
            return all;
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.transform.children)
            {
                Collect(child.gameObject, all);
            }
        }

        /// <summary>A touch at a screen pixel, then one frame.</summary>
        public static void Touch(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = true;
            Frame();
        }

        public static void Frame()
        {
            List<GameObject> objects = All();
            ForEach(objects, m => !m.awoken, m => { m.awoken = true; Send(m, "Awake"); });
            Triggers(objects);
            ForEach(objects, m => m.enabled && !m.started, m => { m.started = true; Send(m, "Start"); });
            ForEach(objects, m => m.enabled && m.started, m => Send(m, "Update"));
            labels.Clear();
            ForEach(objects, m => m.enabled && m.started, m => Send(m, "OnGUI"));
            List<IEnumerator> waiting = endOfFrame;
            endOfFrame = new List<IEnumerator>();
            waiting.ForEach(Resume);
            foreach (GameObject g in doomed)
            {
                Remove(g);
            }
            doomed.Clear();
            Time.time += Time.deltaTime;
            Input.down = false;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                endOfFrame.Add(routine);
            }
        }

        /// <summary>Calls each script of an active object that passes the test, checking as it goes.</summary>
        static void ForEach(List<GameObject> objects, System.Func<MonoBehaviour, bool> test, System.Action<MonoBehaviour> call)
        {
            foreach (GameObject g in objects)
            {
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy && test(m))
                    {
                        call(m);
                    }
                }
            }
        }

        static void Send(MonoBehaviour target, string message, params object[] args)
        {
            System.Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = messages[(type, message)] =
                    type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(target, args);
        }

        /// <summary>OnTriggerEnter to both objects when two enabled box colliders begin to overlap on x and y.</summary>
        static void Triggers(List<GameObject> objects)
        {
            List<BoxCollider> colliders = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    if (System.Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && System.Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Enter(a.gameObject, b);
                            Enter(b.gameObject, a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Enter(GameObject g, Collider other) =>
            ForEach(new List<GameObject> { g }, m => m.enabled, m => Send(m, "OnTriggerEnter", other));

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            roots.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
        }
    }
}
