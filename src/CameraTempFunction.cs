using UnityEngine;

public class CameraTempFunction : MonoBehaviour {
	public GameObject Ui;
	Animator _selfAnim;
	// Use this for initialization
	void Start () {
		_selfAnim = GetComponent<Animator>();
	}

	void AFTERUI() {
	}
	
	// Update is called once per frame
	void Update () {
		// Touch taps also register here by default.
		if(Input.GetMouseButtonDown(0)) {
			Skip();
		}
	}

	void Skip() {
		After ();
		// Requires a "Skip" trigger parameter in the Animator controller.
		_selfAnim.SetTrigger("Skip");
	}
	
	void After() {
		Ui.GetComponent<ButtonParent>().PlayAll();
	}
}
