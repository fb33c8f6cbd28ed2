/*
 * Saves the chosen control mode to player prefs and slides this menu off: it sits on the game
 * menu's position while shown, and 25 units right of it after a click.
 */
using UnityEngine;

// the controls menu
public class SettingsMenu : MonoBehaviour
{
    public static int SWIPE_BUTTON = 0;
    public static int GYRO_BUTTON = 1;

    public GameMenu gameMenu;

    private static Vector3 hideOffset = new Vector3 (25.0f, 0.0f, 0.0f);

    public void Show(){
        this.transform.position = this.gameMenu.transform.position;
    }

    public void ButtonClicked(int type){

        if ( type == SWIPE_BUTTON ){
            PlayerPrefs.SetString("ControlMode", "Swipe");
        }else{
            PlayerPrefs.SetString("ControlMode", "Gyro");
        }
        PlayerPrefs.Save();

        this.gameMenu.ShowMainMenu();
        this.transform.position = this.gameMenu.transform.position + hideOffset;
    }
}
