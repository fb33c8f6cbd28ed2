using System.Collections;
using UnityEngine;
using UnityEngine.XR;

public class StartMenu : MonoBehaviour
{
    public GameObject StartStuff;
    public GameObject LoadingScreen;

    private bool isModeChosen;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void SetMode(int pMode)
    {
        GameModeAndLevel.current.setCurrentMode(pMode);
        isModeChosen = true;

        StartCoroutine(delayedSceneLoad());
    }

    public bool GetIsModeChosen()
    {
        return isModeChosen;
    }

    IEnumerator delayedSceneLoad()
    {
        // This line waits for 0.4 seconds and allows the StartButton to get pressed animation
        yield return new WaitForSeconds(0.4f);

        StartStuff.SetActive(false);

        LoadingScreen.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        LoadingScreen.GetComponent<LoadingScreen>().LoadScene();

    }
}
