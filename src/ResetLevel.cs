/*
 * Restarts the level: clicking the reset button reloads whichever scene is active, by its name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ResetLevel : MonoBehaviour {

	public Button theResetButton;
    private Scene scene;

    public GameObject MenuObject;

    // Use this for initialization
    void Start () {

		theResetButton.onClick.AddListener(ResetAllResets);

	}

    void Update()
    {

    }


    void ResetAllResets()
	{

        // A scene must be in the build settings to be loaded by name.
        scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);

    }

}
