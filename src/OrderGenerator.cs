/*
 * Shows a level's food orders as up to five slot rows, each with a food icon, up to three sauce
 * splats, a goal count and a done count, and tracks progress toward those goals. SetOrder fills
 * the slots from parallel arrays. IncreaseDone counts delivered food of a slot's type while the
 * game is in PLAY_STATE. When every slot counted by the goals array is complete, the level ends
 * through GameManager.TimesUp. Restart destroys the spawned objects and resets every counter, text
 * and flag, and must run before the next SetOrder because SetOrder only adds objects.
 * GetSauceNeeds and GetGoalCompleted look up a slot by food type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderGenerator : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by food type number; SetOrder instantiates foodOrders[foodTypes[i]] for slot
    /// i.
    /// </summary>
    public GameObject[] foodOrders;
    /// <summary>
    /// Prefabs indexed by sauce number, as found in each row of the sauces array passed to
    /// SetOrder.
    /// </summary>
    public GameObject[] sauceSplats;
    private GameObject foodOrder1;
    private GameObject foodOrder2;
    private GameObject foodOrder3;
    private GameObject foodOrder4;
    private GameObject foodOrder5;
    public Text levelText;
    public Text Goal1Text;
    public Text Goal2Text;
    public Text Goal3Text;
    public Text Goal4Text;
    public Text Goal5Text;
    public Text Done1Text;
    public Text Done2Text;
    public Text Done3Text;
    public Text Done4Text;
    public Text Done5Text;
    public GameManager gameManager;
    public FoodGenerator foodGenerator;
    public Sounds sounds;
    /// <summary>
    /// Holds every splat spawned by SetOrder so that Restart can destroy them all.
    /// </summary>
    private List<GameObject> splatsList = new List<GameObject>();
    /// <summary>
    /// Food type shown in slot 1; -1 marks an empty slot after Restart and before SetOrder.
    /// </summary>
    private int order1Type = -1;
    private int order2Type = -1;
    private int order3Type = -1;
    private int order4Type = -1;
    private int order5Type = -1;
    /// <summary>
    /// Row i lists the sauce numbers for slot i; stored as passed to SetOrder and returned by
    /// GetSauceNeeds.
    /// </summary>
    private int[][] saucesList;
    /// <summary>
    /// Goal counts per slot; its length is the number of goals CheckIfLevelComplete requires.
    /// </summary>
    private int[] goalsList;
    private int Goal1total;
    private int Goal2total;
    private int Goal3total;
    private int Goal4total;
    private int Goal5total;
    private int Done1total;
    private int Done2total;
    private int Done3total;
    private int Done4total;
    private int Done5total;
    private bool isGoal1Complete;
    private bool isGoal2Complete;
    private bool isGoal3Complete;
    private bool isGoal4Complete;
    private bool isGoal5Complete;
    private bool areGoalsCompleted;

    /// <summary>
    /// Food icon positions for slots 1 to 5, stacked top to bottom about 0.5 units apart in y at a
    /// fixed x and z.
    /// </summary>
    private static Vector3 food_1_Pos = new Vector3(-2.88f, 4.93f, 4.89f);
    private static Vector3 food_2_Pos = new Vector3(-2.88f, 4.43f, 4.89f);
    private static Vector3 food_3_Pos = new Vector3(-2.88f, 3.936f, 4.89f);
    private static Vector3 food_4_Pos = new Vector3(-2.88f, 3.44f, 4.89f);
    private static Vector3 food_5_Pos = new Vector3(-2.88f, 2.94f, 4.89f);

    /// <summary>
    /// Sauce column A for each slot row; columns B and C below use the same y values at x -1.81 and
    /// -1.3, to the right of the food icon at x -2.88.
    /// </summary>
    private static Vector3 sauce_1_A_Pos = new Vector3(-2.31f, 4.93f, 4.89f);
    private static Vector3 sauce_2_A_Pos = new Vector3(-2.31f, 4.43f, 4.89f);
    private static Vector3 sauce_3_A_Pos = new Vector3(-2.31f, 3.936f, 4.89f);
    private static Vector3 sauce_4_A_Pos = new Vector3(-2.31f, 3.44f, 4.89f);
    private static Vector3 sauce_5_A_Pos = new Vector3(-2.31f, 2.94f, 4.89f);

    private static Vector3 sauce_1_B_Pos = new Vector3(-1.81f, 4.93f, 4.89f);
    private static Vector3 sauce_2_B_Pos = new Vector3(-1.81f, 4.43f, 4.89f);
    private static Vector3 sauce_3_B_Pos = new Vector3(-1.81f, 3.936f, 4.89f);
    private static Vector3 sauce_4_B_Pos = new Vector3(-1.81f, 3.44f, 4.89f);
    private static Vector3 sauce_5_B_Pos = new Vector3(-1.81f, 2.94f, 4.89f);

    private static Vector3 sauce_1_C_Pos = new Vector3(-1.3f, 4.93f, 4.89f);
    private static Vector3 sauce_2_C_Pos = new Vector3(-1.3f, 4.43f, 4.89f);
    private static Vector3 sauce_3_C_Pos = new Vector3(-1.3f, 3.936f, 4.89f);
    private static Vector3 sauce_4_C_Pos = new Vector3(-1.3f, 3.44f, 4.89f);
    private static Vector3 sauce_5_C_Pos = new Vector3(-1.3f, 2.94f, 4.89f);

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Restart(){
        Destroy(this.foodOrder1);
        Destroy(this.foodOrder2);
        Destroy(this.foodOrder3);
        Destroy(this.foodOrder4);
        Destroy(this.foodOrder5);

        // The splats are destroyed first and the list is cleared afterwards, because a List cannot
        // be modified while foreach walks it.
        foreach(GameObject splat in this.splatsList){
            Destroy(splat);
        }

        this.splatsList.Clear();

        this.goalsList = null;
        this.saucesList = null;
        // Food types are used as prefab indices and so are never negative, which means -1 matches
        // no real type in slots 1 to 4 until SetOrder runs again.
        this.order1Type = -1;
        this.order2Type = -1;
        this.order3Type = -1;
        this.order4Type = -1;
        this.order5Type = -1;

        this.Goal1total = 0;
        this.Goal2total = 0;
        this.Goal3total = 0;
        this.Goal4total = 0;
        this.Goal5total = 0;

        this.Done1total = 0;
        this.Done2total = 0;
        this.Done3total = 0;
        this.Done4total = 0;
        this.Done5total = 0;

        this.Goal1Text.text = string.Empty;
        this.Goal2Text.text = string.Empty;
        this.Goal3Text.text = string.Empty;
        this.Goal4Text.text = string.Empty;
        this.Goal5Text.text = string.Empty;
        this.Done1Text.text = string.Empty;
        // The SpriteRenderer found on or under each Done text is the completion mark that
        // IncreaseDone turns on when a slot reaches its goal; it is hidden again here.
        this.Done1Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        this.Done2Text.text = string.Empty;
        this.Done2Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        this.Done3Text.text = string.Empty;
        this.Done3Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        this.Done4Text.text = string.Empty;
        this.Done4Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        this.Done5Text.text = string.Empty;
        this.Done5Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        this.levelText.text = string.Empty;

        // Clearing areGoalsCompleted makes GetAreGoalsCompleted report false for the new level.
        this.isGoal1Complete = false;
        this.isGoal2Complete = false;
        this.isGoal3Complete = false;
        this.isGoal4Complete = false;
        this.isGoal5Complete = false;
        this.areGoalsCompleted = false;
    }

    /// <summary>
    /// Expects goals to have at least as many entries as foodTypes. Only the first five food types
    /// are used, since the switch has no case above 4. Example: foodTypes {2, 0} with goals {3, 5}
    /// puts type 2 with goal 3 in slot 1 and type 0 with goal 5 in slot 2.
    /// </summary>
    public void SetOrder(int[] foodTypes, int[][] sauces, int[] goals){
        this.goalsList = goals;
        this.saucesList = sauces;

        // The level number comes from the shared GameModeAndLevel state, not from the arguments.
        this.levelText.text = GameModeAndLevel.current.getCurrentLevel().ToString();

        for ( int i = 0; i < foodTypes.Length; i++){
            switch(i){
                case 0:
                    this.order1Type = foodTypes[i];

                    this.Goal1total = this.goalsList[i];
                    this.Goal1Text.text = this.Goal1total.ToString();

                    // Each new icon replaces the slot's reference without destroying any previous
                    // icon, which is why Restart has to run first.
                    this.foodOrder1 = Instantiate(this.foodOrders[foodTypes[i]], food_1_Pos, Quaternion.identity);
                    break;

                case 1:
                    this.order2Type = foodTypes[i];

                    this.Goal2total = this.goalsList[i];
                    this.Goal2Text.text = this.Goal2total.ToString();

                    this.foodOrder2 = Instantiate(this.foodOrders[foodTypes[i]], food_2_Pos, Quaternion.identity);
                    break;

                case 2:
                    this.order3Type = foodTypes[i];

                    this.Goal3total = this.goalsList[i];
                    this.Goal3Text.text = this.Goal3total.ToString();

                    this.foodOrder3 = Instantiate(this.foodOrders[foodTypes[i]], food_3_Pos, Quaternion.identity);
                    break;

                case 3:
                    this.order4Type = foodTypes[i];

                    this.Goal4total = this.goalsList[i];
                    this.Goal4Text.text = this.Goal4total.ToString();

                    this.foodOrder4 = Instantiate(this.foodOrders[foodTypes[i]], food_4_Pos, Quaternion.identity);
                    break;

                case 4:
                    this.order5Type = foodTypes[i];

                    this.Goal5total = this.goalsList[i];
                    this.Goal5Text.text = this.Goal5total.ToString();

                    this.foodOrder5 = Instantiate(this.foodOrders[foodTypes[i]], food_5_Pos, Quaternion.identity);
                    break;
            }

        }

        // Row i of sauces becomes slot row i+1, and entry j becomes column A, B or C. Any row
        // index above 3 lands on row 5, and entries past index 2 are skipped. Example: sauces
        // {{1}, {0, 2}} puts splat 1 at row 1 column A, splat 0 at row 2 column A and splat 2 at
        // row 2 column B.
        for ( int i = 0; i < sauces.Length; i++){

            for ( int j = 0; j < sauces[i].Length; j++){

                switch(j){

                    case 0:
                        if ( i == 0 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_1_A_Pos, Quaternion.identity));
                        }else if ( i == 1 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_2_A_Pos, Quaternion.identity));
                        }else if ( i == 2 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_3_A_Pos, Quaternion.identity));
                        }else if ( i == 3 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_4_A_Pos, Quaternion.identity));
                        }else{
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_5_A_Pos, Quaternion.identity));
                        }
                        break;

                    case 1:
                        if ( i == 0 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_1_B_Pos, Quaternion.identity));
                        }else if ( i == 1 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_2_B_Pos, Quaternion.identity));
                        }else if ( i == 2 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_3_B_Pos, Quaternion.identity));
                        }else if ( i == 3 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_4_B_Pos, Quaternion.identity));
                        }else{
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_5_B_Pos, Quaternion.identity));
                        }
                        break;

                    case 2:
                        if ( i == 0 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_1_C_Pos, Quaternion.identity));
                        }else if ( i == 1 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_2_C_Pos, Quaternion.identity));
                        }else if ( i == 2 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_3_C_Pos, Quaternion.identity));
                        }else if ( i == 3 ){
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_4_C_Pos, Quaternion.identity));
                        }else{
                            this.splatsList.Add(Instantiate(this.sauceSplats[sauces[i][j]], sauce_5_C_Pos, Quaternion.identity));
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Counts one delivered item of foodType, but only in PLAY_STATE, so nothing counts during the
    /// start delay, a pause or after the level ends. Slots 1 to 4 are tested in order and the first
    /// match wins; a type that matches none of them is counted against slot 5.
    /// </summary>
    public void IncreaseDone(int foodType){

        if ( this.gameManager.GetCurrentState() == GameManager.PLAY_STATE ){

            if ( order1Type == foodType ){

                this.Done1total += 1;
                this.Done1Text.text = this.Done1total.ToString();

                // The test uses equality, so completion fires once, on the delivery that reaches
                // the goal. For a goal of 3, the third delivery completes the slot, and later ones
                // only raise the shown count.
                if ( this.Done1total == this.Goal1total ){
                    this.isGoal1Complete = true;
                    // On completion the type is removed from the food generator's conveyor lists
                    // and the mark beside the done count is shown. The level check runs last so
                    // that it sees this slot's flag already set.
                    this.foodGenerator.DeleteFoodTypeFromConveryorLists(this.order1Type);
                    this.Done1Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    this.CheckIfLevelComplete();
                }

            }else if ( order2Type == foodType ){

                this.Done2total += 1;
                this.Done2Text.text = this.Done2total.ToString();

                if ( this.Done2total == this.Goal2total ){
                    this.isGoal2Complete = true;
                    this.foodGenerator.DeleteFoodTypeFromConveryorLists(this.order2Type);
                    this.Done2Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    this.CheckIfLevelComplete();
                }

            }else if ( order3Type == foodType ){

                this.Done3total += 1;
                this.Done3Text.text = this.Done3total.ToString();

                if ( this.Done3total == this.Goal3total ){
                    this.isGoal3Complete = true;
                    this.foodGenerator.DeleteFoodTypeFromConveryorLists(this.order3Type);
                    this.Done3Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    this.CheckIfLevelComplete();
                }

            }else if ( order4Type == foodType ){

                this.Done4total += 1;
                this.Done4Text.text = this.Done4total.ToString();

                if ( this.Done4total == this.Goal4total ){
                    this.isGoal4Complete = true;
                    this.foodGenerator.DeleteFoodTypeFromConveryorLists(this.order4Type);
                    this.Done4Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    this.CheckIfLevelComplete();
                }

            }else{

                this.Done5total += 1;
                this.Done5Text.text = this.Done5total.ToString();

                if ( this.Done5total == this.Goal5total ){
                    this.isGoal5Complete = true;
                    this.foodGenerator.DeleteFoodTypeFromConveryorLists(this.order5Type);
                    this.Done5Text.gameObject.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    this.CheckIfLevelComplete();
                }
            }
        }        
    }

    /// <summary>
    /// Finds the sauce row for foodType using the same slot order as IncreaseDone, falling back to
    /// row 5. The row array itself is returned, not a copy, so changing it changes the stored
    /// order.
    /// </summary>
    public int[] GetSauceNeeds(int foodType){

        if ( order1Type == foodType ){
            return saucesList[0];
        }else if ( order2Type == foodType ){
            return saucesList[1];
        }else if ( order3Type == foodType ){
            return saucesList[2];
        }else if ( order4Type == foodType ){
            return saucesList[3];
        }else{
            return saucesList[4];
        }
    }

    /// <summary>
    /// Uses the same slot matching as GetSauceNeeds, so a type that is in no slot reports slot 5's
    /// flag.
    /// </summary>
    public bool GetGoalCompleted(int foodType){

        if ( order1Type == foodType ){
            return this.isGoal1Complete;
        }else if ( order2Type == foodType ){
            return this.isGoal2Complete;
        }else if ( order3Type == foodType ){
            return this.isGoal3Complete;
        }else if ( order4Type == foodType ){
            return this.isGoal4Complete;
        }else{
            return this.isGoal5Complete;
        }
    }

    /// <summary>
    /// True only after CheckIfLevelComplete has seen all required goals complete; Restart clears
    /// it.
    /// </summary>
    public bool GetAreGoalsCompleted(){
        return this.areGoalsCompleted;
    }


    private void CheckIfLevelComplete(){

        // The bell plays on every completed slot, not only when the whole level is done.
        this.sounds.PlayBellSound();

        // The length of the goals array decides how many leading slots must be complete. With 2
        // goals, completing slot 1 only plays the bell, and completing slot 2 then ends the level.
        // Any length of 5 or more needs all five.
        int numOfGoals = this.goalsList.Length;

        if ( numOfGoals == 1 ){

            if ( this.isGoal1Complete ){
                // TimesUp switches GameManager to GAMEOVER_STATE and starts its game-over delay,
                // so IncreaseDone ignores any further deliveries.
                this.gameManager.TimesUp();
                this.areGoalsCompleted = true;
            }

        }else if ( numOfGoals == 2 ){

            if ( this.isGoal1Complete && this.isGoal2Complete ){
                this.gameManager.TimesUp();
                this.areGoalsCompleted = true;
            }

        }else if ( numOfGoals == 3 ){

            if ( this.isGoal1Complete && this.isGoal2Complete && this.isGoal3Complete ){
                this.gameManager.TimesUp();
                this.areGoalsCompleted = true;
            }

        }else if ( numOfGoals == 4 ){

            if ( this.isGoal1Complete && this.isGoal2Complete && this.isGoal3Complete && this.isGoal4Complete ){
                this.gameManager.TimesUp();
                this.areGoalsCompleted = true;
            }
            
        }else{

            if ( this.isGoal1Complete && this.isGoal2Complete && this.isGoal3Complete && this.isGoal4Complete && this.isGoal5Complete ){
                this.gameManager.TimesUp();
                this.areGoalsCompleted = true;
            }

        }
    }
}
