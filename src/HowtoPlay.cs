using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the first how-to-play page when the button is pressed.
/// </summary>
public class HowtoPlay : MonoBehaviour
{
    //Function sets button commands to loads How to Play screen
    public void OnMouseButton()
    {
        SceneManager.LoadScene("How to Play");
    }
}
