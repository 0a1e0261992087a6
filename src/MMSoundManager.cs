/*
 * Main-menu audio singleton built on one AudioSource. Instance is set in Start, not Awake, so
 * calls made before its Start find no instance. The two background methods replace the clip with
 * BGSounds entry 0 or 1 and restart it. Clicks and typing play as overlapping one-shots, typing
 * with a random clip at 0.5 to 0.9 volume.
 */
using UnityEngine;

public class MMSoundManager : MonoBehaviour

{
    AudioSource source;
    public AudioClip[] BGSounds;
    public static MMSoundManager Instance;
    public AudioClip clickSound;
    public AudioClip[] typingSound; 

    // Start is called before the first frame update
    void Start()
    {
        Instance = this; 
        source = GetComponent<AudioSource>();
    }
 
    public void PlayMMSound()
    {
        source.clip = BGSounds[0];
        source.Play();
    }

    public void PlayLSSound()
    {
        source.clip = BGSounds[1];
        source.Play();
    }

    public void TriggerClickEffect()
    {
        source.PlayOneShot(clickSound);
    }

    public void TriggerTypingEffect()
    {
        source.PlayOneShot(typingSound[Random.Range(0, typingSound.Length)], Random.Range(0.5f, 0.9f));
    }
}
