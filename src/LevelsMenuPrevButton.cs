using UnityEngine;

public class LevelsMenuPrevButton : MonoBehaviour
{
    public LevelsMenu LevelsMenu;

    // Start is called before the first frame update
    void Start()
    {
    }
    
    public void Clicked(){

        if ( !this.LevelsMenu.GetIsLevelChosen() ){
            this.LevelsMenu.PrevPage();
        }
    }
}
