/*
 * Goal on P2's side: each P1 cube, sphere or pyramid that collides with it is destroyed, and P1
 * gets a point through ScoreBoard.T1Scored. Other tags are left untouched.
 */
using UnityEngine;

public class Player2Side : MonoBehaviour {

    public ScoreBoard _ScoreBoard;
    public GameObject CubeP1, SphereP1, PyramidP1;

    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "P1Cube")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T1Scored();

        }

        if (col.gameObject.tag == "P1Sphere")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T1Scored();
        }

        if (col.gameObject.tag == "P1Pyramid")
        {

            Destroy(col.gameObject);

            _ScoreBoard.T1Scored();
        }

    }

}
