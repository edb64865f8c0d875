/*
 * Switches to the GameJam2017 scene four seconds after its first Update.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour {
    void Update()
    {
        Invoke("LoadingGame", 4);
    }

    void LoadingGame()
    {
        SceneManager.LoadScene("GameJam2017");
    }
}
