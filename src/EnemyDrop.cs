/*
 * Moves the object down in world space at speed units per second and destroys drop after myDelay
 * seconds.
 */
using UnityEngine;

public class EnemyDrop : MonoBehaviour
{
    public float speed = 0.3f;
    public float myDelay = 3f;
    public GameObject drop;


    void Update()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime, Space.World);
        Destroy(drop, myDelay);
    }
}
