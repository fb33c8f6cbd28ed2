/*
 * Holds the chosen sauce as an index from 0 to 3, matching these constants, and NextSauce steps
 * through them.
 */
using UnityEngine;

public class SauceManager : MonoBehaviour
{
    public static int KETCHUP = 0;
    public static int MUSTARD = 1;
    public static int MAYO = 2;
    public static int RELISH = 3;

    private int currentSauce;

    public int getCurrentSauce(){
        return this.currentSauce;
    }

    // relish goes back to ketchup
    public void NextSauce(){
        this.currentSauce = (this.currentSauce + 1) % 4;
    }
}
