using UnityEngine;

/// <summary>
/// Destroys player 2 shapes that reach player 1's side and scores one point for team 2 per shape.
/// </summary>
public class Player1Side : MonoBehaviour {


    public ScoreBoard _ScoreBoard;
    public GameObject CubeP2, SphereP2, PyramidP2;

    void OnCollisionEnter(Collision Player1)
    {
        // Each shape type scores the same single point.
        if (Player1.gameObject.tag == "P2Cube")
        {

            Destroy(Player1.gameObject);

            _ScoreBoard.T2Scored();

        }

        if (Player1.gameObject.tag == "P2Sphere")
        {

            Destroy(Player1.gameObject);

            _ScoreBoard.T2Scored();
        }

        if (Player1.gameObject.tag == "P2Pyramid")
        {

            Destroy(Player1.gameObject);

            _ScoreBoard.T2Scored();
        }
    }
}
