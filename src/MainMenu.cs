/*
 * Main menu panel whose ButtonClicked routes on an int that matches the four button constants.
 * Types 0, 2 and 3 open the levels, settings or credits menu and slide this panel 25 units along x
 * off the shared menu position. Type 1 loads the StartMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public static int PLAY_BUTTON = 0;
    public static int START_SCREEN_BUTTON = 1;
    public static int SETTINGS_BUTTON = 2;
    public static int CREDITS_BUTTON = 3;

    public GameMenu gameMenu;

    private bool isButtonClicked;
    
    private static Vector3 hideOffset = new Vector3 (25.0f, 0.0f, 0.0f);

    // Start is called before the first frame update
    void Start()
    {

    }

    public bool GetIsButtonClicked(){
        return this.isButtonClicked;
    }

    public void Show(){
        this.transform.position = this.gameMenu.transform.position;
        this.isButtonClicked = false;
    }

    public void ButtonClicked(int type){

        // Set before the switch, so any type value, including one outside 0 to 3 that matches no
        // case, leaves the flag set until Show clears it.
        this.isButtonClicked = true;

        switch(type){

            // Levels
            case 0:
                this.gameMenu.ShowLevelsMenu();
                this.transform.position = this.gameMenu.transform.position + hideOffset;
                break;

            // Quit
            case 1:
                SceneManager.LoadScene("StartMenu");
                break;

            // Controls
            case 2:
                this.gameMenu.ShowSettingsMenu();
                this.transform.position = this.gameMenu.transform.position + hideOffset;
                break;

            // Credits
            case 3:
                this.gameMenu.ShowCreditsMenu();
                this.transform.position = this.gameMenu.transform.position + hideOffset;
                break;
        }
    }
}
