/*
 * One slot of a conveyor belt that carries at most one food. Attaching parents the food to the
 * slot so it moves with it, and detaching hands the food back to the parent ConveyorBelt's pool
 * and resets it.
 */
using UnityEngine;

public class ConveyorUnit : MonoBehaviour {

    private ConveyorBelt beltRef;

    private GameObject foodRef;

    // Use this for initialization
    void Start () {
        // The unit must be a direct child of the ConveyorBelt.
        beltRef = transform.parent.gameObject.GetComponent<ConveyorBelt>();
    }

    public void AttachFood(GameObject food) {
        foodRef = food;
        foodRef.transform.parent = transform;
        // Fried chicken sits 0.2 above the unit and other foods sit 0.05 above it.
        if (foodRef.GetComponent<Food>().type != Food.FRIED_CHICKEN)
        {
            foodRef.transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
        }
        else {
            foodRef.transform.position = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
        }
    }

    public void DettachFood() {
        // Empty units do nothing, so the belt can call this on every unit.
        if (foodRef != null) {
            beltRef.AddFoodBack(foodRef.GetComponent<Food>().type, foodRef);
            foodRef.GetComponent<Food>().Reset();
            foodRef = null;
        }
    }

    public void Hide() {
        GetComponentInChildren<Renderer>().enabled = false;
        if(foodRef != null) {
            foodRef.GetComponent<Food>().Hide();
        }
    }

    public void Show() {
        GetComponentInChildren<Renderer>().enabled = true;
        if(foodRef != null) {
            foodRef.GetComponent<Food>().Show();
        }
    }
}
