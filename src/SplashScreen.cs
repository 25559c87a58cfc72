using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadNewScene());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the splash for five seconds, then loads the menu in the background.
    /// </summary>
    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(5);

        AsyncOperation async = SceneManager.LoadSceneAsync("MenuScene");

        // Waits until the load finishes; loading the menu replaces this scene.
        while (!async.isDone)
        {
            yield return null;
        }
    }
}
