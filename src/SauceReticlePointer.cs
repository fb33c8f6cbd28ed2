using UnityEngine;

// on the sauce selector: pointing at it shows the reticle, and a tap then changes the sauce
public class SauceReticlePointer : MonoBehaviour
{
    public ControlInput controlInput;
    public SauceManager sauceManager;
    public SpriteRenderer sauceRend;
    public Sprite[] sauceSprites;

    public void PointerEnter(){
        this.controlInput.showRecticle();
    }

    public void PointerExit(){
        this.controlInput.hideRecticle();
    }

    public void ChangeSauce(){
        this.sauceManager.NextSauce();
        this.sauceRend.sprite = this.sauceSprites[this.sauceManager.getCurrentSauce()];
    }
}
