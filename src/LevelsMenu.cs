/*
 * Two-page level picker built from its child LevelButtons. Page 1 maps button i to level i+1. Page
 * 2 maps the first five buttons to levels 16 to 20 and hides the rest. Each tile is unlocked when
 * the stored maximum level is at least its level. Choosing a level sets isLevelChosen, which
 * blocks further tile and page clicks until Show clears it, and then hides the menus and builds
 * and starts the level. Show always returns to page 1 with both page buttons visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelsMenu : MonoBehaviour
{
    public GameObject prevButton;
    public GameObject nextButton;
    public GameMenu gameMenu;
    public LevelGenerator levelGenerator;
    public GameManager gameManager;
    public OrderGenerator orderGenerator;
    
    private List<LevelButton> levelButtonsList = new List<LevelButton>();

    private bool isLevelChosen;
    
    private static Vector3 hideOffset = new Vector3 (25.0f, 0.0f, 0.0f);

    private int page = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Collected once; with the default argument, GetComponentsInChildren leaves out
        // LevelButtons on inactive children.
        levelButtonsList.AddRange(GetComponentsInChildren<LevelButton>());

        // set lock/unlocked levels
        if ( this.page == 1 ){
           
           for ( int i = 0; i < this.levelButtonsList.Count; i++){
            
                this.levelButtonsList[i].gameObject.SetActive(true);
                this.levelButtonsList[i].SetLevelButton(i+1, (GameModeAndLevel.current.getMaxLevel() >= i + 1), GameModeAndLevel.current.getScore( i + 1 ));
           }

        }else{

            // need to refresh list
            // 5 buttons total for page 2
            for ( int i = 0; i < this.levelButtonsList.Count; i++){
            
                if ( i < 5 ){
                    this.levelButtonsList[i].SetLevelButton(i+16, (GameModeAndLevel.current.getMaxLevel() >= i + 16), GameModeAndLevel.current.getScore( i + 16 ));
                }else{
                    this.levelButtonsList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public bool GetIsLevelChosen(){
        return this.isLevelChosen;
    }

    public void SetLevel(int pLevel){

        this.isLevelChosen = true;

        // Set first because StartGame's delayed start reads the current level to decide whether to
        // show the how-to-play panel.
        GameModeAndLevel.current.setCurrentLevel(pLevel);
        this.gameMenu.Hide();
        this.transform.position = this.gameMenu.transform.position + hideOffset;


        // NOTE: reset orders before generating level...because of count number and order destroying of objects
        this.orderGenerator.Restart();
        this.levelGenerator.GenerateLevel();
        this.gameManager.StartGame();
    }

    public void NextPage(){

        if ( this.page == 1 ){

            // The next button stays hidden on page 2 until PrevPage or Show turns it back on.
            this.nextButton.SetActive(false);
            this.page = 2;

            for ( int i = 0; i < this.levelButtonsList.Count; i++){

                // 5 buttons on page two
                if ( i < 5 ){
                    // Page 2 example: button index 0 shows level 16 and index 4 shows level 20,
                    // each unlocked only if the maximum level reached is at least that number.
                    this.levelButtonsList[i].SetLevelButton(i+16, (GameModeAndLevel.current.getMaxLevel() >= i + 16), GameModeAndLevel.current.getScore( i + 16 ));
                }else{
                    this.levelButtonsList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void PrevPage(){

        if ( this.page == 2 ){

            this.page = 1;

            for ( int i = 0; i < this.levelButtonsList.Count; i++){
            
                this.levelButtonsList[i].gameObject.SetActive(true);
                this.levelButtonsList[i].SetLevelButton(i+1, (GameModeAndLevel.current.getMaxLevel() >= i + 1), GameModeAndLevel.current.getScore( i + 1 ));
            }

            this.nextButton.SetActive(true);

        }else if ( this.page == 1 ){

            // back on first page, so got to main
            this.gameMenu.ShowMainMenu();
            this.transform.position = this.gameMenu.transform.position + hideOffset;

            // Show turns the prev button back on the next time this menu opens.
            this.prevButton.SetActive(false);
        }
    }

    public void Show(){

        // Returning to page 1 here also refreshes every tile, so newly unlocked levels and new
        // scores appear each time the menu opens.
        this.page = 1;

        // reset all buttons
        for ( int i = 0; i < this.levelButtonsList.Count; i++){
            
            this.levelButtonsList[i].gameObject.SetActive(true);
            this.levelButtonsList[i].SetLevelButton(i+1, (GameModeAndLevel.current.getMaxLevel() >= i + 1), GameModeAndLevel.current.getScore( i + 1 ));
        }

        this.isLevelChosen = false;

        this.transform.position = this.gameMenu.transform.position;

        this.prevButton.SetActive(true);
        this.nextButton.SetActive(true);
    }
}
