using UnityEngine;

public class ButtonParent : MonoBehaviour {
	
	// Starts the entry animation of every menu button under this object.
	public void PlayAll ()
	{
		foreach (Animator anim in gameObject.GetComponentsInChildren<Animator>())
			anim.SetTrigger("Play");
	}
}
