/*
 * Plays one of three assigned clips as a one-shot on one shared audio source, so the sounds can
 * overlap instead of cutting each other off.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip buzzerSound;
    public AudioClip squirtSound;
    public AudioClip bellSound;

    public void PlayBuzzerSound(){
        this.audioSource.PlayOneShot(this.buzzerSound);
    }

    public void PlaySquirtSound(){
        this.audioSource.PlayOneShot(this.squirtSound);
    }

    public void PlayBellSound(){
        this.audioSource.PlayOneShot(this.bellSound);
    }
}
