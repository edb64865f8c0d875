/*
 * Hides both win panels at start, then shows the panel of whichever player a win method names.
 */
using UnityEngine;

public class Winner : MonoBehaviour {
	public GameObject P1Win;
	public GameObject P2Win;


	public AudioSource Win;
	bool GameSet = false;

	// Use this for initialization
	void Start () 
	{
		Win = GetComponent<AudioSource>();
		//deactivates the players wins
		P1Win.SetActive(false);
		P2Win.SetActive(false);
	}
	public void Player1Wins()
	{
		P1Win.SetActive(true);
		P2Win.SetActive(false);
		WinSound();
		// Set after WinSound, so the sound plays only on the first win, while later wins still
		// swap the panels.
		GameSet = true;
	}
	public void Player2Wins()
	{
		P1Win.SetActive(false);
		P2Win.SetActive(true);
		WinSound();
		GameSet = true;
	}

	public void WinSound()
	{
		if(GameSet == false)
		{
			Win.Play();
		}
	}
}
