/*
 * Drives a pyramid projectile. Each frame it spins around x, with the direction set by its tag.
 * When it hits a sphere, it destroys the sphere, plays the hit sound and sets its own z velocity
 * to 30 for a P1 sphere or -30 for a P2 sphere. Two pyramids meeting is a tie: one second later
 * both are destroyed, and colorCycle.forward advances.
 */
using UnityEngine;

public class PyriamidMechanics : MonoBehaviour
{  
    
    public GameObject PyramidP1, PyramidP2;

    public float speed;


    public AudioSource[] Source;
    public AudioSource Hit2, tie;

    

    // Use this for initialization
    void Start () {

        // The object needs at least two AudioSources; the first is the hit sound and the second
        // the tie sound.
        Source = GetComponents<AudioSource>();
        Hit2 = Source[0];
        tie = Source[1];

    }
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.tag == "P1Pyramid")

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

        if (col.gameObject.tag == "P1Sphere")

        {

            Destroy(col.gameObject);
            Hit2.Play();
            this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
        }

        else if (col.gameObject.tag == "P2Sphere")

        {

            Destroy(col.gameObject);
            Hit2.Play();
            this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -30);
        }

        if (PyramidP1.tag == "P1Pyramid")
        {

            // Both pyramids get the collision, so only the one with the lower instance ID handles it.
            if ((col.gameObject.tag == "P2Pyramid" || col.gameObject.tag == "P1Pyramid") && gameObject.GetInstanceID() < col.gameObject.GetInstanceID())
            {

                tie.Play();
                Destroy(this.gameObject, 1f);
                Destroy(col.gameObject, 1f);

                // forward cycles 0, 1, 2, 3, then back to 0.
                colorCycle.forward++;
                if (colorCycle.forward > 3)
                {
                    colorCycle.forward = 0;
                }

            }
        }
    }

}
