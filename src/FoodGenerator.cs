/*
 * Decides, for each of three belts, when a recycled conveyor unit gets a food and which type, and
 * creates the food objects each belt pools. SetFoods records a belt's food types and pattern and
 * sends a batch of new instances per type to that belt. GenerateOrNot then steps through that
 * belt's repeating 0/1 pattern each time the belt recycles a unit. Belts are 0 bottom, 1 middle
 * and anything else top, matching ConveyorBelt's ids. Restart clears the food lists and pattern
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoodGenerator : MonoBehaviour {

    //constants
    public static int EVERY_2_PATTERN = 0;
    public static int EVERY_OTHER_PATTERN = 1;
    public static int ONE_2_PATTERN = 2;
    public static int RANDOM_PATTERN = 3;
    public static int EVERY_PATTERN = 4;

    public ConveyorBelt bottomBelt;
    public ConveyorBelt middleBelt;
    public ConveyorBelt topBelt;

    /// <summary>
    /// Prefabs indexed by Food type; each prefab's own type must equal its index so that detached
    /// foods return to the right pool.
    /// </summary>
    public GameObject[] foods;

    /// <summary>
    /// In each array, 1 means the recycled unit gets a food and 0 leaves it empty, e.g. {1, 0, 0}
    /// fills one unit in three.
    /// </summary>
    private int[] every2Pattern = new int[] { 1, 0, 0 };
    private int[] everyOtherPattern = new int[] { 0, 1 };
    private int[] one2Pattern = new int[] { 1, 0, 1, 1, 0 };
    private int[] randomPattern = new int[] { 0, 1, 0, 1, 0, 1, 1, 0, 1, 1, 1, 0, 0, 1, 0, 0, 0, 1, 1 };
    private int[] everyPattern = new int[] { 1,1 };

    private List<int[]> patternsList = new List<int[]>();
    private List<GameObject> foodsHolder1 = new List<GameObject>();
    private List<GameObject> foodsHolder2 = new List<GameObject>();
    private List<GameObject> foodsHolder3 = new List<GameObject>();
    private List<int> conveyorBottomFoodsList = new List<int>();
    private List<int> conveyorMiddleFoodsList = new List<int>();
    private List<int> conveyorTopFoodsList = new List<int>();

    private int bottomPattern, middlePattern, topPattern;
    private int bottomCurrentNum, middleCurrentNum, topCurrentNum;

    // Use this for initialization
    void Start () {
        patternsList.Add(every2Pattern);
        patternsList.Add(everyOtherPattern);
        patternsList.Add(one2Pattern);
        patternsList.Add(randomPattern);
        patternsList.Add(everyPattern);
    }

    public void SetFoods(int conveyor, int[] foodsList, int pattern) {
        // Number of instances created per food type, chosen by pattern: 6, 7, 9, 10 and 12 for
        // patterns 0 to 4; any other pattern creates none.
        int foodsNum=0;
        switch (pattern) {
            case 0:
                foodsNum=6;
                break;

            case 1:
                foodsNum = 7;
                break;

            case 2:
                foodsNum = 9;
                break;

            case 3:
                foodsNum = 10;
                break;

            case 4:
                foodsNum = 12;
                break;
        }
        if (conveyor == 0) {
            // Types are appended, and the loop walks the whole accumulated list, so a type added
            // by an earlier call gets another batch too. The holder is cleared for each type and
            // copied by ToArray, so each AddFoods call gets its own array.
            conveyorBottomFoodsList.AddRange(foodsList);
            bottomPattern = pattern;

            for (int i=0; i<conveyorBottomFoodsList.Count;i++) {
                foodsHolder1.Clear();
                for (int j = 0; j < foodsNum; j++)
                {
                    foodsHolder1.Add(Instantiate(foods[conveyorBottomFoodsList[i]]));
                }
                bottomBelt.AddFoods(conveyorBottomFoodsList[i],foodsHolder1.ToArray());
            }
        }
        else if (conveyor == 1) {
            conveyorMiddleFoodsList.AddRange(foodsList);
            middlePattern = pattern;

            for (int i = 0; i < conveyorMiddleFoodsList.Count; i++)
            {
                foodsHolder2.Clear();
                for (int j = 0; j < foodsNum; j++)
                {
                    foodsHolder2.Add(Instantiate(foods[conveyorMiddleFoodsList[i]]));
                }
                middleBelt.AddFoods(conveyorMiddleFoodsList[i], foodsHolder2.ToArray());
            }
        }
        else
        {
            conveyorTopFoodsList.AddRange(foodsList);
            topPattern = pattern;

            for (int i = 0; i < conveyorTopFoodsList.Count; i++)
            {
                foodsHolder3.Clear();
                for (int j = 0; j < foodsNum; j++)
                {
                    foodsHolder3.Add(Instantiate(foods[conveyorTopFoodsList[i]]));
                }
                topBelt.AddFoods(conveyorTopFoodsList[i], foodsHolder3.ToArray());
            }
        }
    }

    public int GenerateOrNot(int conveyor) {
        int returnType = -1;

        if(conveyor == 0) {
            // The slot at the current position decides, and the position advances and wraps
            // whatever the result. E.g. everyOtherPattern {0, 1} gives -1, a type, -1, a type, and
            // so on.
            if(patternsList[bottomPattern][bottomCurrentNum] == 1) {
                if (conveyorBottomFoodsList.Count > 0)
                {
                    // Uniform pick among the belt's listed types, so a type listed twice is twice
                    // as likely.
                    int rand = Random.Range(0, conveyorBottomFoodsList.Count);
                    returnType = conveyorBottomFoodsList[rand];
                }
                else {
                    returnType = -1;
                }
            }

            bottomCurrentNum++;
            if (bottomCurrentNum == patternsList[bottomPattern].Length)
                bottomCurrentNum = 0;
        }

        else if(conveyor == 1) {
            if (patternsList[middlePattern][middleCurrentNum] == 1)
            {
                if (conveyorMiddleFoodsList.Count > 0)
                {
                    int rand = Random.Range(0, conveyorMiddleFoodsList.Count);
                    returnType = conveyorMiddleFoodsList[rand];
                }
                else
                {
                    returnType = -1;
                }
            }

            middleCurrentNum++;
            if (middleCurrentNum == patternsList[middlePattern].Length)
                middleCurrentNum = 0;
        }

        else {
            if (patternsList[topPattern][topCurrentNum] == 1)
            {
                if (conveyorTopFoodsList.Count > 0)
                {
                    int rand = Random.Range(0, conveyorTopFoodsList.Count);
                    returnType = conveyorTopFoodsList[rand];
                }
                else
                {
                    returnType = -1;
                }
            }

            topCurrentNum++;
            if (topCurrentNum == patternsList[topPattern].Length)
                topCurrentNum = 0;
        }

        return returnType;
    }

    /// <summary>
    /// List.Remove drops only the first occurrence per belt, so after this GenerateOrNot stops
    /// offering the type unless it was listed more than once. Foods already pooled on the belts
    /// stay.
    /// </summary>
    public void DeleteFoodTypeFromConveryorLists(int foodType) {
        if(conveyorBottomFoodsList.Contains(foodType))
            conveyorBottomFoodsList.Remove(foodType);
        if (conveyorMiddleFoodsList.Contains(foodType))
            conveyorMiddleFoodsList.Remove(foodType);
        if (conveyorTopFoodsList.Contains(foodType))
            conveyorTopFoodsList.Remove(foodType);
    }

    /// <summary>
    /// Patterns are kept, and positions restart at the first slot.
    /// </summary>
    public void Restart() {
        foodsHolder1.Clear();
        foodsHolder2.Clear();
        foodsHolder3.Clear();
        conveyorBottomFoodsList.Clear();
        conveyorMiddleFoodsList.Clear();
        conveyorTopFoodsList.Clear();
        bottomCurrentNum = 0;
        middleCurrentNum = 0;
        topCurrentNum = 0;
    }

}
