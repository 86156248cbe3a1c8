/*
 * Plays the coin clip at this object's position whenever its trigger meets a collider tagged Coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{

    public AudioClip coinSound;
    public AudioSource audioCoin;


    void Start()
    {

        audioCoin = GetComponent<AudioSource>();
    }
    
    void Collected()
    {
        AudioSource.PlayClipAtPoint(coinSound, transform.position);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        // The tag comparison is exact and case-sensitive, so any other tag is ignored.
        if (other.tag == "Coin")
        {
            Collected();
        }

    }
}
