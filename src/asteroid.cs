/*
 * Flies left at speed units per second and removes itself when it touches a Player or wall tag, or
 * after ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class asteroid : MonoBehaviour
{
    public float speed = 10f;
    Rigidbody2D rb;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(-speed, 0);

        StartCoroutine(boutakill());
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player" || hit.gameObject.tag == "wall")
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The ten-second lifetime ends asteroids that hit nothing.
    /// </summary>
    IEnumerator boutakill()
    {
        yield return new WaitForSeconds(10);
        Destroy(this.gameObject);
    }
}
