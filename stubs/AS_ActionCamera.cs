// Stand-in for the action camera, an outside camera package: its slow motion sets Time.timeScale.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;

	public void ClearTarget()
	{
		InAction = false;
	}

	public void SlowmotionNow(float scale, float seconds)
	{
		Time.timeScale = scale;
	}
}
