/*
 * Goal on P1's side: each P2 cube, sphere or pyramid that collides with it is destroyed, and P2
 * gets a point through ScoreBoard.T2Scored. Other tags are left untouched.
 */
using UnityEngine;

public class Player1Side : MonoBehaviour {


    public ScoreBoard _ScoreBoard;
    public GameObject CubeP2, SphereP2, PyramidP2;

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "P2Cube")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T2Scored();

        }

        if (col.gameObject.tag == "P2Sphere")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T2Scored();
        }

        if (col.gameObject.tag == "P2Pyramid")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T2Scored();
        }
    }
}
