using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the life count and shows it on the Text on this object.
/// </summary>
public class Lives : MonoBehaviour
{
    public int startingLives; //Lives when game starts
    private int lifeCounter;
    private Text livesText;

    void Awake()
    {
        livesText = GetComponent<Text>();
        // Set in Awake, so GiveLife and TakeLife calls from Player's Start onward act on the
        // starting value.
        lifeCounter = startingLives;
    }

    void Update()
    {
        // Checked every frame, so any drop to zero or below loads the death screen on the next
        // Update.
        if (lifeCounter < 1) //Checks player lives in case they hit enemy, which would take away a life
        {
            SceneManager.LoadScene("You Died"); //If player lives drop below 1, they lose and load the You Died screen
        }
        livesText.text = "Lives: " + lifeCounter; //Life counter gets text and managing
    }

    public void GiveLife() //Function to give player a life if they hit a bone drop
    {
        lifeCounter++;
    }

    public void TakeLife() //Function to take player a life if they get hit by an enemy
    {
        lifeCounter--;
    }
}
