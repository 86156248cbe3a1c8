/*
 * Spawns copies of drop at (posX, posY, posZ): first after myTime seconds, then every myRepeat
 * seconds, and again on each Respawn-tagged trigger.
 */
using UnityEngine;

public class SpawnDrop : MonoBehaviour
{
    public float myTime;
    public float myRepeat;
    public GameObject drop;
    public float posX;
    public float posY;
    public float posZ;

    void Start()
    {

        // The method is looked up by its name string, so the name must match spawnDropPlease
        // exactly.
        InvokeRepeating("spawnDropPlease", myTime, myRepeat);

    }

    void spawnDropPlease()
    {

        Instantiate(drop, new Vector3(posX, posY, posZ), Quaternion.identity);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Respawn")
        {

            spawnDropPlease();
        }
    }
}
