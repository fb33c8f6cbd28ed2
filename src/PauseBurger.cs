/*
 * The pause button: a click pauses the game and opens the pause menu, but only in the play state.
 */
using UnityEngine;

// the pause button, shown during play
public class PauseBurger : MonoBehaviour
{
    public GameManager gameManager;
    public GameMenu gameMenu;

    public void Show(){
        this.gameObject.SetActive(true);
    }

    public void Hide(){
        this.gameObject.SetActive(false);
    }

    public void Clicked(){

        if ( this.gameManager.GetCurrentState() == GameManager.PLAY_STATE ){
            this.gameManager.Pause();
            this.gameMenu.ShowPauseMenu();
        }
    }
}
