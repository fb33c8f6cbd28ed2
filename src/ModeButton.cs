/*
 * Start-menu button that grows by 10% while hovered and, when clicked, hands its type to the
 * StartMenu; hover and click do nothing once the menu reports a mode chosen.
 */
using UnityEngine;

public class ModeButton : MonoBehaviour
{
    public static int NORMAL_MODE = 0;
    public static int MULTI_MODE = 1;

    public StartMenu startMenuRef;
    public int type;

    Vector3 originalScale;

    // Start is called before the first frame update
    void Start()
    {
        // Stored once so hover scaling returns to the starting size instead of compounding.
        originalScale = transform.localScale;
    }

    public void PointerEnter()
    {
        if (!startMenuRef.GetIsModeChosen())
        {
            transform.localScale = originalScale * 1.1f;
        }
    }

    public void PointerExit()
    {
        if (!startMenuRef.GetIsModeChosen())
        {
            transform.localScale = originalScale;
        }
    }

    public void Clicked()
    {
        if (!startMenuRef.GetIsModeChosen())
        {
            startMenuRef.SetMode(type);
        }
    }

}
