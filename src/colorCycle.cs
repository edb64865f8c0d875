/*
 * Every 0.9 seconds a white highlight moves to the next of three lanes, while the other lanes fade
 * through the colors array. The lane flags and forward are static, so every instance shares them.
 * When forward is zero the highlight runs lane 1, 2, 3, and otherwise it runs lane 1, 3, 2.
 */
using UnityEngine;

public class colorCycle : MonoBehaviour {

	public Color[] colors;
	public SpriteRenderer lane1;
	public SpriteRenderer lane2;
	public SpriteRenderer lane3;
	private int nextIndex;

	float timer1 =0;  
	public int currentIndex=0;

	float changeColourTime = 1;
	float timer=0;
	public static bool lane1Active = true;
	public static bool lane2Active = false;
	public static bool lane3Active = false;
	/// <summary>
	/// Zero picks the first order, and every other value picks the reverse one.
	/// </summary>
	public static int forward = 0;

	// Use this for initialization
	void Start () 
	{
		if(colors == null || colors.Length<2)
			Debug.Log("Need to setup colors array in inspector");
		nextIndex = (currentIndex+1)%colors.Length;
	}

	// Update is called once per frame
	void Update () 
	{

		if(timer>=0.9)
		{
			timer=0;

			if(forward == 0)
			{
				if(lane1Active)
				{
					lane1Active = false;
					lane2Active = true;
				}
				else if(lane2Active)
				{
					lane2Active = false;
					lane3Active = true;
				}
				else if(lane3Active)
				{
					lane3Active = false;
					lane1Active = true;
				}
			}
			else
			{
				if(lane1Active)
				{
					lane1Active = false;
					lane3Active = true;
				}
				else if(lane2Active)
				{
					lane2Active = false;
					lane1Active = true;
				}
				else if(lane3Active)
				{
					lane3Active = false;
					lane2Active = true;
				}
			}
		}
		
		if(lane1Active == true)
		{
			lane1.color = Color.white;
			
		}
		else
		{	
			if(timer1 > changeColourTime)
			{
				// The first inactive lane to find timer1 past changeColourTime advances the pair
				// and resets timer1, so the pair moves once per period and the later lanes reuse
				// it.
				currentIndex= (currentIndex+1)%colors.Length;
				nextIndex = (currentIndex+1)%colors.Length;
				timer1=0;
			}
			// With timer1 at 0.5 and changeColourTime at 1, the lane sits halfway from
			// colors[currentIndex] to colors[nextIndex].
			lane1.color = Color.Lerp(colors[currentIndex], colors[nextIndex], timer1/changeColourTime);
		}

		if(lane2Active == true)
		{
			lane2.color = Color.white;
			
		}
		else
		{	
			if(timer1 > changeColourTime)
			{
				currentIndex= (currentIndex+1)%colors.Length;
				nextIndex = (currentIndex+1)%colors.Length;
				timer1=0;
			}
			lane2.color = Color.Lerp(colors[currentIndex], colors[nextIndex], timer1/changeColourTime);
		}

		if(lane3Active == true)
		{
			lane3.color = Color.white;
			
		}
		else
		{	
			if(timer1 > changeColourTime)
			{
				currentIndex= (currentIndex+1)%colors.Length;
				nextIndex = (currentIndex+1)%colors.Length;
				timer1=0;
			}
			lane3.color = Color.Lerp(colors[currentIndex], colors[nextIndex], timer1/changeColourTime);
		}

		timer+=Time.deltaTime;
		timer1+=Time.deltaTime;
	}
	


}
