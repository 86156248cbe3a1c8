using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles movement, ground and wall jumps, pickups, enemy hits and level exits for the player.
/// </summary>
public class Player : MonoBehaviour
{

    public GameObject player;
    public float speed = 1f; //Player left and right speed
    public float jumpPower = 100f; //Player jump height
    public GameObject rootCanvas;
    private SpriteRenderer dogSpriteRenderer;

    //Box checks for collision detection 
    public Transform groundCheck; 
    public Transform wallCheckR;
    public Transform wallCheckL; 
    public LayerMask whatIsGround; 
    private float groundRadius = 0.01f;
    private float wallRRadius = 0.01f; 
    private float wallLRadius = 0.01f; 
    
    //Jump checks
    public int jumpCount; 
    public int maxJumps = 1; 
    public bool grounded; 
    public bool touchingRWall;
    public bool touchingLWall;

    //Other scripts accessed
    private Lives lifeSystem;
    private Score scoreSystem;

    private void Start()
    {
        // Starting with a full count lets the first jump work before any ground check has run.
        jumpCount = maxJumps; //Max jumps for double jump pickup
        dogSpriteRenderer = GetComponent<SpriteRenderer>(); //Sets dog sprite that can be manipulated
        // Keeps the HUD canvas across level loads, so lives and score persist between scenes.
        DontDestroyOnLoad(rootCanvas); //Root objects are never destroyed 
        // Lives and Score are looked up once, so they must exist when the player starts.
        lifeSystem = FindObjectOfType<Lives>();
        scoreSystem = FindObjectOfType<Score>();
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void Update()
    {

        // Rotation is reset every frame so physics collisions never tip the sprite over.
        transform.rotation = Quaternion.identity;

        //Flips dog sprite when moving left
        if (dogSpriteRenderer != null)
        {
            // Only key presses flip the sprite, so releasing a key keeps the last facing.
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                dogSpriteRenderer.flipX = true;
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                dogSpriteRenderer.flipX = true;
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                dogSpriteRenderer.flipX = false;
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                dogSpriteRenderer.flipX = false;
            }
        }

        //Jump restrictions on floor
        if (grounded && Input.GetKeyDown(KeyCode.UpArrow))
        {

            // Cleared at once so the later checks in this frame treat the player as airborne.
            grounded = false;

            if (jumpCount > 0)
            {
                Jump();
            }
        }

        //Player can jump again if grounded
        if (grounded)
        {
            // Landing restores the full jump count.
            jumpCount = maxJumps;
        }

        //Jump restriction when player touches left walls
        if (touchingLWall)
        {
            // The !grounded check stops a ground jump from firing a second wall jump in the same
            // frame.
            if (Input.GetKeyDown(KeyCode.UpArrow) && jumpCount > 0 && !grounded)
            {
                Jump();
                // The sideways nudge pushes the player off the left wall to the right.
                transform.Translate(0.15f, Time.deltaTime, 0, Space.Self);

            }

            // Touching a wall keeps refilling jumps, so the player can keep climbing it.
            jumpCount = maxJumps;

        }

        //Jump restriction when player touches right walls
        if (touchingRWall)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow) && jumpCount > 0 && !grounded)
            {
                Jump();
                // The nudge pushes off the right wall to the left.
                transform.Translate(-0.15f, Time.deltaTime, 0, Space.Self);

            }

            jumpCount = maxJumps;

        }
    }

    private void Jump() //Player jump function
    {
        // Force is added to the current velocity, so falling speed reduces how high the jump goes.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpPower)); //Player jump power
        jumpCount--;

    }
    private void FixedUpdate() //Calls functions at set intervals
    {
        //These boxs check for collision (Whether a player is on the ground and/or walls)
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
        // All three checks use the same ground layers, so walls must be on a layer in
        // whatIsGround.
        touchingRWall = Physics2D.OverlapCircle(wallCheckR.position, wallRRadius, whatIsGround);
        touchingLWall = Physics2D.OverlapCircle(wallCheckL.position, wallLRadius, whatIsGround);

        //Left and right movement
        float x = Input.GetAxisRaw("Horizontal");
        // Horizontal speed is replaced outright, leaving vertical velocity to gravity and jumps.
        GetComponent<Rigidbody2D>().velocity = new Vector2(x * speed, GetComponent<Rigidbody2D>().velocity.y);

    }

    private void OnTriggerEnter2D(Collider2D other) //Collision functions for player trigger boxs
    {
        if (other.tag == "Exit")
        {

            // Moves to the next scene in build order, so levels must be listed in sequence.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1); //Loads next scene if player touches an Exit object

        }

        if (other.tag == "Coin")
        {

            Destroy(other.gameObject); //Destroys/Removes collected coin objects
            // Each coin is removed on pickup, so it counts only once.
            scoreSystem.GetCoin();

        }

        if (other.tag == "Bone")
        {


            Destroy(other.gameObject); //Destroys/Removes collected bone objects
            lifeSystem.GiveLife();

        }
    }

    private void OnCollisionEnter2D(Collision2D other) //Collision function for player solid colliders
    {
        if (other.collider.tag == "Enemy")
        {

            // Each new contact with an enemy costs one life; staying in contact does not.
            lifeSystem.TakeLife();

        }
    }

    /// <summary>
    /// Subscribed to SceneManager.sceneLoaded in Start.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "You Died")
        {
            Destroy(rootCanvas); //Root objects set to never destroy, but player can always die and the canvas will become destroyed in this case, when they die/load You Died screen
        }
    }
}
