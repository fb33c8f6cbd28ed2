/*
 * Marks one displayed order as done by turning on its completion renderer.
 */
using UnityEngine;

public class OrderFood : MonoBehaviour
{
    public Renderer completeRend;

    void Start(){

    }

    public void Complete(){
        this.completeRend.enabled = true;
    }
}
