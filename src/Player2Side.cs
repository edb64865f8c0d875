using UnityEngine;

/// <summary>
/// Destroys player 1 shapes that reach player 2's side and scores one point for team 1 per shape.
/// </summary>
public class Player2Side : MonoBehaviour {

    public ScoreBoard _ScoreBoard;
    public GameObject CubeP1, SphereP1, PyramidP1;

    void OnCollisionEnter(Collision Player2)
    {

        // Each shape type scores the same single point.
        if (Player2.gameObject.tag == "P1Cube")
        {

            Destroy(Player2.gameObject);

            _ScoreBoard.T1Scored();

        }

        if (Player2.gameObject.tag == "P1Sphere")
        {

            Destroy(Player2.gameObject);

            _ScoreBoard.T1Scored();
        }

        if (Player2.gameObject.tag == "P1Pyramid")
        {

            Destroy(Player2.gameObject);

            _ScoreBoard.T1Scored();
        }

    }

}
