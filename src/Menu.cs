/*
 * Main menu that scrolls its texture while shown. On Play or Instructions it slides along its
 * local y axis and spins around the pivot. Frames are counted from the press. After Instructions,
 * the page appears past 120 frames. Past 300 frames, once motion has stopped, the menu's parent
 * object is hidden. MenuReset restores the saved pose and flags and resets the instruction page
 * through its Instructions component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	public CanvasRenderer theCanvasRenderer;
	public Transform Pivot;
	public Transform Parent;
	public Button PlayButton;
	public Button InstructionsButton;
	public GameObject InstructionPage;

	private const float DELTA_OFFSET = 0.02f;
	private Vector3 OriginalPosition;
	private Quaternion OriginalRotation;
	private float offset = 0;
	private bool visible = false;
	private bool canvasMoving = false;
	private bool canvasRotating = false;
	private Vector3 translationRate = new Vector3(0, 1, 0);
	private int timeInABit = 0;
	private bool inABit = false;
	private bool showInstructions = true;
	
	// Use this for initialization
	void Start () {
		visible = true;
		InstructionPage.SetActive(false);

		PlayButton.onClick.AddListener(PlayPress);
		InstructionsButton.onClick.AddListener(InstructionsPress);

		// Save original position so that the menu can be replayed 
		OriginalPosition = Parent.position;
		OriginalRotation = Parent.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(visible) {
			offset += DELTA_OFFSET;
			theCanvasRenderer.GetMaterial().SetTextureOffset("_MainTex", new Vector2(offset, 0)); 
		}
		if(canvasMoving) {
			Parent.Translate(translationRate);
			// Movement stops only once world z drops below -300; until then both flags stay on.
			if(Parent.position.z < -300) {
				canvasMoving = false;
				visible = false;
			} else {
				canvasMoving = true;
				visible = true;
			}
		} if(canvasRotating)
			Parent.RotateAround(Pivot.position,-Parent.forward, 0.39999998f);
		Debug.Log(Parent.rotation.eulerAngles);
		// Rotation stops once the z euler angle reads under 300 degrees.
		if(Parent.rotation.eulerAngles.z < 300)
			if(Parent.rotation.eulerAngles.z < 330) {
				canvasRotating = false;
			}
		

		if(inABit) {
			timeInABit++;
		}
		// Only the Instructions button leaves showInstructions true, so Play never brings up the
		// page.
		if (timeInABit > 120 && showInstructions) {
			InstructionPage.SetActive(true);
		}
		if (!canvasRotating && !canvasMoving && timeInABit > 300)
        {
            Parent.gameObject.SetActive(false);
        }
	}

	void PlayPress() {
		canvasMoving = true;
		canvasRotating = true;
		showInstructions = false;
		inABit = true;
	}

	void InstructionsPress() {
		canvasMoving = true;
		canvasRotating = true;
		inABit = true;
	}

	public void MenuReset() {
		offset = 0;
		visible = true;
		canvasMoving = false;
		canvasRotating = false;
		timeInABit = 0;
		inABit = false;
		showInstructions = true;
		InstructionPage.SetActive(true);
		// The page's own motion and timer are reset, then it is hidden again until the next
		// Instructions press.
		InstructionPage.GetComponent<Instructions>().InstructionsReset();
		InstructionPage.SetActive(false);
		Parent.gameObject.SetActive(true);
		Parent.position = OriginalPosition;
		Parent.rotation = OriginalRotation;
	}
}
