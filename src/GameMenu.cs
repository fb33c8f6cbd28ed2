/*
 * Central menu switcher: each Show method records the open menu in currentMenu, tells that submenu
 * to show itself and moves this object to showPos. Hide moves it 10 units along x to hidePos and
 * records NONE. Sauce input is disabled on the win/lose and pause menus and enabled again by Hide.
 * currentMenu starts at the int default 0, matching MAIN_MENU. GameManager reads it to decide
 * whether a resumed application stays paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameMenu : MonoBehaviour
{
    public static int MAIN_MENU = 0;
    public static int SETTINGS_MENU = 1;
    public static int CREDITS_MENU = 2;
    public static int LEVELS_MENU = 3;
    public static int WINLOSE_MENU = 4;
    public static int PAUSE_MENU = 5;
    public static int NONE = 6;

    public MainMenu mainMenu;
    public SettingsMenu settingsMenu;
    public CreditsMenu creditsMenu;
    public LevelsMenu levelsMenu;
    public WinLoseMenu winLoseMenu;
    public PauseMenu pauseMenu;
    public ControlInput controlInput;
    public GameObject joystickIntructions;

    private int currentMenu;

    private static Vector3 hidePos = new Vector3 (10.0f, 2.1f, 0.5f);
    private static Vector3 showPos = new Vector3 (0.0f, 2.1f, 0.5f);

    private bool shouldShowJoystickInstructions;

    // Start is called before the first frame update
    void Start()
    {
        this.shouldShowJoystickInstructions = true;
    }

    public int GetCurrentMenu(){
        return this.currentMenu;
    }

    public void Hide(){
        this.currentMenu = NONE;
        this.transform.position = GameMenu.hidePos;
        this.controlInput.EnableSauces();

        // In Swipe mode the joystick instructions appear at most once per lifetime of this
        // component, because the routine clears the flag as soon as it starts.
        if ( this.shouldShowJoystickInstructions && PlayerPrefs.GetString("ControlMode").Equals("Swipe")){
            StartCoroutine(this.JoystickInstructionsRoutine());
        }
    }

    public void ShowMainMenu(){
        this.currentMenu = MAIN_MENU;
        this.mainMenu.Show();
        this.transform.position = GameMenu.showPos;
    }

    public void ShowSettingsMenu(){
        this.currentMenu = SETTINGS_MENU;
        this.settingsMenu.Show();
        this.transform.position = GameMenu.showPos;
    }

    public void ShowCreditsMenu(){
        this.currentMenu = CREDITS_MENU;
        this.creditsMenu.Show();
        this.transform.position = GameMenu.showPos;
    }

    public void ShowLevelsMenu(){
        this.currentMenu = LEVELS_MENU;
        this.levelsMenu.Show();
        this.transform.position = GameMenu.showPos;
    }

    public void ShowWinLoseMenu(){
        this.currentMenu = WINLOSE_MENU;
        this.winLoseMenu.Show();
        this.transform.position = GameMenu.showPos;
        this.controlInput.DisableSauces();
    }

    public void ShowPauseMenu(){
        // The pause menu can only open over gameplay, meaning after Hide has set NONE; while any
        // other menu is open the call does nothing.
        if ( this.currentMenu == NONE ){
            this.currentMenu = PAUSE_MENU;
            this.pauseMenu.Show();
            this.transform.position = GameMenu.showPos;
            this.controlInput.DisableSauces();
        }
    }

    IEnumerator JoystickInstructionsRoutine(){

        // Cleared before the wait so that a second Hide during the 4.3 seconds does not start
        // another overlapping routine.
        this.shouldShowJoystickInstructions = false;
        
        this.joystickIntructions.SetActive(true);
            
        yield return new WaitForSeconds(4.3f);  // joystickIntructions.length
            
        this.joystickIntructions.SetActive(false);
    }
}
