/*
 * Quits the application when Escape is released; Unity maps the Android back button to that key.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class StartAppBackPlugin : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            exit();
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
