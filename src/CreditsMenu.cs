/*
 * Credits panel: Show places it on the shared menu position and clears its click flag, and the
 * single button sets that flag, returns to the main menu and shifts the panel 25 units along x out
 * of view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreditsMenu : MonoBehaviour
{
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

        StartCoroutine(this.ScrollRoutine());
    }

    // only button in credits menu
    public void ButtonClicked(){

        this.isButtonClicked = true;

        // Stops the routine started in Show so it cannot keep running after the panel is shifted
        // away.
        this.StopAllCoroutines();

        this.gameMenu.ShowMainMenu();

        this.transform.position = this.gameMenu.transform.position + hideOffset;
    }

    IEnumerator ScrollRoutine(){
        yield return new WaitForSeconds(0.5f);
    }
}
