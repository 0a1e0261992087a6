/*
 * Gameplay audio singleton built on one AudioSource. Awake publishes Instance, so this object must
 * be awake before callers play anything. Click, typing and reach sounds are one-shots that overlap
 * whatever is playing. Win and fail replace the source's clip with BGEffect entries 0 and 1 and
 * restart it.
 */
using UnityEngine;

public class GP_SoundManager : MonoBehaviour
{

    public static GP_SoundManager Instance;
    AudioSource source;
    public AudioClip[] BGEffect;
    public AudioClip clickSoundEffect;
    public AudioClip[] typingSound;
    public AudioClip reachEffect;


    void Awake()
    {
        Instance = this;
        source = GetComponent<AudioSource>();
    }

    public void TriggerClickEffect()
    {
        source.PlayOneShot(clickSoundEffect);

    }

    public void TriggerWinSound()
    {
        source.clip = BGEffect[0];
        source.Play();
    }
    public void TriggerFailSound()
    {
        source.clip = BGEffect[1];
        source.Play();
    }
    public void TriggerTypingEffect()
    {
        source.PlayOneShot(typingSound[Random.Range(0, typingSound.Length)], Random.Range(0.5f, 0.9f));
    }

    public void TriggerReachEffect()
    {
        source.PlayOneShot(reachEffect);
    }

}
