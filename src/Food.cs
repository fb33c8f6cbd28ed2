/*
 * Tracks sauce splats on one food item against per-sauce goals set by ConveyorBelt, judging each
 * collision with a tagged sauce object. Going over a goal, or hitting a sauce whose goal is zero,
 * marks the food wrong. Matching every nonzero goal exactly marks it right and reports to
 * OrderGenerator. isInPlay gates scoring and the re-enabling of the collider, and Reset returns
 * the food to the waiting area so the belt's pool can reuse it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Food : MonoBehaviour {

    //constants
    public static int BURGER = 0;
    public static int FRIES = 1;
    public static int HOTDOG = 2;
    public static int SANDWICH = 3;
    public static int FRIED_CHICKEN = 4;

    /// <summary>
    /// Index 0 is shown on success and index 1 on a mistake.
    /// </summary>
    public Sprite[] correctWrongSprites;
    public SpriteRenderer correctWrongRend;

    public int type;

    private Transform foodWaitingArea;
    private OrderGenerator orderGeneratorRef;

    /// <summary>
    /// Goals come from SetNeeds and are not cleared by Reset; the splat counts are.
    /// </summary>
    private int ketchupGoal, mustardGoal, mayoGoal, relishGoal;
    private int numKetchupSplats, numMustardSplats, numMayoSplats, numRelishSplats;

    private bool isInPlay;

    // Use this for initialization
    void Start () {
        // Needs scene objects at these exact paths.
        GameObject temp = GameObject.Find("ConveyorBelts/FoodWaitingArea");
        foodWaitingArea = temp.transform;

        GameObject temp2 = GameObject.Find("OrderGenerator");
        orderGeneratorRef = temp2.GetComponent<OrderGenerator>();

        correctWrongRend.enabled = false;
    }

    public void SetNeeds(int ketchup, int mustard, int mayo, int relish) {
        ketchupGoal = ketchup;
        mustardGoal = mustard;
        mayoGoal = mayo;
        relishGoal = relish;

        gameObject.GetComponent<Collider>().enabled = true;
        isInPlay = true;
    }

    public void Hide() {
        GetComponent<Renderer>().enabled = false;
        correctWrongRend.gameObject.SetActive(false);
        gameObject.GetComponent<Collider>().enabled = false;
    }

    public void Show() {
        GetComponent<Renderer>().enabled = true;
        correctWrongRend.gameObject.SetActive(true);
        // After Hide, a food that is no longer in play keeps its collider off.
        if(isInPlay)
            gameObject.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Moves the food back to the waiting area and clears splats, paint and the mark, making it
    /// scorable again with its previous goals.
    /// </summary>
    public void Reset() {
        transform.SetParent(foodWaitingArea);
        transform.position = foodWaitingArea.position;

        numKetchupSplats = 0;
        numMustardSplats = 0;
        numMayoSplats = 0;
        numRelishSplats = 0;

        GetComponent<P3D_Paintable>().ClearAllColors();

        correctWrongRend.enabled = false;
        gameObject.GetComponent<Collider>().enabled = true;
        isInPlay = true;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Splats count only while the food is in play and the order goal for this type is not yet
        // met.
        if (isInPlay && !orderGeneratorRef.GetGoalCompleted(type))
        {
            if (collision.gameObject.tag.Equals("Ketchup"))
            {
                // E.g. with ketchupGoal 2, the first and second splats go to CheckIfFinished and
                // the second completes ketchup. A third makes 3 > 2 and spoils the food, and with
                // goal 0 any ketchup spoils it.
                if (ketchupGoal > 0)
                {
                    numKetchupSplats++;
                    if (numKetchupSplats > ketchupGoal)
                    {
                        MessedUp();
                    }
                    else
                    {
                        CheckIfFinished();
                    }
                }
                else
                {
                    MessedUp();
                }
            }

            else if (collision.gameObject.tag.Equals("Mustard"))
            {
                if (mustardGoal > 0)
                {
                    numMustardSplats++;
                    if (numMustardSplats > mustardGoal)
                    {
                        MessedUp();
                    }
                    else
                    {
                        CheckIfFinished();
                    }
                }
                else
                {
                    MessedUp();
                }
            }

            else if (collision.gameObject.tag.Equals("Mayo"))
            {
                if (mayoGoal > 0)
                {
                    numMayoSplats++;
                    if (numMayoSplats > mayoGoal)
                    {
                        MessedUp();
                    }
                    else
                    {
                        CheckIfFinished();
                    }
                }
                else
                {
                    MessedUp();
                }
            }

            else if (collision.gameObject.tag.Equals("Relish"))
            {
                if (relishGoal > 0)
                {
                    numRelishSplats++;
                    if (numRelishSplats > relishGoal)
                    {
                        MessedUp();
                    }
                    else
                    {
                        CheckIfFinished();
                    }
                }
                else
                {
                    MessedUp();
                }
            }
        }
    }

    private void CheckIfFinished() {
        // Sauces with goal zero are skipped, and each other sauce must have exactly its goal. E.g.
        // goals 1, 0, 2, 0 need one ketchup and two mayo splats.
        if (ketchupGoal > 0 && numKetchupSplats != ketchupGoal) {
            return;
        }

        if (mustardGoal > 0 && numMustardSplats != mustardGoal)
        {
            return;
        }

        if (mayoGoal > 0 && numMayoSplats != mayoGoal)
        {
            return;
        }

        if (relishGoal > 0 && numRelishSplats != relishGoal)
        {
            return;
        }

        StartCoroutine(delayedDeactivate());
    }

    private void MessedUp() {
        // The collider stays on, but with isInPlay false any further hits are ignored.
        isInPlay = false;
        correctWrongRend.enabled = true;
        correctWrongRend.sprite = correctWrongSprites[1];
    }

    /// <summary>
    /// Success is reported at once, while the collider turns off only after 0.35 s.
    /// </summary>
    IEnumerator delayedDeactivate() {
        isInPlay = false;
        orderGeneratorRef.IncreaseDone(type);
        correctWrongRend.enabled = true;
        correctWrongRend.sprite = correctWrongSprites[0];
        yield return new WaitForSeconds(0.35f);
        gameObject.GetComponent<Collider>().enabled = false;
    }
}
