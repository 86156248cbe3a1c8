/*
 * Swings the object left and right around its spawn point and mirrors its sprite on entering
 * triggers tagged Flip or Flip2.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private SpriteRenderer catSpriteRenderer;
    public float delta = 1.5f;
    public float speed = 0.05f;
    private Vector3 startPos;

    private void Awake()
    {
        // Captured once so that the swing stays centred on the spawn point.
        startPos = transform.position;
        catSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        Vector3 v = startPos;
        // The offset runs from -delta to +delta. With speed 0.05, one full swing takes 2π/0.05,
        // about 126 seconds.
        v.x += delta * Mathf.Sin(Time.time * speed);
        transform.position = v;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (catSpriteRenderer != null)
        {
            if (other.tag == "Flip")
            {
                catSpriteRenderer.flipX = true;
            }

            if (other.tag == "Flip2")
            {
                catSpriteRenderer.flipX = false;
            }
        }

    }
}
