/*
 * Loads three clips from Resources at Start into static fields, so any script can call PlaySound
 * with a clip name and hear it through this object's AudioSource.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public static AudioClip extinguisherSound, heartSound, sataliteSound;
    static AudioSource audioSrc;
    void Start()
    {
        extinguisherSound = Resources.Load<AudioClip>("extinguisher");
        heartSound = Resources.Load<AudioClip>("HeartLoss");
        sataliteSound = Resources.Load<AudioClip>("sataliteboop");
        audioSrc = GetComponent<AudioSource>();

    }

    
    void Update()
    {
        
    }

    public static void PlaySound(string clip)
    {
        // Keys match the Resources paths loaded in Start; any other name plays nothing.
        switch (clip)
        {
            case "extinguisher":
                audioSrc.PlayOneShot(extinguisherSound);
                break;
            case "HeartLoss":
                audioSrc.PlayOneShot(heartSound);
                break;
            case "sataliteboop":
                audioSrc.PlayOneShot(sataliteSound);
                break;
        }
    }
}
