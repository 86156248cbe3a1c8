/*
 * On start, looks up the object named rootCanvas and destroys it.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    void Start()
    {
        Destroy(GameObject.Find("rootCanvas"));
    }
}
