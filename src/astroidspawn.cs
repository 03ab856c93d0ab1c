/*
 * Spawns copies of the astroid prefab at the spawn point's position and rotation, one per
 * bouramaketime seconds, using canspawn as a gate that the coroutine reopens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class astroidspawn : MonoBehaviour
{

    public Transform astriodspawnpoint;
    public GameObject astroid;

    public bool creatin;
    public bool canspawn;

 
    public float bouramaketime;


    void Start()
    {
        creatin = true;
        canspawn = true;
    }

    
    void Update()
    {

        // One asteroid is made, then no more until boutamake sets canspawn
        // back after bouramaketime seconds.
        if (canspawn)
        {
            creat();
            StartCoroutine(boutamake());
            canspawn = false;
        }
        
    }

    IEnumerator boutamake()
    {
        yield return new WaitForSeconds(bouramaketime);

        canspawn = true;
    }
    void creat()
    {
       
        // Each spawn copies the spawn point's rotation too, yet asteroid sets its own leftward
        // velocity in Start.
        Instantiate(astroid, astriodspawnpoint.position, astriodspawnpoint.rotation);
    }
   
}
