/*
 * Opens the Facebook share page with one fixed link, URL-escaped, as its u parameter.
 */
using UnityEngine;
using System;

public class GameConfigs2015 {
	
	public static void shareNew()
	{
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString("http://share.example/ss3d/fb/"));
	}
}
