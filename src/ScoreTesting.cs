using UnityEngine;

public class ScoreTesting : MonoBehaviour {

	public ScoreBoard _ScoreBoard;

	// Update is called once per frame
	void Update () 
	{
		// Left click scores for team 1 and right click for team 2, for trying the score bar
		// without playing.
		if(Input.GetMouseButtonDown (0))
		{ 
			_ScoreBoard.T1Scored();
		}
		if(Input.GetMouseButtonDown (1))
		{ 
			_ScoreBoard.T2Scored();
		}
	}
}
