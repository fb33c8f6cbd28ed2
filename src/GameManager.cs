/*
 * Tracks the play, pause and game-over state as plain ints and sequences the timed transitions
 * between them. Starting a level clears the room and waits two seconds in total before entering
 * play and restarting music. Finishing a level enters game over, stops music and, after two
 * seconds, restarts the level generator and shows the win/lose menu. Pausing saves the previous
 * state in lastState so UnPause or an application resume can restore it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int PLAY_STATE = 1;
    public static int PAUSE_STATE = 2;
    public static int GAMEOVER_STATE = 3;
    /// <summary>
    /// Never assigned, so it holds the int default 0, which differs from the other three states.
    /// </summary>
    public static int READY_STATE;

    public JukeBox jukeBoxRef;
    public GameMenu gameMenu;
    public LevelGenerator levelGenerator;
    public Room room;
    public PauseBurger pauseBurger;
    public HowToPlay howToPlay;

    private int currentState;
    private int lastState;

    // Start is called before the first frame update
    void Start()
    {
        this.currentState = READY_STATE;
    }

    void OnApplicationPause(bool pause) {

        // game is about to be paused
        if (pause){
            // Skips the save when already paused, so lastState keeps the real prior state instead
            // of being overwritten with PAUSE_STATE.
            if ( this.currentState != PAUSE_STATE){
                this.lastState = this.currentState;
                this.currentState = PAUSE_STATE;
            }

        // about to resume paused game which should just be waiting on pause menu
        }else{
            // While the in-game pause menu is open the game stays paused until UnPause restores
            // the saved state.
            if ( this.gameMenu.GetCurrentMenu() != GameMenu.PAUSE_MENU ){
                this.currentState = this.lastState;
            }
        }
    }

    public int GetCurrentState(){
        return this.currentState;
    }

    public void StartGame(){

        this.room.Clear();

        StartCoroutine(DelayedStart());
    }

    public void Pause(){

        this.lastState = this.currentState;
        this.currentState = PAUSE_STATE;
        this.jukeBoxRef.PauseMusic();
        
        if ( GameModeAndLevel.current.getCurrentLevel() == 1 ){
            this.howToPlay.Hide();
        }
    }

    public void UnPause(){

        this.currentState = this.lastState;
        this.jukeBoxRef.StartMusic();

        if ( GameModeAndLevel.current.getCurrentLevel() == 1 ){
            this.howToPlay.Show();
        }
    }

    public void Finished(){

        this.currentState = GAMEOVER_STATE;

        StartCoroutine( GameOverDelay() );

        this.pauseBurger.Hide();
    }

    public void TimesUp(){

        this.currentState = GAMEOVER_STATE;

        StartCoroutine( GameOverDelay() );

        this.pauseBurger.Hide();
    }

    IEnumerator DelayedStart(){

        // wait for things to reset
        yield return new WaitForSeconds( 1.0f );

        if ( GameModeAndLevel.current.getCurrentLevel() == 1 ){
            this.howToPlay.Show();
        }

        yield return new WaitForSeconds( 1.0f );

        // Only from here on do deliveries count, since OrderGenerator.IncreaseDone ignores
        // anything outside PLAY_STATE.
        this.currentState = PLAY_STATE;

        this.jukeBoxRef.StopMusic();  // stop queque'd music
        this.jukeBoxRef.StartMusic();

        this.pauseBurger.Show();
    }

    IEnumerator GameOverDelay(){

        this.jukeBoxRef.StopMusic();

        // wait for things to reset
        yield return new WaitForSeconds( 2.0f );

        this.levelGenerator.Restart();
        this.howToPlay.Hide();

        this.gameMenu.ShowWinLoseMenu();
    }
}
