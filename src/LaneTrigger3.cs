/*
 * While a projectile stays inside this trigger and colorCycle.lane2Active is set, it is pushed
 * with a force of 50 along this object's forward axis on every physics step. P1 projectiles go
 * toward -forward and P2 projectiles toward +forward.
 */
using UnityEngine;

public class LaneTrigger3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerStay (Collider col) {


       // Only the six projectile tags are affected.
       if (col.gameObject.tag == "P1Cube" || col.gameObject.tag == "P2Cube" || col.gameObject.tag == "P1Pyramid" || col.gameObject.tag == "P2Pyramid" || col.gameObject.tag == "P1Sphere" || col.gameObject.tag == "P2Sphere")

        {

            if (colorCycle.lane2Active == true)
            {

                if (col.gameObject.tag == "P1Cube" || col.gameObject.tag == "P1Pyramid" || col.gameObject.tag == "P1Sphere")


                {

                    col.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward*-50);


                }

                else if (col.gameObject.tag == "P2Cube" || col.gameObject.tag == "P2Pyramid" || col.gameObject.tag == "P2Sphere")


                {

                    col.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward*50);


                }

                Debug.Log("YEAAAASSSS");
            }
        }
    }
}
