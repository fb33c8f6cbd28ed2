using UnityEngine;

public class Room : MonoBehaviour
{
    // takes the sauce off the room's walls
    public void Clear(){
        foreach ( P3D_Paintable paintable in GetComponentsInChildren<P3D_Paintable>() ){
            paintable.ClearAllColors();
        }
    }
}
