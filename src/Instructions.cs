/*
 * Scrolls the instruction panel's texture sideways while it is shown. On Continue it sends the
 * panel off: the panel slides along its local z at a rate that grows each frame and turns around
 * the pivot until its x angle lands between 300 and 330 degrees. More than 300 frames after the
 * press, once both motions have stopped, the parent object is deactivated. InstructionsReset
 * restores the pose saved in Start and every flag, so the panel can play again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instructions : MonoBehaviour {

	public CanvasRenderer CanvasRenderer;
	public Transform Pivot;
	public Transform Parent;
	public Button ContinueButton;

	private const float DELTA_OFFSET = 0.015f;
	private Vector3 OriginalPosition;
	private Quaternion OriginalRotation;
	private float offset = 0;
	private bool visible = false;
	private bool canvasMoving = false;
	private bool canvasRotating = false;
	private Vector3 translationRate = new Vector3(0, 0, 5);
	private int timeInABit = 0;
	private bool inABit = false;

	// Use this for initialization
	void Start () {
		visible = true;
		ContinueButton.onClick.AddListener(ButtonPress);

		// Save original position so that the menu can be replayed 
		OriginalPosition = Parent.position;
		OriginalRotation = Parent.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(visible) {
			offset -= DELTA_OFFSET;
			CanvasRenderer.GetMaterial().SetTextureOffset("_MainTex", new Vector2(offset, 0)); 
		}
		if(canvasMoving) {
			// The rate grows by 0.1 per frame: 5, 5.1, 5.2 and so on.
			translationRate.z += 0.1f;
			Parent.Translate(translationRate);
			if(Parent.position.z < -3000)
				canvasMoving = false;
		} if(canvasRotating)
			Parent.RotateAround(Pivot.position,Parent.up, 0.45f);
		if(Parent.rotation.eulerAngles.x > 300)
			if(Parent.rotation.eulerAngles.x < 330) {
				canvasRotating = false;
				visible = false;
			}
		if(inABit) {
			timeInABit++;
		}
		if (timeInABit > 300 && !canvasRotating && !canvasMoving)
        {
            Parent.gameObject.SetActive(false);
        }

	}

	void ButtonPress() {
		canvasMoving = true;
		canvasRotating = true;
		inABit = true;
	}

	public void InstructionsReset() {
		offset = 0;
		visible = true;
		canvasMoving = false;
		canvasRotating = false;
		timeInABit = 0;
		inABit = false;
		translationRate = new Vector3(0, 0, 5);
		Parent.position = OriginalPosition;
		Parent.rotation = OriginalRotation;

	}
}
