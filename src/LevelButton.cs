/*
 * One level tile in the levels menu: SetLevelButton fills in its number, lock icon and three score
 * stars. Clicked forwards the level to the LevelsMenu found by scene path at Start. It does
 * nothing if the level is locked, if another level is already chosen, or if this tile was already
 * clicked since its last refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public Sprite[] scoreStarSprites;
    public SpriteRenderer[] scoreStars;
    public Renderer lockRend;
    public Text levelText;
    public int level;

    private LevelsMenu levelsMenu;

    private bool isUnlocked;
    private bool isClicked;

    // Start is called before the first frame update
    void Start()
    {
        GameObject levelsMenuObj = GameObject.Find("GameMenu/LevelsMenu");
        this.levelsMenu = levelsMenuObj.GetComponent<LevelsMenu>();
    }

    public void SetLevelButton(int pLevel, bool unlocked, int pScore){

        this.isUnlocked = unlocked;
        this.isClicked = false;

        this.level = pLevel;

        if ( this.isUnlocked ){

            this.lockRend.enabled = false;

            this.levelText.text = this.level.ToString();

            // Star i uses the sprite at index 1 when i is below the score and index 0 otherwise;
            // for example, a score of 2 sets stars 0 and 1 to index 1 and star 2 to index 0.
            if ( pScore > 0 ){

                for ( int i = 0; i < 3; i++){

                    if ( i < pScore ){
                        this.scoreStars[i].sprite = this.scoreStarSprites[1];
                    }else{
                        this.scoreStars[i].sprite = this.scoreStarSprites[0];
                    }

                }

            }else{

                for ( int i = 0; i < 3; i++){
                    this.scoreStars[i].sprite = this.scoreStarSprites[0];
                }
            }

        }else{

            this.lockRend.enabled = true;

            this.levelText.text = string.Empty;

            for ( int i = 0; i < 3; i++){
                this.scoreStars[i].sprite = this.scoreStarSprites[0];
            }
        }
    }

    public void Clicked(){

        if ( this.isUnlocked && !this.levelsMenu.GetIsLevelChosen() && !this.isClicked ){

            this.isClicked = true;
            this.levelsMenu.SetLevel(this.level);
        }
    }
}
