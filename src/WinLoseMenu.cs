/*
 * Shows the result of a level at the game menu's position. Only when the order generator reports
 * its goals done does the clock's score count: it is stored for the current level and fills that
 * many of three stars. A loss leaves the score at 0, so no star is filled. The button goes back to
 * the levels menu and moves this one 25 units right.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinLoseMenu : MonoBehaviour
{
    public GameMenu gameMenu;
    public OrderGenerator orderGenerator;
    public Clock clock;
    public Text resultText;
    public Sprite[] scoreStarSprites;
    public SpriteRenderer[] scoreStars;

    private static Vector3 hideOffset = new Vector3 (25.0f, 0.0f, 0.0f);

    public void Show(){

        this.transform.position = this.gameMenu.transform.position;

        int score = 0;

        if ( this.orderGenerator.GetAreGoalsCompleted() ){
            score = this.clock.CalculateScore();
            GameModeAndLevel.current.setScore(GameModeAndLevel.current.getCurrentLevel(), score);
            this.resultText.text = "You Win!";
        }else{
            this.resultText.text = "You Lose";
        }

        // Stars below the score get scoreStarSprites[1] and the rest get [0], so a score of 2
        // gives 1, 1, 0. A score above 3 still fills only three stars.
        for ( int i = 0; i < 3; i++){
            if ( i < score ){
                this.scoreStars[i].sprite = this.scoreStarSprites[1];
            }else{
                this.scoreStars[i].sprite = this.scoreStarSprites[0];
            }
        }
    }

    // only button: back to the levels menu
    public void ButtonClicked(){
        this.gameMenu.ShowLevelsMenu();
        this.transform.position = this.gameMenu.transform.position + hideOffset;
    }
}
