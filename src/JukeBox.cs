using UnityEngine;

public class JukeBox : MonoBehaviour
{
    public AudioSource audioSource;

    private bool isPaused;

    // goes on after PauseMusic, else plays the music from its start
    public void StartMusic(){
        if ( this.isPaused ){
            this.audioSource.UnPause();
        }else{
            this.audioSource.Play();
        }
        this.isPaused = false;
    }

    public void PauseMusic(){
        this.audioSource.Pause();
        this.isPaused = true;
    }

    public void StopMusic(){
        this.audioSource.Stop();
        this.isPaused = false;
    }
}
