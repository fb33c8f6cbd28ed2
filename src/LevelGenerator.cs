using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    //Extended from a monobehavior so that we can have the object exist both in test scene and in our main scene

    //reference to the food generator from the level
    public FoodGenerator foodGeneratorRef;
    //food generator for recipes
    public OrderGenerator orderGeneratorRef;
    //clock script reference so I can give clock the amount of time for level
    public Clock clockRef;

    //Conveyor Belts
    public GameObject conveyorBeltBottomObj, conveyorBeltMiddleObj, conveyorBeltTopObj;
    //sauce var
    int[][] sauces;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    public void GenerateLevel()
    {
        //Get the current level in that handles all levels and is the list for the levels
        
        int currentLevel = GameModeAndLevel.current.getCurrentLevel();

        if(currentLevel == 1)
        {
            //Set the time
            clockRef.SetTime(140);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.45f);

            //set sauces
            sauces = new int[2][];
            sauces[0] = new int[] {SauceManager.KETCHUP, SauceManager.MUSTARD};
            sauces[1] = new int[] {SauceManager.KETCHUP};

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES }, sauces, new int[] { 3, 4 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);


        }
        else if (currentLevel == 2)
        {
            //Set the time
            clockRef.SetTime(120);

            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.5f);

            //set sauces
            sauces = new int[2][];
            sauces[0] = new int[] { SauceManager.RELISH, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.KETCHUP };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES }, sauces, new int[] { 5, 5 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_OTHER_PATTERN);
        }
        else if (currentLevel == 3)
        {
            //Set the time
            clockRef.SetTime(120);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.45f);

            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(.4f);

            //set sauces
            sauces = new int[2][];
            sauces[0] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.MUSTARD };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES }, sauces, new int[] { 5, 5 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.FRIES }, FoodGenerator.ONE_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER }, FoodGenerator.RANDOM_PATTERN);
        }
        else if (currentLevel == 4)
        {
            //Set the time
            clockRef.SetTime(126);

            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(.45f);

            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.45f);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.RELISH};
            sauces[1] = new int[] { SauceManager.MAYO };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MUSTARD };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 6, 7, 5 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.FRIES, Food.HOTDOG }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 5)
        {
            //Set the time
            clockRef.SetTime(140);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.45f);

            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.5f);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 6, 8, 6 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.FRIES, Food.HOTDOG }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 6)
        {
            //Set the time
            clockRef.SetTime(140);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.5f);

            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.45f);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MAYO, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.MUSTARD };
            sauces[2] = new int[] { SauceManager.MUSTARD, SauceManager.RELISH };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 6, 8, 6 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.HOTDOG }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 7)
        {
            //Set the time
            clockRef.SetTime(120);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);

            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.65f);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MUSTARD};
            sauces[1] = new int[] { SauceManager.MAYO, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.KETCHUP };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 5, 6, 5 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.HOTDOG, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 8)
        {
            //Set the time
            clockRef.SetTime(140);

            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.5f);

            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.5f);

            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.5f);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MAYO, SauceManager.RELISH };
            sauces[1] = new int[] { SauceManager.KETCHUP };
            sauces[2] = new int[] { SauceManager.RELISH };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 7, 7, 7 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.HOTDOG, Food.BURGER }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 9)
        {
            //Set the time
            clockRef.SetTime(145);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.5f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(70, 0, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.5f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(70, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.5f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(70, 0, 0);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MUSTARD, SauceManager.KETCHUP };
            sauces[1] = new int[] { SauceManager.RELISH, SauceManager.RELISH};
            sauces[2] = new int[] { SauceManager.KETCHUP};

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG }, sauces, new int[] { 8, 8, 8 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG}, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.HOTDOG, Food.BURGER }, FoodGenerator.RANDOM_PATTERN);

        }
        else if (currentLevel == 10)
        {
            //Set the time
            clockRef.SetTime(145);

           
            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.55f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(40, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.55f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 0, 0);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MUSTARD };
            sauces[1] = new int[] { SauceManager.MAYO, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MUSTARD };

            orderGeneratorRef.SetOrder(new int[] { Food.FRIES, Food.HOTDOG, Food.SANDWICH }, sauces, new int[] { 6, 7, 8 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.HOTDOG, Food.SANDWICH }, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.SANDWICH, Food.FRIES }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel ==11)
        {
            //Set the time
            clockRef.SetTime(140);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.55f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 66, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(.55f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(70, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.55f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 100, 0);

            //set sauces
            sauces = new int[4][];
            sauces[0] = new int[] { SauceManager.MUSTARD };
            sauces[1] = new int[] { SauceManager.MUSTARD, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.MUSTARD };
            sauces[3] = new int[] { SauceManager.MAYO };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH }, sauces, new int[] { 5, 6, 6, 7 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.HOTDOG, Food.FRIES}, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.SANDWICH, Food.HOTDOG, Food.BURGER }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.FRIES, Food.SANDWICH }, FoodGenerator.EVERY_OTHER_PATTERN);

        }
        else if (currentLevel == 12)
        {
            //Set the time
            clockRef.SetTime(140);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.55f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 0, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.55f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 90, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.6f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 60, 100);

            //set sauces
            sauces = new int[4][];
            sauces[0] = new int[] { SauceManager.MAYO , SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.KETCHUP };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO };
            sauces[3] = new int[] { SauceManager.KETCHUP };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH }, sauces, new int[] { 6, 7, 6, 7 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES}, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.SANDWICH, Food.HOTDOG }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.FRIES, Food.SANDWICH}, FoodGenerator.EVERY_OTHER_PATTERN);

        }
        else if (currentLevel == 13)
        {
            //Set the time
            clockRef.SetTime(120);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.6f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 80, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.55f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.6f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 60, 0);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP };
            sauces[1] = new int[] { SauceManager.MUSTARD, SauceManager.MUSTARD, SauceManager.MUSTARD };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MUSTARD };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.HOTDOG, Food.SANDWICH }, sauces, new int[] { 6, 6, 6 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] {Food.HOTDOG}, FoodGenerator.EVERY_OTHER_PATTERN); ;
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER }, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.SANDWICH }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 14)
        {
            //Set the time
            clockRef.SetTime(140);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.55f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(30, 70, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.6f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 90, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.6f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 60, 100);

            //set sauces
            sauces = new int[4][];
            sauces[0] = new int[] { SauceManager.MAYO, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP};
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO};
            sauces[3] = new int[] { SauceManager.KETCHUP };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH }, sauces, new int[] { 5, 9, 6, 7 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.SANDWICH, Food.HOTDOG}, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.FRIES }, FoodGenerator.EVERY_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.HOTDOG, Food.SANDWICH }, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 15)
        {
            //Set the time
            clockRef.SetTime(140);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.65f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(40, 75, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 90, 0);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MUSTARD, SauceManager.MUSTARD };
            sauces[1] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP };
            sauces[2] = new int[] { SauceManager.RELISH, SauceManager.RELISH };

            orderGeneratorRef.SetOrder(new int[] { Food.HOTDOG, Food.SANDWICH, Food.FRIED_CHICKEN }, sauces, new int[] { 8, 8, 10 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] {Food.HOTDOG, Food.FRIED_CHICKEN }, FoodGenerator.RANDOM_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.SANDWICH, Food.FRIED_CHICKEN}, FoodGenerator.EVERY_2_PATTERN);

        }
        else if (currentLevel == 16)
        {
            //Set the time
            clockRef.SetTime(155);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(60, 100, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(80, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 80, 140);

            //set sauces
            sauces = new int[5][];
            sauces[0] = new int[] { SauceManager.MUSTARD, SauceManager.MAYO};
            sauces[1] = new int[] { SauceManager.KETCHUP, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.RELISH };
            sauces[3] = new int[] { SauceManager.MUSTARD };
            sauces[4] = new int[] { SauceManager.MAYO };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH, Food.FRIED_CHICKEN }, sauces, new int[] { 7, 7, 7, 8, 7 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.SANDWICH}, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.FRIED_CHICKEN, Food.FRIES, Food.BURGER }, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.FRIES, Food.HOTDOG}, FoodGenerator.EVERY_2_PATTERN);


        }
        else if (currentLevel == 17)
        {
            //Set the time
            clockRef.SetTime(165);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.65f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(60, 100, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.65f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(80, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.7f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 80, 140);

            //set sauces
            sauces = new int[5][];
            sauces[0] = new int[] { SauceManager.MUSTARD, SauceManager.MAYO };
            sauces[1] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP };
            sauces[2] = new int[] { SauceManager.MUSTARD, SauceManager.MUSTARD, SauceManager.RELISH };
            sauces[3] = new int[] { SauceManager.RELISH, SauceManager.RELISH };
            sauces[4] = new int[] { SauceManager.MUSTARD };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH, Food.FRIED_CHICKEN }, sauces, new int[] { 8, 8, 6, 8, 8 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.FRIES, Food.HOTDOG, Food.FRIED_CHICKEN }, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER, Food.SANDWICH}, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.HOTDOG, Food.FRIED_CHICKEN }, FoodGenerator.EVERY_OTHER_PATTERN);


        }
        else if (currentLevel == 18)
        {
            //Set the time
            clockRef.SetTime(155);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.7f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(60, 100, 0);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.7f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(80, 0, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(.7f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 80, 140);

            //set sauces
            sauces = new int[3][];
            sauces[0] = new int[] { SauceManager.MAYO, SauceManager.MAYO, SauceManager.MAYO};
            sauces[1] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.MAYO, SauceManager.MAYO };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.HOTDOG, Food.FRIED_CHICKEN }, sauces, new int[] { 12, 8, 12 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.HOTDOG}, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.BURGER }, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.FRIED_CHICKEN }, FoodGenerator.EVERY_OTHER_PATTERN);


        }
        else if (currentLevel == 19)
        {
            //Set the time
            clockRef.SetTime(185);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(-.7f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(30, 60, 90);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.7f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(30, 55, 0);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.75f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(50, 80, 140);

            //set sauces
            sauces = new int[5][];
            sauces[0] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP};
            sauces[1] = new int[] { SauceManager.MUSTARD, SauceManager.RELISH };
            sauces[2] = new int[] { SauceManager.KETCHUP, SauceManager.MAYO, SauceManager.RELISH };
            sauces[3] = new int[] { SauceManager.MUSTARD };
            sauces[4] = new int[] { SauceManager.MAYO, SauceManager.MAYO };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH, Food.FRIED_CHICKEN }, sauces, new int[] { 9, 9, 7, 9, 9 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.FRIED_CHICKEN, Food.SANDWICH }, FoodGenerator.EVERY_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.FRIES, Food.HOTDOG}, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.BURGER, Food.HOTDOG, Food.FRIES }, FoodGenerator.EVERY_OTHER_PATTERN);


        }
        else if (currentLevel == 20)
        {
            //Set the time
            clockRef.SetTime(200);

            //BOTTOM
            conveyorBeltBottomObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetSpeed(.75f);
            //Set stop times
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().SetStopTimes(40, 75, 150);

            //MIDDLE
            conveyorBeltMiddleObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetSpeed(-.75f);
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().SetStopTimes(35, 60, 100);

            //TOP
            conveyorBeltTopObj.SetActive(true);
            //Set Belts to move expected way
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetSpeed(-.8f);
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().SetStopTimes(75, 100, 160);

            //set sauces
            sauces = new int[5][];
            sauces[0] = new int[] { SauceManager.MUSTARD, SauceManager.RELISH};
            sauces[1] = new int[] { SauceManager.MUSTARD };
            sauces[2] = new int[] { SauceManager.MAYO, SauceManager.MAYO };
            sauces[3] = new int[] { SauceManager.KETCHUP, SauceManager.KETCHUP };
            sauces[4] = new int[] { SauceManager.MUSTARD, SauceManager.RELISH, SauceManager.RELISH };

            orderGeneratorRef.SetOrder(new int[] { Food.BURGER, Food.FRIES, Food.HOTDOG, Food.SANDWICH, Food.FRIED_CHICKEN }, sauces, new int[] { 8, 10, 11, 10, 8 });

            //Setting Food times
            foodGeneratorRef.SetFoods(ConveyorBelt.BOTTOM, new int[] { Food.BURGER, Food.FRIES, Food.SANDWICH }, FoodGenerator.EVERY_OTHER_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.MIDDLE, new int[] { Food.HOTDOG, Food.SANDWICH}, FoodGenerator.EVERY_2_PATTERN);
            foodGeneratorRef.SetFoods(ConveyorBelt.TOP, new int[] { Food.FRIED_CHICKEN, Food.HOTDOG, Food.FRIES }, FoodGenerator.RANDOM_PATTERN);


        }
    }

    public void Restart()
    {
        foodGeneratorRef.Restart();

        if (conveyorBeltBottomObj.activeSelf)
        {
            conveyorBeltBottomObj.GetComponent<ConveyorBelt>().Restart();
        }

        if (conveyorBeltMiddleObj.activeSelf)
        {
            conveyorBeltMiddleObj.GetComponent<ConveyorBelt>().Restart();
        }

        if (conveyorBeltTopObj.activeSelf)
        {
            conveyorBeltTopObj.GetComponent<ConveyorBelt>().Restart();
        }
    }
}
