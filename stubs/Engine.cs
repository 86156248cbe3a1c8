// Stand-in for the Unity engine: scene loading and the host's frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // host: runs one frame
        public static void Frame()
        {
            Time.frame++;
            Each(b => !b.awoken, b =>
            {
                b.awoken = true;
                b.Call("Awake");
            });
            Each(b => !b.started, b =>
            {
                b.started = true;
                b.Call("Start");
            });
            Each(b => b.started, b => b.Call("FixedUpdate"));
            foreach (Rigidbody2D body in Parts<Rigidbody2D>())
            {
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            Touch();
            Each(b => true, b =>
            {
                for (int i = 0; i < b.invokes.Count; i++)
                {
                    (string method, float due, float repeat) = b.invokes[i];
                    if (Time.time >= due - 0.001f)
                    {
                        b.invokes[i] = (method, due + repeat, repeat);
                        b.Call(method);
                    }
                }
            });
            foreach (GameObject due in GameObject.scene.Where(g => g.dueDestroy <= Time.time + 0.001f).ToList())
            {
                Object.Destroy(due);
            }
            Each(b => b.started, b => b.Call("Update"));
            Each(b => true, b =>
            {
                foreach ((IEnumerator routine, int frame) in b.routines.ToList())
                {
                    if (frame < Time.frame && !routine.MoveNext())
                    {
                        b.routines.Remove((routine, frame));
                    }
                }
            });
            SceneManager.Load();
            Input.last = new HashSet<KeyCode>(Input.held);
        }

        // Each pair of colliders that overlaps now and did not last frame gets a trigger or collision message on both sides.
        static void Touch()
        {
            List<Collider2D> colliders = Parts<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    (Collider2D, Collider2D) pair = (colliders[i], colliders[j]);
                    if (colliders[i].Overlaps(colliders[j]) && now.Add(pair) && !touching.Contains(pair))
                    {
                        entered.Add(pair);
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            if (!self.gameObject)
            {
                return;
            }
            if (self.isTrigger || other.isTrigger)
            {
                self.gameObject.SendMessage("OnTriggerEnter2D", other);
            }
            else
            {
                self.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
            }
        }

        static List<T> Parts<T>() where T : Component => GameObject.scene.Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

        static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> act)
        {
            foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.gameObject && which(behaviour))
                {
                    act(behaviour);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] buildList = new string[0]; // host: the scene names in build order
        static int pending = -1;
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => pending = Array.IndexOf(buildList, sceneName);

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => active;

        // At the end of a frame: objects not kept go, the scene changes and sceneLoaded is raised.
        internal static void Load()
        {
            if (pending < 0)
            {
                return;
            }
            foreach (GameObject obj in GameObject.scene.Where(g => !g.Kept).ToList())
            {
                Object.Destroy(obj);
            }
            active = new Scene { name = buildList[pending], buildIndex = pending };
            pending = -1;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
