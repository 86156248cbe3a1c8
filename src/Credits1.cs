using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the first credits screen when the button is pressed.
/// </summary>
public class Credits1 : MonoBehaviour
{
    //Function sets button commands to loads Credits 1 screen
    public void OnMouseButton()
    {
        SceneManager.LoadScene("Credits 1");
    }
}
