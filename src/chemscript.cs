/*
 * Removes its own object half a second after it appears, so each puff the player leaves lasts only
 * briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chemscript : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(chemekill());
        
    }

    
    void Update()
    {
        
    }

    IEnumerator chemekill()
    {
        yield return new WaitForSeconds (0.5f);
        Destroy(this.gameObject);
    }
}
