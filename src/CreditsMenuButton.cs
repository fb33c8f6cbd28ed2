/*
 * Debounced click handler for the credits button: a click reaches the credits menu only when
 * neither that menu's flag nor this button's own one-second lockout is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreditsMenuButton : MonoBehaviour
{
    public CreditsMenu creditsMenu;

    private bool isClicked;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void Clicked(){

        if ( !this.creditsMenu.GetIsButtonClicked() && !this.isClicked ){

            this.isClicked = true;
            this.creditsMenu.ButtonClicked();
            StartCoroutine(this.resetIsClicked());
        }
    }

    IEnumerator resetIsClicked(){

        yield return new WaitForSeconds(1.0f);
        this.isClicked = false;

    }
}
