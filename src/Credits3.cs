using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the third credits screen when the button is pressed.
/// </summary>
public class Credits3 : MonoBehaviour
{
    //Function sets button commands to loads Credits 3 screen

    public void OnMouseButton()
    {
        SceneManager.LoadScene("Credits 3");
    }
}
