using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    bool loadScene;

    // Use this for initialization
    void Start()
    {
        loadScene = false;
    }

    public void LoadScene()
    {
        if(loadScene == false)
        {
            loadScene = true;
            StartCoroutine(LoadNewScene());
        }
    }

    IEnumerator LoadNewScene()
    {
        // This line waits for 1 second before the scene starts loading
        yield return new WaitForSeconds(1);

        AsyncOperation async = SceneManager.LoadSceneAsync("GameNonVR");

        while(!async.isDone)
        {
            yield return null;
        }
    }

}
