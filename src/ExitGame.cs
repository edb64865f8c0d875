using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quits the application when the assigned button is clicked.
/// </summary>
public class ExitGame : MonoBehaviour {

    public Button Exitbutton;

    // Use this for initialization
    void Start () {
        Exitbutton.onClick.AddListener(Exit);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void Exit()
    {
        Application.Quit();
    }
}
