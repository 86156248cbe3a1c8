/*
 * Plays the hurt clip at this object's position when a solid collision involves a collider tagged
 * Enemy.
 */
using UnityEngine;

public class Hurt : MonoBehaviour
{
    public AudioClip hurtSound;
    public AudioSource audioHurt;

    void Start()
    {

        audioHurt = GetComponent<AudioSource>();

    }

    void GetHurt()
    {
        AudioSource.PlayClipAtPoint(hurtSound, transform.position);

    }

    private void OnCollisionEnter2D(Collision2D other)
    { 
        // Only non-trigger collisions reach this handler.
        if ( other.collider.tag == "Enemy")
        {

            GetHurt();
        }

    }
}
