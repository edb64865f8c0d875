using UnityEngine;

public class SphereMechanics : MonoBehaviour {

	public GameObject SphereP1;
	public GameObject SphereP2;

	public float speed;

	public AudioSource[] Source; 
	public AudioSource Hit3;
	public AudioSource tie;

	// Use this for initialization
	void Start () 
	{
		// Expects at least two AudioSources on this object: the first is the hit sound, the second
		// the tie sound.
		Source = GetComponents<AudioSource>();
		Hit3 = Source[0];
		tie = Source[1];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(this.gameObject.tag == "P1Sphere")
		{
			transform.Rotate(Vector3.left, 100 * Time.deltaTime);
		}
		else
		{
			transform.Rotate(Vector3.right, 100 * Time.deltaTime);
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "P1Cube")
		{
			Destroy(col.gameObject);
			Hit3.Play();
			gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0,0,30);				
		}
		else if(col.gameObject.tag == "P2Cube")
		{	
			Destroy(col.gameObject);
			Hit3.Play();
			gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0,0,-30);
		}
		// Two spheres meeting are a tie: both get the collision, so the one with the lower instance
		// ID plays the tie sound, removes both after one second and advances the shared counter.
		if(SphereP1.tag == "P1Sphere")
		{
			if((col.gameObject.tag == "P2Sphere" || col.gameObject.tag == "P1Sphere") && gameObject.GetInstanceID() < col.gameObject.GetInstanceID())
			{
				tie.Play();
				Destroy(gameObject, 1);
				Destroy(col.gameObject, 1);
				colorCycle.forward ++;
				// forward runs 0 to 3 and wraps to 0, and colorCycle treats only 0 as forward, so
				// one value in four runs forward.
				if(colorCycle.forward > 3)
				{
					colorCycle.forward = 0;
				}
			}
		}
	}
}
