using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the second credits screen when the button is pressed.
/// </summary>
public class Credits2 : MonoBehaviour
{
    //Function sets button commands to loads Credits 2 screen
    public void OnMouseButton()
    {
        SceneManager.LoadScene("Credits 2");
    }
}
