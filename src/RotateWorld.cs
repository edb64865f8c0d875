using UnityEngine;

public class RotateWorld : MonoBehaviour {

    public GameObject GameWorld;




    // Update is called once per frame
    void Update () {

        // Rotates the world by 0.1 degrees per axis each frame, so speed depends on frame rate.
        GameWorld.transform.Rotate(new Vector3(0.1f, 0.1f, 0.1f));

    }

}
