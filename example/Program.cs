/*
 * Runs the example as a text game. Main lists the scenes and hooks Build to sceneLoaded, then
 * loads the first scene. After that, each input line becomes a button click or a run of frames
 * with keys held, and the screen is printed after every line. Build lays out the objects of
 * whichever scene the engine has just switched to. Level gives both levels one layout and reuses a
 * HUD canvas that is still in the scene after the load. Scene changes happen only at the end of an
 * Engine.Frame, so a click always runs one frame before the screen is printed.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: plays the host's part. It makes each scene's objects, runs frames, takes typed
// commands and prints the screen as text.
static class Program
{
    static void Main()
    {
        // The invariant culture makes every printed number use a dot, which the tests' [\d.]+
        // patterns and float.Parse rely on.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The order here gives the build indices, so index 0 is "Start".
        SceneManager.buildList = new[] { "Start", "How to Play", "How to Play 2", "Credits 1", "Credits 2", "Credits 3", "Level 1", "Level 2", "Game Over", "You Died" };
        // SceneManager.Load raises this after it destroys the old scene's objects that are not
        // kept, so Build's new objects get Awake only in the following frame.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        // LoadScene only records the request; the Engine.Frame below makes the switch and so calls
        // Build.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Print();
        string line;
        // ReadLine gives null at the end of input, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Find returns the first object in scene order with exactly that name, and SendMessage
            // reaches all of its behaviours. The frame after it lets a LoadScene made by the
            // button take effect before printing.
            if (words.Length == 2 && words[0] == "click")
            {
                GameObject button = GameObject.Find(words[1]);
                if (button)
                {
                    button.SendMessage("OnMouseButton");
                    Engine.Frame();
                }
                else
                {
                    // No frame runs here, so the printed time stays the same.
                    Console.WriteLine($"no {words[1]} on the screen");
                }
            }
            else if (words.Length > 1 && words[0] == "step" && int.TryParse(words[1], out int frames) && words.Skip(2).All(k => Enum.IsDefined(typeof(KeyCode), k)))
            {
                // Input.last is copied from held only at the end of a frame, so a key held through
                // two step commands in a row is not a new press on the second one's first frame. A
                // step with no keys, or a click, between the two resets this.
                Input.held = words.Skip(2).Select(Enum.Parse<KeyCode>).ToHashSet();
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                // Clearing held makes the frames run by later clicks see no keys.
                Input.held.Clear();
            }
            else
            {
                Console.WriteLine($"unknown command: {line}");
            }
            Print();
        }
    }

    static void Print()
    {
        // Example header: "Level 1 at 1.02s". The time is the frame count times 0.02, and the
        // tests split the output into screens on this header.
        Console.WriteLine($"{SceneManager.GetActiveScene().name} at {Time.time:0.00}s");
        // Objects print in creation order. Prefabs made with inScene false are never in this list
        // and never print.
        foreach (GameObject obj in GameObject.scene)
        {
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            Text text = obj.GetComponent<Text>();
            CanvasGroup group = obj.GetComponent<CanvasGroup>();
            Vector3 p = obj.transform.position;
            // A sprite wins over a Text, and a Text over a CanvasGroup. Objects with none of
            // these, such as rootCanvas, the player's check points or the Flip markers, print
            // nothing. Example: "Ground (7.00, -1.00)".
            string shown = sprite ? $"({p.x:0.00}, {p.y:0.00}){(sprite.flipX ? " flipped" : "")}" : text ? $"\"{text.text}\"" : group ? $"alpha {group.alpha:0.00}" : null;
            if (shown != null)
            {
                Console.WriteLine($"  {obj.name} {shown}");
            }
        }
    }

    // Every scene has a Fade; menu buttons are objects named after their class with a Text of that name.
    static void Build(string scene)
    {
        new GameObject("Fade").AddComponent<CanvasGroup>().gameObject.AddComponent<Fade>();
        // Start and the levels return early and so get no Back button. Every other scene falls
        // through and gets one: "You Died" and "Credits 3" get only Fade and Back.
        switch (scene)
        {
            case "Start":
                Button<Start>();
                Button<HowtoPlay>();
                Button<Credits1>();
                return;
            case "Level 1":
            case "Level 2":
                Level();
                return;
            case "How to Play":
                Button<HowtoPlay2>();
                break;
            case "Credits 1":
                Button<Credits2>();
                break;
            case "Credits 2":
                Button<Credits3>();
                break;
            case "Game Over":
                new GameObject("GameOver").AddComponent<GameOver>();
                break;
        }
        Button<Back>();
    }

    static void Button<T>() where T : MonoBehaviour, new()
    {
        // The object's name matches the class, so "click HowtoPlay" finds it, and its Text prints
        // as "HowtoPlay".
        GameObject button = new GameObject(typeof(T).Name);
        button.AddComponent<T>();
        button.AddComponent<Text>().text = typeof(T).Name;
    }

    // Both levels share one layout, set as the editor's inspector would.
    static void Level()
    {
        // Only kept objects survive a scene load, so if rootCanvas is found here, Level 2 reuses
        // the Level 1 HUD with its counts instead of making a second one.
        GameObject canvas = GameObject.Find("rootCanvas");
        if (!canvas)
        {
            canvas = new GameObject("rootCanvas");
            Child(canvas, "Lives", 0, 0).AddComponent<Text>().gameObject.AddComponent<Lives>().startingLives = 3;
            Child(canvas, "Score", 0, 0).AddComponent<Text>().gameObject.AddComponent<Score>();
        }
        GameObject dog = Box("Player", 0, 0, 1, 1, "Respawn");
        dog.AddComponent<Rigidbody2D>();
        dog.AddComponent<AudioSource>();
        Player player = dog.AddComponent<Player>();
        dog.AddComponent<Coin>().coinSound = new AudioClip { name = "coin" };
        dog.AddComponent<Bone>().boneSound = new AudioClip { name = "bone" };
        dog.AddComponent<Hurt>().hurtSound = new AudioClip { name = "hurt" };
        player.rootCanvas = canvas;
        // The check points sit on the 1×1 box's edges. groundCheck at y -0.5 touches Ground, whose
        // top is at -1 + 0.5 = -0.5.
        player.groundCheck = Child(dog, "groundCheck", 0, -0.5f).transform;
        player.wallCheckR = Child(dog, "wallCheckR", 0.5f, 0).transform;
        player.wallCheckL = Child(dog, "wallCheckL", -0.5f, 0).transform;
        // 1 << 8 is 256, the bit for layer 8. Only Ground and the two walls get that layer, and
        // OverlapCircle skips colliders whose layer bit is not in the mask.
        player.whatIsGround = 1 << 8;
        Box("Ground", 7, -1, 24, 1).layer = 8;
        Box("WallL", -3.5f, 1, 1, 4).layer = 8;
        Box("WallR", 17.5f, 1, 1, 4).layer = 8;
        // Because one side is a trigger, the overlap sends OnTriggerEnter2D to both objects
        // instead of OnCollisionEnter2D.
        Trigger(Box("Coin", 2, 0, 0.5f, 0.5f, "Coin"));
        Trigger(Box("Bone", 4, 0, 0.5f, 0.5f, "Bone"));
        Trigger(Box("Flip2", 6.5f, 0, 0.2f, 0.2f, "Flip2", false));
        Trigger(Box("Flip", 9.5f, 0, 0.2f, 0.2f, "Flip", false));
        SpawnDrop spawner = Trigger(Box("Spawner", 12, 0, 1, 1, "Untagged", false)).gameObject.AddComponent<SpawnDrop>();
        Trigger(Box("Exit", 15, 0, 0.5f, 0.5f, "Exit"));
        // The enemy is not a trigger, so touching the player sends OnCollisionEnter2D to both.
        Box("Enemy", 8, 0, 1, 1, "Enemy").AddComponent<Enemy>().speed = 1;
        // With inScene false this is a prefab: it gets no frames or overlaps and is never printed.
        // Only its Instantiate copies, named "Drop(Clone)", appear.
        GameObject drop = Box("Drop", 0, 0, 0.5f, 0.5f, "Enemy", true, false);
        EnemyDrop falling = drop.AddComponent<EnemyDrop>();
        falling.speed = 1.5f;
        // The field points at its own object, so Instantiate remaps it to each copy. The spawner,
        // which is not copied, keeps the prefab.
        falling.drop = drop;
        spawner.drop = drop;
        spawner.myTime = 1;
        spawner.myRepeat = 4;
        spawner.posX = 12;
        spawner.posY = 4;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        // localPosition is relative to the parent, so the child's position follows the parent from
        // then on.
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool sprite = true, bool inScene = true)
    {
        // The object is already in the scene list when tag is set, since the constructor adds it.
        GameObject box = new GameObject(name, inScene) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        // Size is the full width and height; Overlaps compares centre distances with half the
        // summed sizes.
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        if (sprite)
        {
            box.AddComponent<SpriteRenderer>();
        }
        return box;
    }

    static Collider2D Trigger(GameObject box)
    {
        Collider2D collider = box.GetComponent<Collider2D>();
        collider.isTrigger = true;
        return collider;
    }
}
