using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score and shows it on the Text on this object.
/// </summary>
public class Score : MonoBehaviour
{
    public int startingScore; //Score when game starts
    public int scoreCounter;
    private Text scoreText;

    void Start()
    {
        scoreText = GetComponent<Text>();
        // Set in Start, so coins collected before this runs would be overwritten.
        scoreCounter = startingScore;
    }

    void Update()
    {

        scoreText.text = "Score: " + scoreCounter; //Score counter gets text and managing

    }

    public void GetCoin() //Adds to score when coin is added
    {

        scoreCounter++;

    }
}
