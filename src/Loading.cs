using UnityEngine;

public class Loading : MonoBehaviour {
	
	public static string leveltoLoad;
	
	// Use this for initialization
	void Start () {
		Application.LoadLevel(leveltoLoad);
	}
}
