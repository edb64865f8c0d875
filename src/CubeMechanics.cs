using UnityEngine;

/// <summary>
/// Drives a spinning cube projectile: cube knocks back a pyramid it hits and cancels against
/// another cube.
/// </summary>
public class CubeMechanics : MonoBehaviour {


    public GameObject CubeP1, CubeP2;
    public float speed;
    public AudioSource[] Source;
    public AudioSource hit, tie;
    

	// Use this for initialization
	void Start () {

        // Expects at least two AudioSources on this object, in order: hit sound first, tie sound
        // second.
        Source = GetComponents<AudioSource>();
        hit = Source[0];
        tie = Source[1];

    }
	
	// Update is called once per frame
	void Update () {

        // The spin direction follows the tag set at spawn, so each side's cubes roll toward the
        // other side.
        if (this.gameObject.tag == "P1Cube")
        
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

        // Cube beats pyramid: the pyramid is removed and the cube is pushed at 30 units along z in
        // the direction of the pyramid owner's travel.
        if (col.gameObject.tag == "P1Pyramid")

        {

            Destroy(col.gameObject);
            hit.Play();
            this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
        }

        else if (col.gameObject.tag == "P2Pyramid")
        {

            Destroy(col.gameObject);
            hit.Play();
            this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -30);
        }

        // Cube meets cube, from either side, is a tie: both vanish after one second so the tie
        // sound and impact can play out. Both cubes get the collision, so only the one with the
        // lower instance ID handles it.
        if ((col.gameObject.tag == "P2Cube" || col.gameObject.tag == "P1Cube") && gameObject.GetInstanceID() < col.gameObject.GetInstanceID())

        {

            tie.Play();
            Destroy(this.gameObject, 1f);
            Destroy(col.gameObject, 1f);

            // Advances the shared colorCycle.forward counter, wrapping after 3 back to 0 so it
            // stays within 0..3.
            colorCycle.forward++;
            if (colorCycle.forward > 3)
            {
                colorCycle.forward = 0;
            }
            Debug.Log(colorCycle.forward);

        }
    }

}
