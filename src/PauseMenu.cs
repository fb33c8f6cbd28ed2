/*
 * The pause menu panel is shown by moving it onto the game menu's position and hidden by moving it
 * 25 units aside.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public static int RESUME_BUTTON = 0;
    public static int QUIT_BUTTON = 1;

    public GameMenu gameMenu;
    public GameManager gameManager;

    private static Vector3 hideOffset = new Vector3 (25.0f, 0.0f, 0.0f);

    public void Show(){
        this.transform.position = this.gameMenu.transform.position;
    }

    public void ButtonClicked(int type){

        // The panel is moved aside first for either button, so it is gone before the game resumes
        // or the level ends.
        this.transform.position = this.gameMenu.transform.position + hideOffset;

        if ( type == RESUME_BUTTON ){
            this.gameMenu.Hide();
            this.gameManager.UnPause();
        }else{
            // ends the level as lost
            this.gameManager.Finished();
        }
    }
}
