using UnityEngine;
using UnityEngine.UI; //de image van de UI ook kan aanpassen

public class ScoreBoard : MonoBehaviour {

	public Winner _Winner;

	float WinningScore = 5;
	public float Team1Score = 0;
	public float Team2Score = 0;
	float Team1Ratio;
	float Team2Ratio;

	public Image Team1;
	public Image Team2;
	// Use this for initialization
	void Start () 
	{
		UpdateScoreBar();
	}

	/// <summary>
	/// Each bar's x-scale is its score over WinningScore, so a score of 3 gives a scale of 0.6 and
	/// 5 fills the bar.
	/// </summary>
	public void UpdateScoreBar()
	{
		//berekeningen
		Team1Ratio = Team1Score / WinningScore;
		Team2Ratio = Team2Score / WinningScore;

		Team1.rectTransform.localScale = new Vector3(Team1Ratio,1,1);
		Team2.rectTransform.localScale = new Vector3(Team2Ratio,1,1);
	}

	public void T1Scored()
	{
		Team1Score++;
		// A point for one team also takes one from the other, floored at 0, so the bars move in
		// opposite directions.
		Team2Score--;
		if(Team2Score < 0)
		{
			Team2Score = 0;
		}
		// Capped at WinningScore so the bar never scales past full.
		if(Team1Score >= WinningScore)
		{
			Team1Score = WinningScore;
			_Winner.Player1Wins();
		}
		UpdateScoreBar();
	}
	public void T2Scored()
	{
		Team2Score++;
		Team1Score--;
		if(Team1Score < 0)
		{
			Team1Score = 0;
		}
		if(Team2Score >= WinningScore)
		{
			Team2Score = WinningScore;
			_Winner.Player2Wins();
		}
		UpdateScoreBar();
	}
}
