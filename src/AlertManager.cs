using UnityEngine;

public class AlertManager : MonoBehaviour {
	
	public GameObject[] AlertChars;
	public GameObject[] RunChars;
	public GameObject[] AlertNRunChars;
	
	/// <summary>
	/// FirstShoot is set only by FirstShooted and AlertAll only by AlertEvery; neither flag is read
	/// in this class.
	/// </summary>
	public bool FirstShoot = false;
	public bool AlertAll = false;
	
	// Use this for initialization
	void Start () {
		// Start clears both flags, overriding any values set in the Inspector.
		AlertAll = false;
		FirstShoot = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void AlertEvery ()
	{
		AlertAll = true;
	}
	
	/// <summary>
	/// Sets FirstShoot, then notifies the three groups in a fixed order: alert-only, run-only, then
	/// alert-and-run.
	/// </summary>
	void FirstShooted ()
	{
		FirstShoot = true;
		AlertSelected ();
		RunSelected ();
		AlertAndRun ();
	}
	
	void AlertSelected ()
	{
		if (AlertChars.Length > 0) {
			for (int i = 0; i <= AlertChars.Length - 1; i++) {
				// Objects without an Enemy component are skipped.
				if (AlertChars [i].GetComponent<Enemy> ()) {
					AlertChars [i].GetComponent<Enemy> ().AlertMe ();
				}
			}
		}
	}
	
	void RunSelected ()
	{
		if (RunChars.Length > 0) {
			for (int i = 0; i <= RunChars.Length - 1; i++) {
				if (RunChars [i].GetComponent<Enemy> ()) {
					RunChars [i].GetComponent<Enemy> ().RunMe ();
				}
				
			}
		}
	}
	
	void AlertAndRun ()
	{
		if (AlertNRunChars.Length > 0) {
			for (int i = 0; i <= AlertNRunChars.Length - 1; i++) {
				if (AlertNRunChars [i].GetComponent<Enemy> ()) {
					// Enemies in this group get one combined AlerNRun call rather than separate
					// AlertMe and RunMe calls.
					AlertNRunChars [i].GetComponent<Enemy> ().AlerNRun ();
				}
			}
		}	
	}
}
