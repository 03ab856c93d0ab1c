using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class astroidspawn : MonoBehaviour
{

    public Transform astriodspawnpoint;
    public GameObject astroid;

    public bool creatin;
    public bool otherbool;

 
    public float bouramaketime;


    void Start()
    {
        creatin = true;
        otherbool = true;
    }

    
    void Update()
    {

        // otherbool gates spawning: one asteroid is made, then no more until boutamake sets it
        // back after bouramaketime seconds.
        if (otherbool)
        {
            creat();
            StartCoroutine(boutamake());
            otherbool = false;
        }
        
    }

    IEnumerator boutamake()
    {
        yield return new WaitForSeconds(bouramaketime);

        otherbool = true;
    }
    void creat()
    {
       
        Instantiate(astroid, astriodspawnpoint.position, astriodspawnpoint.rotation);
    }
   
}
