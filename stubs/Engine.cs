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
            // Awake waits for the next frame here, unlike Unity, which calls it as soon as the
            // component is added.
            Each("Awake", 0, 1);
            Each("Start", 1, 2);
            // FixedUpdate runs exactly once a frame here; Unity may run it zero or several times
            // per frame.
            Each("FixedUpdate", 2, 2);
            foreach (Rigidbody2D body in GameObject.All<Rigidbody2D>())
            {
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            Touch();
            foreach (MonoBehaviour b in GameObject.All<MonoBehaviour>())
            {
                for (int i = 0; i < b.invokes.Count && b.gameObject; i++)
                {
                    (string method, float due, float repeat) = b.invokes[i];
                    if (Time.time >= due - 0.001f)
                    {
                        b.invokes[i] = (method, due + repeat, repeat);
                        b.Call(method);
                    }
                }
            }
            foreach (GameObject due in GameObject.scene.Where(g => g.dueDestroy <= Time.time + 0.001f).ToList())
            {
                Object.Destroy(due);
            }
            Each("Update", 2, 2);
            foreach (MonoBehaviour b in GameObject.All<MonoBehaviour>())
            {
                foreach ((IEnumerator routine, int frame) in b.routines.ToList())
                {
                    // The yielded value is ignored, so every yield waits one frame, unlike Unity,
                    // where WaitForSeconds waits that long.
                    if (b.gameObject && frame < Time.frame && !routine.MoveNext())
                    {
                        b.routines.Remove((routine, frame));
                    }
                }
            }
            SceneManager.Load();
            Input.last = new HashSet<KeyCode>(Input.held);
        }

        // Each pair of colliders that overlaps now and did not last frame gets a trigger or collision message on both sides.
        static void Touch()
        {
            List<Collider2D> all = GameObject.All<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = all.SelectMany((a, i) => all.Skip(i + 1).Where(a.Overlaps).Select(b => (a, b))).ToHashSet();
            // Only enter messages are sent, never stay or exit ones, and pairs without any
            // Rigidbody2D get them too. Unity needs a Rigidbody2D on one side and also sends stay
            // and exit messages.
            foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching = now;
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

        // Sends the message to the behaviours at that stage (0 new, 1 awoken, 2 started), moving them on.
        static void Each(string message, int stage, int next)
        {
            foreach (MonoBehaviour behaviour in GameObject.All<MonoBehaviour>().Where(b => b.stage == stage))
            {
                if (behaviour.gameObject)
                {
                    behaviour.stage = next;
                    behaviour.Call(message);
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
