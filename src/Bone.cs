/*
 * Plays the bone clip at this object's position whenever its trigger meets a collider tagged Bone.
 */
using UnityEngine;

public class Bone : MonoBehaviour
{

    public AudioClip boneSound;
    public AudioSource audioBone;


    void Start()
    {

        audioBone = GetComponent<AudioSource>();
    }

    void Collected()
    {
        // The clip plays from a temporary source, so it can outlive this object.
        AudioSource.PlayClipAtPoint(boneSound, transform.position);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Bone")
        {
            Collected();
        }

    }
}
