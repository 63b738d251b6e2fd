/*
 * Sets up Play Games sign-in on mobile builds, records success in a static flag, and unlocks
 * achievements from the saved level count.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
    /// <summary>
    /// Set true by the sign-in callback; nothing here sets it back to false.
    /// </summary>
    public static bool isSignG = false;

	public static string LB_1 = "LEADERBOARD_ID_1";
	
	public static string ACH_1 = "ACHIEVEMENT_ID_1";
	
	public static string ACH_2 = "ACHIEVEMENT_ID_2";
	
	public static string ACH_3 = "ACHIEVEMENT_ID_3";
	
	public static string ACH_4 = "ACHIEVEMENT_ID_4";
	
	public static string ACH_5 = "ACHIEVEMENT_ID_5";
	
    void Start()
    {
		if(gameConfigs.ForMobile)
		{
        PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
    }

    void Update()
    {

    }

    void OnDisable()
    {
		if(gameConfigs.ForMobile)
		{
        // Pairs with the subscription in Start; both are gated by the same flag.
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}
    }
	
	void authenticationSucceededEvent( string param )
	{
        isSignG = true;
	}
	
	public static void checkAchievments()
	{
        if (gameConfigs.ForMobile)
        {
            // Each threshold is checked on its own: with UnlockedLevels at 5, ACH_1 and ACH_2 are
            // unlocked, while a missing key reads as 0 and unlocks none.
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 2) PlayGameServices.unlockAchievement(ACH_1, true);
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 4) PlayGameServices.unlockAchievement(ACH_2, true);
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 6) PlayGameServices.unlockAchievement(ACH_3, true);
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 8) PlayGameServices.unlockAchievement(ACH_4, true);
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 10) PlayGameServices.unlockAchievement(ACH_5, true);
        }
    }
}
