using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Returns to the start screen when the button is pressed.
/// </summary>
public class Back : MonoBehaviour
{
    //Function sets button commands to go back to start screen
    public void OnMouseButton()
    {
        SceneManager.LoadScene("Start");
    }
}
