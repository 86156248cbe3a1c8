using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the first level when the button is pressed.
/// </summary>
public class Start : MonoBehaviour
{
    //Function sets button commands to loads first level
    public void OnMouseButton()
    {
        SceneManager.LoadScene("Level 1");
    }

}
