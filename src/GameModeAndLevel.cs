using UnityEngine;

// the chosen mode and level, and the saved progress: the highest open level and each level's best score
public class GameModeAndLevel
{
    public static GameModeAndLevel current = new GameModeAndLevel();

    public static int MAX_LEVEL = 20;

    private int currentMode;
    private int currentLevel;

    public int getCurrentLevel(){
        return this.currentLevel;
    }

    public void setCurrentLevel(int pLevel){
        this.currentLevel = pLevel;
    }

    public void setCurrentMode(int pMode){
        this.currentMode = pMode;
    }

    // level 1 is open on a first run
    public int getMaxLevel(){
        return PlayerPrefs.GetInt("MaxLevel", 1);
    }

    // 0 when the level was never won
    public int getScore(int pLevel){
        return PlayerPrefs.GetInt("Score" + pLevel, 0);
    }

    // a won level keeps its best score and opens the next level
    public void setScore(int pLevel, int pScore){

        if ( pScore > this.getScore(pLevel) ){
            PlayerPrefs.SetInt("Score" + pLevel, pScore);
        }

        if ( pLevel >= this.getMaxLevel() && pLevel < MAX_LEVEL ){
            PlayerPrefs.SetInt("MaxLevel", pLevel + 1);
        }

        PlayerPrefs.Save();
    }
}
