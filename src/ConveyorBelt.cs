/*
 * Moves a row of ConveyorUnit children sideways every physics step while the game is in play. When
 * a unit passes the edge, it is recycled to the opposite end and may be loaded with a food taken
 * from per-type pools. FoodGenerator.GenerateOrNot decides whether the recycled unit gets food and
 * of which type. Foods leave a pool when attached and come back through AddFoodBack when a unit
 * detaches them. AddFoods fills a pool after a delay and gives each food sauce goals from
 * OrderGenerator; SetStopTimes schedules up to three reversals, and Restart empties the belt and
 * pools before deactivating it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConveyorBelt : MonoBehaviour
{
    //constants
    public static int BOTTOM = 0;
    public static int MIDDLE = 1;
    public static int TOP = 2;

    /// <summary>
    /// World x limits: moving right, a unit reaching 6 is recycled; moving left, one reaching -6
    /// is.
    /// </summary>
    private static float max_X = 6f;
    private static float min_X = -6f;

    public GameManager gameManagerRef;
    public FoodGenerator foodGeneratorRef;
    public OrderGenerator orderGeneratorRef;

    /// <summary>
    /// Belt id (BOTTOM, MIDDLE or TOP) passed to FoodGenerator.GenerateOrNot to choose this belt's
    /// pattern and food types.
    /// </summary>
    public int type;

    /// <summary>
    /// Units ordered left to right: index 0 is the leftmost and the last index is the rightmost.
    /// FixedUpdate keeps this order when it recycles units, so the hierarchy order read in Start
    /// must already match it.
    /// </summary>
    private List<Component> conveyorUnitsList = new List<Component>();
    /// <summary>
    /// Pools of food objects not currently on a unit, one per food type; an object is removed when
    /// attached and added back when its unit detaches it.
    /// </summary>
    private List<GameObject> availableBurgerList = new List<GameObject>();
    private List<GameObject> availableFriesList = new List<GameObject>();
    private List<GameObject> availableHotdogList = new List<GameObject>();
    private List<GameObject> availableChickenList = new List<GameObject>();
    private List<GameObject> availableSandwichList = new List<GameObject>();

    /// <summary>
    /// Speed saved by ChangeDirection so that the coroutine can restore it negated after the pause.
    /// </summary>
    private float previousSpeed;
    private float speed;
    private float incrementX;

    /// <summary>
    /// Reversal times in seconds of play time; zero means unused or already fired.
    /// </summary>
    private float stopTime1, stopTime2, stopTime3;
    private float timePassed;

    private void Start()
    {
        // GetComponentsInChildren returns this object's own Transform first, which the loop skips
        // by starting at 1; only children carrying a ConveyorUnit become belt units.
        Component[] temp = GetComponentsInChildren(typeof(Transform));
        for (int i = 1; i < temp.Length; i++)
        {
            if (temp[i].GetComponent<ConveyorUnit>() != null)
                conveyorUnitsList.Add(temp[i]);
        }
    }

    private void FixedUpdate()
    {
        // Time and movement advance only in play state, so pauses neither move the belt nor count
        // toward the stop times.
        if(gameManagerRef.GetCurrentState() == GameManager.PLAY_STATE) { 
            timePassed += Time.deltaTime;
            // Only the earliest pending stop time is checked: stopTime2 is looked at only after
            // stopTime1 has fired and been zeroed. E.g. times 5, 12 and 0 reverse the belt at 5 s
            // and 12 s of play and never again.
            if(stopTime1 > 0) {
                if(timePassed >= stopTime1) {
                    ChangeDirection();
                    stopTime1 = 0;
                }
            }
            else if(stopTime2 > 0) {
                if(timePassed >= stopTime2) {
                    ChangeDirection();
                    stopTime2 = 0;
                }
            }
            else if(stopTime3 > 0) {
                if(timePassed >= stopTime3) {
                    ChangeDirection();
                    stopTime3 = 0;
                }
            }


            // Every unit moves by the same step, e.g. speed 2 with a 0.02 s fixed step moves each
            // unit 0.04 to the right.
            incrementX = speed * Time.fixedDeltaTime;
        foreach (Component c in conveyorUnitsList)
        {
            c.transform.position = c.transform.position + new Vector3(incrementX, 0, 0);
        }

        // While speed is zero during a reversal pause, the left-moving branch is the one checked.
        if (speed > 0)
        {
            // Moving right, the rightmost unit past max_X loses its food, jumps to one unit left
            // of the leftmost and moves to the list front, so the left-to-right order and one-unit
            // spacing hold.
            if (conveyorUnitsList[conveyorUnitsList.Count - 1].transform.position.x >= max_X)
            {
                conveyorUnitsList[conveyorUnitsList.Count - 1].gameObject.GetComponent<ConveyorUnit>().DettachFood();
                conveyorUnitsList[conveyorUnitsList.Count - 1].transform.position = conveyorUnitsList[0].transform.position - new Vector3(1, 0, 0);

                Component temp = conveyorUnitsList[conveyorUnitsList.Count - 1];
                conveyorUnitsList.RemoveAt(conveyorUnitsList.Count - 1);
                conveyorUnitsList.Insert(0, temp);

                // -1 leaves the recycled unit empty and ends this step. 0 to 4 match the Food type
                // constants and take the first pooled food of that type, so that pool must hold at
                // least one food here.
                switch (foodGeneratorRef.GenerateOrNot(type))
                {
                    case -1:
                        return;

                    case 0:
                        conveyorUnitsList[0].GetComponent<ConveyorUnit>().AttachFood(availableBurgerList[0]);
                        availableBurgerList.RemoveAt(0);
                        break;

                    case 1:
                        conveyorUnitsList[0].GetComponent<ConveyorUnit>().AttachFood(availableFriesList[0]);
                        availableFriesList.RemoveAt(0);
                        break;

                    case 2:
                        conveyorUnitsList[0].GetComponent<ConveyorUnit>().AttachFood(availableHotdogList[0]);
                        availableHotdogList.RemoveAt(0);
                        break;

                    case 3:
                        conveyorUnitsList[0].GetComponent<ConveyorUnit>().AttachFood(availableSandwichList[0]);
                        availableSandwichList.RemoveAt(0);
                        break;

                    case 4:
                        conveyorUnitsList[0].GetComponent<ConveyorUnit>().AttachFood(availableChickenList[0]);
                        availableChickenList.RemoveAt(0);
                        break;
                }
            }
        }
        else
        {
            // Mirror of the right-moving case: the leftmost unit past min_X moves to one unit
            // right of the rightmost and to the list end, where any new food is attached.
            if (conveyorUnitsList[0].transform.position.x <= min_X)
            {
                conveyorUnitsList[0].gameObject.GetComponent<ConveyorUnit>().DettachFood();
                conveyorUnitsList[0].transform.position = conveyorUnitsList[conveyorUnitsList.Count - 1].transform.position + new Vector3(1, 0, 0);

                Component temp = conveyorUnitsList[0];
                conveyorUnitsList.RemoveAt(0);
                conveyorUnitsList.Add(temp);

                switch (foodGeneratorRef.GenerateOrNot(type))
                {
                    case -1:
                        return;

                    case 0:
                        conveyorUnitsList[conveyorUnitsList.Count - 1].GetComponent<ConveyorUnit>().AttachFood(availableBurgerList[0]);
                        availableBurgerList.RemoveAt(0);
                        break;

                    case 1:
                        conveyorUnitsList[conveyorUnitsList.Count - 1].GetComponent<ConveyorUnit>().AttachFood(availableFriesList[0]);
                        availableFriesList.RemoveAt(0);
                        break;

                    case 2:
                        conveyorUnitsList[conveyorUnitsList.Count - 1].GetComponent<ConveyorUnit>().AttachFood(availableHotdogList[0]);
                        availableHotdogList.RemoveAt(0);
                        break;

                    case 3:
                        conveyorUnitsList[conveyorUnitsList.Count - 1].GetComponent<ConveyorUnit>().AttachFood(availableSandwichList[0]);
                        availableSandwichList.RemoveAt(0);
                        break;

                    case 4:
                        conveyorUnitsList[conveyorUnitsList.Count - 1].GetComponent<ConveyorUnit>().AttachFood(availableChickenList[0]);
                        availableChickenList.RemoveAt(0);
                        break;
                }
            }
        }
    }
}

    /// <summary>
    /// Sets the signed speed (positive moves right) and makes all units and their foods visible.
    /// </summary>
    public void SetSpeed(float pSpeed) {
        speed = pSpeed;
        foreach (Component c in conveyorUnitsList)
        {
            c.GetComponent<ConveyorUnit>().Show();
        }
    }

    /// <summary>
    /// Times are compared with play time counted since start or the last Restart, and 0 leaves a
    /// slot unused. A later time lower than an earlier one fires as soon as the earlier one has.
    /// </summary>
    public void SetStopTimes(float time1, float time2, float time3) {
        this.stopTime1 = time1;
        this.stopTime2 = time2;
        this.stopTime3 = time3;
    }

    /// <summary>
    /// Stops the belt at once and reverses it after 0.5 s, e.g. speed 3 becomes 0 and then -3.
    /// </summary>
    public void ChangeDirection() {
        previousSpeed = speed;
        speed = 0;
        StartCoroutine(ChangeDirectionRoutine());
    }

    private IEnumerator ChangeDirectionRoutine() {
        yield return new WaitForSeconds(0.5f);
        speed = -previousSpeed;
    }

    /// <summary>
    /// The pool is filled 2 s later by delayedFoodSetting.
    /// </summary>
    public void AddFoods(int foodType, GameObject[] foods) {
        StartCoroutine(delayedFoodSetting(foodType, foods));
    }

    /// <summary>
    /// Returns a detached food to the pool for its type; types outside 0 to 4 are not stored.
    /// </summary>
    public void AddFoodBack(int foodType, GameObject food) {
        switch (foodType)
        {
            case 0:
                availableBurgerList.Add(food);
                break;

            case 1:
                availableFriesList.Add(food);
                break;

            case 2:
                availableHotdogList.Add(food);
                break;

            case 3:
                availableSandwichList.Add(food);
                break;

            case 4:
                availableChickenList.Add(food);
                break;
        }
    }

    /// <summary>
    /// Adds the foods to the pool for their type, then counts the sauce codes from
    /// OrderGenerator.GetSauceNeeds (0 ketchup, 1 mustard, 2 mayo, 3 relish; other values are
    /// ignored). Those counts are given to every food in that pool, including foods already there.
    /// E.g. needs {0, 0, 2} give goals ketchup 2, mustard 0, mayo 1, relish 0.
    /// </summary>
    IEnumerator delayedFoodSetting(int foodType, GameObject[] foods)
    {
        yield return new WaitForSeconds(2);

        int ketchupGoal = 0;
        int mustardGoal = 0;
        int mayoGoal = 0;
        int relishGoal = 0;

        switch (foodType)
        {
            case 0:
                availableBurgerList.AddRange(foods);
                int[] burgerSauceNeeds = orderGeneratorRef.GetSauceNeeds(Food.BURGER);
                for(int i=0; i < burgerSauceNeeds.Length; i++) {
                    switch (burgerSauceNeeds[i])
                    {
                        case 0:
                            ketchupGoal += 1;
                            continue;

                        case 1:
                            mustardGoal += 1;
                            continue;

                        case 2:
                            mayoGoal += 1;
                            continue;

                        case 3:
                            relishGoal += 1;
                            continue;
                    }
                }

                foreach (GameObject g in availableBurgerList)
                {
                    g.GetComponent<Food>().SetNeeds(ketchupGoal, mustardGoal, mayoGoal, relishGoal);
                }
                break;


            case 1:
                availableFriesList.AddRange(foods);
                int[] friesSauceNeeds = orderGeneratorRef.GetSauceNeeds(Food.FRIES);
                for (int i = 0; i < friesSauceNeeds.Length; i++)
                {
                    switch (friesSauceNeeds[i])
                    {
                        case 0:
                            ketchupGoal += 1;
                            continue;

                        case 1:
                            mustardGoal += 1;
                            continue;

                        case 2:
                            mayoGoal += 1;
                            continue;

                        case 3:
                            relishGoal += 1;
                            continue;
                    }
                }

                foreach (GameObject g in availableFriesList)
                {
                    g.GetComponent<Food>().SetNeeds(ketchupGoal, mustardGoal, mayoGoal, relishGoal);
                }
                break;

            case 2:
                availableHotdogList.AddRange(foods);
                int[] hotdogSauceNeeds = orderGeneratorRef.GetSauceNeeds(Food.HOTDOG);
                for (int i = 0; i < hotdogSauceNeeds.Length; i++)
                {
                    switch (hotdogSauceNeeds[i])
                    {
                        case 0:
                            ketchupGoal += 1;
                            continue;

                        case 1:
                            mustardGoal += 1;
                            continue;

                        case 2:
                            mayoGoal += 1;
                            continue;

                        case 3:
                            relishGoal += 1;
                            continue;
                    }
                }

                foreach (GameObject g in availableHotdogList)
                {
                    g.GetComponent<Food>().SetNeeds(ketchupGoal, mustardGoal, mayoGoal, relishGoal);
                }
                break;

            case 3:
                availableSandwichList.AddRange(foods);
                int[] sandwichSauceNeeds = orderGeneratorRef.GetSauceNeeds(Food.SANDWICH);
                for (int i = 0; i < sandwichSauceNeeds.Length; i++)
                {
                    switch (sandwichSauceNeeds[i])
                    {
                        case 0:
                            ketchupGoal += 1;
                            continue;

                        case 1:
                            mustardGoal += 1;
                            continue;

                        case 2:
                            mayoGoal += 1;
                            continue;

                        case 3:
                            relishGoal += 1;
                            continue;
                    }
                }

                foreach (GameObject g in availableSandwichList)
                {
                    g.GetComponent<Food>().SetNeeds(ketchupGoal, mustardGoal, mayoGoal, relishGoal);
                }
                break;

            case 4:
                availableChickenList.AddRange(foods);
                int[] chickenSauceNeeds = orderGeneratorRef.GetSauceNeeds(Food.FRIED_CHICKEN);
                for (int i = 0; i < chickenSauceNeeds.Length; i++)
                {
                    switch (chickenSauceNeeds[i])
                    {
                        case 0:
                            ketchupGoal += 1;
                            continue;

                        case 1:
                            mustardGoal += 1;
                            continue;

                        case 2:
                            mayoGoal += 1;
                            continue;

                        case 3:
                            relishGoal += 1;
                            continue;
                    }
                }

                foreach (GameObject g in availableChickenList)
                {
                    g.GetComponent<Food>().SetNeeds(ketchupGoal, mustardGoal, mayoGoal, relishGoal);
                }
                break;
        }
    }

    /// <summary>
    /// Hides each unit's renderer together with any food it carries; Show reverses this.
    /// </summary>
    public void Hide() {
        foreach (Component c in conveyorUnitsList)
        {
            c.GetComponent<ConveyorUnit>().Hide();
        }
    }


    public void Show()
    {
        foreach (Component c in conveyorUnitsList)
        {
            c.GetComponent<ConveyorUnit>().Show();
        }
    }

    /// <summary>
    /// Detaching first returns every food on the belt to the pools, so the destroy loops below
    /// remove those foods as well as the idle ones.
    /// </summary>
    public void Restart()
    {
        foreach (Component c in conveyorUnitsList)
        {
            c.GetComponent<ConveyorUnit>().DettachFood();
        }

        foreach (GameObject g in availableBurgerList)
        {
            Destroy(g);
        }

        foreach (GameObject g in availableFriesList)
        {
            Destroy(g);
        }

        foreach (GameObject g in availableHotdogList)
        {
            Destroy(g);
        }

        foreach (GameObject g in availableChickenList)
        {
            Destroy(g);
        }

        foreach (GameObject g in availableSandwichList)
        {
            Destroy(g);
        }

        availableBurgerList.Clear();
        availableFriesList.Clear();
        availableHotdogList.Clear();
        availableChickenList.Clear();
        availableSandwichList.Clear();

        // With the stop times and play time cleared, SetStopTimes must be called again to get
        // reversals in the next run.
        stopTime1 = 0;
        stopTime2 = 0;
        stopTime3 = 0;
        timePassed = 0;

        // Deactivating the object 0.1 s later also stops any of its coroutines still waiting, such
        // as a pending reversal or pool fill.
        StartCoroutine(delayedDeactivate());
    }

    IEnumerator delayedDeactivate() {
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
