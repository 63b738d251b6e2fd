/*
 * Links the game to ads, share links, the more-games page and a promo-code keyboard. Awake sets
 * the static mee to this instance and keeps its object across level loads. runActions shows a
 * page's ad through AdNetwork and, on the menu page, the G+ bar. usePromoCode stores the code and
 * opens a keyboard; Update polls it each frame and, once done, compares the text a single time and
 * drops the keyboard.
 */
using UnityEngine;
using System;

public class gameConfigs : MonoBehaviour {
	
	public static gameConfigs mee;
	public static bool ForMobile = true;
	
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";
	
	// PlayerPrefs key that JStore sets to "true" once the no-ads pack is bought.
	public static string NoAdsDone = "NoAdsDone";
	
	TouchScreenKeyboard keyboard;
	string promoCode;
	
	void Awake () {
		mee = this;
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (keyboard != null && keyboard.done) {
			if (keyboard.text == promoCode) {
				PlayerPrefs.SetInt("UnlockedLevels", 11);
				for (int i = 2; i <= 5; i++)
					PlayerPrefs.SetInt("Gun" + i, 1);
			}
			keyboard = null;
		}
	}
	
	public void runActions(string page)
	{
		// Ads stay on unless the NoAdsDone pref is exactly "true"; the G+ bar shows on the menu
		// either way.
		if (PlayerPrefs.GetString(NoAdsDone) != "true")
			AdNetwork.showAd(page);
		if (page == MENU_page)
			AdNetwork.showGplusBar();
	}
	
	public void hideGplusBar()
	{
		AdNetwork.hideGplusBar();
	}
	
	public static void moreGames()
	{
		Application.OpenURL("http://share.example/ss3d/more/");
		WebViewTest.ismoreGamesShowing = true;
	}
	
	public void shareFBMessenger(string text)
	{
		Application.OpenURL("fb-messenger://share?link=" + Uri.EscapeDataString(text));
	}
	
	public void shareTwitter(string text)
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text));
	}
	
	public void shareWhatsapp(string text)
	{
		Application.OpenURL("whatsapp://send?text=" + Uri.EscapeDataString(text));
	}
	
	// The code typed exactly unlocks all guns and missions once the keyboard is done.
	public void usePromoCode(string prompt, string code)
	{
		promoCode = code;
		keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, false, false, false, false, prompt);
	}
}
