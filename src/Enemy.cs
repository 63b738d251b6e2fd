/*
 * Sets the Animator's Alert or Run trigger, or both in that order for AlerNRun.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public void AlertMe ()
	{
		GetComponent<Animator>().SetTrigger("Alert");
	}
	
	public void RunMe ()
	{
		GetComponent<Animator>().SetTrigger("Run");
	}
	
	public void AlerNRun ()
	{
		AlertMe ();
		RunMe ();
	}
}
