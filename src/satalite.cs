/*
 * Shows the broken sprite until the player's gohome flag turns on, then shows the fixed one; it
 * looks up the player every frame.
 */
using UnityEngine;

public class satalite : MonoBehaviour
{
    public GameObject fixedup;
    public GameObject brokedown;
    void Start()
    {
        brokedown.gameObject.SetActive(true);
        fixedup.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (FindObjectOfType<playercont>().gohome)
        {
            brokedown.gameObject.SetActive(false);
            fixedup.gameObject.SetActive(true);
        }
    }
}
