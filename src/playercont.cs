/*
 * Drives the ship: the up key adds thrust and drops a puff, left and right spin it for 0.14
 * seconds, and coroutines decay speed and end spins. Touching a fixit tag swaps the package
 * sprites and sets gohome, which the satalite script reads and which lets a home tag load the next
 * build index. Asteroid tags cost the one heart, then reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class playercont : MonoBehaviour
{
    public float movinspeed = 0f;
    public float rotatespeed = 0f;
    public bool turnin;
    public bool moved;
    public GameObject chemtrail;
    public Transform extinguishpoint;
    public bool heartleft;
    public GameObject heart;
    public GameObject withpackage;
    public GameObject withoutpackage;
    public bool gohome;
    
    void Start()
    {
        heartleft = true;
        withpackage.gameObject.SetActive(true);
        withoutpackage.gameObject.SetActive(false);
    }

    void Update()
    {
        // Rotate and Translate take per-frame amounts, so speed depends on frame rate; a
        // movinspeed of 0.12 moves 0.12 units each frame along local up.
        this.transform.Rotate(0, 0, rotatespeed);
        this.transform.Translate(0, movinspeed, 0);

        // movinspeed is clamped at zero below, so this holds every frame and a decay coroutine
        // starts each frame.
        if (movinspeed >= 0)
        {
            StartCoroutine(movinstop());
        }

        if (Input.GetKeyDown("up"))
        {
            movinspeed = movinspeed + 0.12f;
            moved = true;
            Instantiate(chemtrail, extinguishpoint.position, extinguishpoint.rotation);
            SoundManagerScript.PlaySound("extinguisher");
        }
        if (movinspeed <= 0)
        {
            movinspeed = 0f;
        }

        // turnin blocks a second turn key until turninstop clears it, so each press turns 5
        // degrees per frame for 0.14 seconds.
        if (Input.GetKeyDown("left") && !turnin)
        {
            rotatespeed = 5f;
            turnin = true;

            StartCoroutine(turninstop());
        }

        if (Input.GetKeyDown("right") && !turnin)
        {
            rotatespeed = -5f;
            turnin = true;

            StartCoroutine(turninstop());
        }

        





    }

    IEnumerator movinstop()
    {
        yield return new WaitForSeconds(0.4f);
       
        moved = false;
        if(movinspeed >= 0)
        {
            // Each finished coroutine cuts speed by 5%: 0.12 becomes 0.114.
            movinspeed = movinspeed * 0.95f;
            Debug.Log("stoping");
        }
        
    }
    IEnumerator turninstop()
    {
        Instantiate(chemtrail, extinguishpoint.position, extinguishpoint.rotation);
        yield return new WaitForSeconds(0.14f);
        

        turnin = false;
        rotatespeed = 0f;
        
        Debug.LogWarning("notspin");
    }


    void OnTriggerEnter2D(Collider2D hit)
    {
        if(hit.gameObject.tag == "home" && gohome)
        {
            int currentScene = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene(currentScene + 1);
            Debug.Log("nextscene?");
        }

        if(hit.gameObject.tag == "fixit")
        {
            SoundManagerScript.PlaySound("sataliteboop");
            withpackage.gameObject.SetActive(false);
            withoutpackage.gameObject.SetActive(true);
            gohome = true;
        }
         
        if(hit.gameObject.tag == "astroid")
        {

            SoundManagerScript.PlaySound("HeartLoss");
            // The first asteroid hit hides the heart; the second reloads the current scene.
            if (heartleft)
            {
                heart.gameObject.SetActive(false);
                heartleft = false;

            }
            else
            {
                int currentScene = SceneManager.GetActiveScene().buildIndex;
                SceneManager.LoadScene(currentScene);
            }
        }
    }
}
