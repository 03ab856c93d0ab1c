/*
 * Keeps a single instance alive across scene loads; any later copy destroys its own object in
 * Awake.
 */
using UnityEngine;

public class BGSoundScript : MonoBehaviour
{
    void Start()
    {

    }


    private static BGSoundScript instance = null;
    public static BGSoundScript Instance
    {
        get {  return instance; }
    }
    private void Awake()
    {
        // The first copy to wake claims instance, so scene reloads keep the original.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
