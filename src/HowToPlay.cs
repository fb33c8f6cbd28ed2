/*
 * Shows or hides the how-to-play picture by activating its object.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour
{
    public void Show(){
        this.gameObject.SetActive(true);
    }

    public void Hide(){
        this.gameObject.SetActive(false);
    }
}
