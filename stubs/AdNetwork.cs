// Stand-in for the ad network behind gameConfigs: each ad and the G+ bar are only logged.
using UnityEngine;

public static class AdNetwork
{
	public static void showAd(string page) { Debug.Log("ad: " + page); }
	public static void showGplusBar() { Debug.Log("G+ bar shown"); }
	public static void hideGplusBar() { Debug.Log("G+ bar hidden"); }
}
