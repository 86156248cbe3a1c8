using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Opens the second how-to-play page when the button is pressed.
/// </summary>
public class HowtoPlay2 : MonoBehaviour
{
    //Function sets button commands to loads How to Play 2 screen
    public void OnMouseButton()
    {
        SceneManager.LoadScene("How to Play 2");
    }
}
