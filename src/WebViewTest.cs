using UnityEngine;

public class WebViewTest : MonoBehaviour {
	
	// True while the more-games page is up.
	public static bool ismoreGamesShowing = false;
	
	void Awake () {
		ismoreGamesShowing = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The back key closes the page.
		if (ismoreGamesShowing && Input.GetKeyDown(KeyCode.Escape)) {
			ismoreGamesShowing = false;
			print ("more games closed");
		}
	}
}
