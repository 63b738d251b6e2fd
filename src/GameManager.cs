/*
 * Runs one shooting level from brief to result screen. Start finds the scene's GUI objects by
 * name, scales them to the screen, fills the mission brief and freezes time until the start button
 * is tapped. Update checks each tap against each button's screen rectangle and watches the shared
 * TargetFinished counter. Reaching LevelTarget schedules FinishLevel, which pays the reward, saves
 * progress in PlayerPrefs and shows the completion screen. Other scripts end the level through the
 * public failure methods. LevelCompleted and LevelFailed together let only the first outcome take
 * effect.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{	
	public GUITexture Task;
	public GUITexture Restart;
	public GUITexture ShootBtn;
	public GUITexture PauseBtn;
	public GUITexture ZoomBG ; 
	public GUITexture StartGame ; 
	public GUITexture TargetPic;
	public GUITexture MCNext ; 
	public GUITexture MFRetry;
	public GUITexture LevelCompledScreen;
	public GUITexture LevelFailedScreen;
	public GUITexture MGamesFinal;
	public GUITexture HomeFinal;
	public GUITexture UpgradeFinal;
	public GUITexture missionFailBoard;
	public GUITexture MissionCompletedBoard;
	public GUITexture MissionTitle1;
	public GUITexture MissionTitle2;
	public GUITexture MissionBase1;
	public GUITexture MissionBase2;

	public GUITexture fb;
	public GUITexture msg;
	public GUITexture twitter;
	public GUITexture whatsap;
	public GameObject ZoomSlider;
	public int LevelTarget ; 
	/// <summary>
	/// Static, so other scripts can raise it through the class name. Start resets it to 0 on each
	/// scene load, and Update compares it with LevelTarget every frame.
	/// </summary>
	public static int TargetFinished;
	/// <summary>
	/// Set once an outcome is chosen. Every end path checks both flags, so a level can't both pass
	/// and fail, or finish twice.
	/// </summary>
	public bool LevelCompleted ; 
	public bool LevelFailed;
	
	public GUIText TaskTitle;
	public GUIText TaskText;
	public GUIText MFMsg;
	public GUIText Money;
	public GUIText Bonus;
	public GUIText TotalReward;
	
	public GameObject Player; 
	public GameObject PauseScreen ;
	public bool FirstShoot;
	/// <summary>
	/// Becomes true when one target remains. Nothing here sets it back to false after Start.
	/// </summary>
	public bool FinalTarget;
	
	public AS_ActionCamera ActionCam ;
	
	private int CurrentLevel;
	public int[] LevelReward ;
	public int HeadshotBonus;
	/// <summary>
	/// Reference page size that the sizes passed to GuiTextureSizer are measured against.
	/// </summary>
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	
	// Use this for initialization
	void Start () 
	{	
		if(gameConfigs.mee)
		{
			print ("calling.. Ingame  page add");
			gameConfigs.mee.runActions(gameConfigs.INGAME_page);
		}
		
		AudioSource.PlayClipAtPoint(Resources.Load("B4PLAY") as AudioClip,GameObject.Find("Player").transform.position);
		
		// Indexed by CurrentLevel-1, so its eleven entries cover Level1 to Level11. FinishLevel
		// reads it.
		LevelReward = new int[]{ 4000, 5000, 8000, 12000, 15000, 20000, 20000, 20000, 20000,20000,20000  };

		// The level number is the scene name after its first five characters: Level7 gives 7 and
		// Level11 gives 11. int.Parse throws if that remainder isn't a number.
		CurrentLevel = int.Parse(Application.loadedLevelName.Substring(5));
		Debug.Log("Cur level"+CurrentLevel);
		
		
		
		FinalTarget = false;
		ActionCam = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
		
		LevelFailed = false;
		LevelCompleted = false;
		
		TargetFinished = 0;
		HeadshotBonus = 0;
		FirstShoot = false;
		
		// Each lookup uses an exact object name. GameObject.Find returns null when no active
		// object has that name, and reading guiTexture from null then throws.
		StartGame = GameObject.Find("StartGame").guiTexture;
		TargetPic = GameObject.Find("TargetPic").guiTexture;
		Task = GameObject.Find("TaskBG").guiTexture ;
		MGamesFinal = GameObject.Find("mGamesFinal").guiTexture ;
		MissionTitle1 = GameObject.Find("TITLE").guiTexture ;
		MissionTitle2 = GameObject.Find("TITLE 1").guiTexture ;
		MissionBase1 = GameObject.Find("b BACE").guiTexture ;
		MissionBase2 = GameObject.Find("b BACE 1").guiTexture ;
		
		HomeFinal = GameObject.Find("HomeFinal").guiTexture ;
		UpgradeFinal = GameObject.Find("UpgradeFinal").guiTexture ;
		MCNext = GameObject.Find("MC-Next").guiTexture ;
		MFRetry = GameObject.Find("MF-Retry").guiTexture ;
		PauseScreen = GameObject.Find("PauseScreen").gameObject;
		MissionCompletedBoard = GameObject.Find("BOARD 1").guiTexture;
		missionFailBoard = GameObject.Find("BOARD").guiTexture;
		
		ShootBtn = GameObject.Find("Shoot").guiTexture;
		PauseBtn = GameObject.Find("PauseBtn").guiTexture;
		ZoomBG = GameObject.Find("ZoomBG").guiTexture;
		
		fb = GameObject.Find("FB").guiTexture;
		msg = GameObject.Find("MSSENGER").guiTexture;
		whatsap = GameObject.Find("WATS UP").guiTexture;
		twitter = GameObject.Find("TWITTER").guiTexture;
		
		ZoomSlider = GameObject.Find("ZoomSlider").gameObject;
		 
		PauseScreen = GameObject.Find("PauseScreen").gameObject;
		TaskTitle = GameObject.Find("TaskTitle").guiText;
		TaskText = GameObject.Find("TaskText").guiText;
		
		MFMsg = GameObject.Find("MFMsg").guiText;
		Money = GameObject.Find("RewardMoney").guiText;
		Bonus = GameObject.Find("RewardBonus").guiText;
		TotalReward = GameObject.Find("TotalBonus").guiText;
		
		 // Sizes are given in reference pixels and scaled by GuiTextureSizer.
		 GuiTextureSizer(Task, buildTexPageWidth, buildTexPageHeight);
		 GuiTextureSizer(StartGame, 510f, 110f );
		 GuiTextureSizer(TargetPic, 332f , 353f );
		 GuiTextureSizer(PauseBtn, 80 ,76 );
		 GuiTextureSizer(LevelCompledScreen, buildTexPageWidth, buildTexPageHeight);
		 GuiTextureSizer(MCNext,236f ,84f );
		 GuiTextureSizer(MissionCompletedBoard,560f,440f );
		 GuiTextureSizer(missionFailBoard,556f ,440f );
		 GuiTextureSizer(LevelFailedScreen, buildTexPageWidth, buildTexPageHeight);
		 GuiTextureSizer(MFRetry, 232f ,76 );
		 GuiTextureSizer(MissionBase1,668, 92);
		 GuiTextureSizer(MissionBase2 , 668, 92 );
		 GuiTextureSizer(MGamesFinal, 212, 64);
		 GuiTextureSizer(HomeFinal, 212, 64);
		 GuiTextureSizer(UpgradeFinal, 212, 64);
		 GuiTextureSizer(MissionTitle1, 416, 76);
		GuiTextureSizer(MissionTitle2, 416, 76);	
		GuiTextureSizer(fb,92, 92);
		GuiTextureSizer(msg,92, 92);
		GuiTextureSizer(twitter, 92, 92);
		GuiTextureSizer(whatsap, 92, 92);
		
		// Font sizes scale with screen width: at 1280 pixels wide, 0.025 gives 32 and 0.032 gives
		// about 41.
		TaskText.fontSize = Mathf.RoundToInt(Screen.width*0.025f) ;
		TaskTitle.fontSize = Mathf.RoundToInt(Screen.width * 0.032f) ;
			TaskTitle.fontSize = Mathf.RoundToInt(Screen.width * 0.032f) ;
		MFMsg.fontSize = Mathf.RoundToInt(Screen.width * 0.025f) ;
		Money.fontSize = Mathf.RoundToInt(Screen.width * 0.030f) ;
		Bonus.fontSize = Mathf.RoundToInt(Screen.width *0.030f) ;
		TotalReward.fontSize = Mathf.RoundToInt(Screen.width * 0.032f) ;
		
		// Result and end-screen elements start hidden. FinishLevel or YouFailed shows them.
		MFMsg.gameObject.SetActive(false);
		Money.gameObject.SetActive(false);
		Bonus.gameObject.SetActive(false);
		TotalReward.gameObject.SetActive(false);
		
		MGamesFinal.gameObject.SetActive(false);
		HomeFinal.gameObject.SetActive(false);
		UpgradeFinal.gameObject.SetActive(false);
	
		
		
		// Freezes the game while the mission brief is up. ShowHud restores timeScale 1 when the
		// start button is tapped.
		Time.timeScale = 0;
		
		HidePauseScreen();
		LevelCompledScreen.gameObject.SetActive(false);
		LevelFailedScreen.gameObject.SetActive(false);
		MFRetry.gameObject.SetActive(false);
		MCNext.gameObject.SetActive(false);
		
		// The brief text is filled before HideHud hides the player's renderers and shooting
		// controls.
		AssignTask();
		
		HideHud();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (Input.GetMouseButtonDown(0))
		{	
			
			
			// Buttons are tested independently, not as an else-if chain, so one tap reaches every
			// active button whose rectangle contains it. Tapping start removes the brief and shows
			// the HUD, which also unfreezes time.
			if (StartGame.GetScreenRect().Contains(Input.mousePosition) && StartGame.gameObject.activeInHierarchy  )
			{				
				RemoveTask();
				ShowHud(); 	
			}
				
			// Next, Retry and Home need timeScale 1, which the completion check sets. Before the
			// scene changes, the action camera's target is cleared and SlowmotionNow(1,0) is
			// called.
			if ( MCNext.GetScreenRect().Contains(Input.mousePosition) && MCNext.gameObject.activeInHierarchy && Time.timeScale == 1 )
			{
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Application.LoadLevel("UpgradeWeapon");
			}
				
			
			// Unlike most buttons, this tests only the object's own active flag and does not check
			// time scale.
			if ( MGamesFinal.GetScreenRect().Contains(Input.mousePosition) && MGamesFinal.gameObject.active )
			{
				gameConfigs.moreGames();
			}
				
				
			if ( MFRetry.GetScreenRect().Contains(Input.mousePosition) && MFRetry.gameObject.activeInHierarchy && Time.timeScale == 1)
			{
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				// Retry reloads the current scene by name, so Start runs again and resets the
				// counters and flags.
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if ( HomeFinal.GetScreenRect().Contains(Input.mousePosition) && HomeFinal.gameObject.activeInHierarchy && Time.timeScale == 1)
			{
				ActionCam.ClearTarget();
				ActionCam.SlowmotionNow(1,0);
				Application.LoadLevel("Menu");
			}
				
			// Pausing is refused while time is already stopped or the action camera is mid-action.
			// It freezes time and swaps the HUD for the pause screen.
			if ( PauseBtn.GetScreenRect().Contains(Input.mousePosition) && PauseBtn.gameObject.activeInHierarchy && Time.timeScale > 0 && !ActionCam.InAction )
			{	
				Time.timeScale	= 0;
				HideHud(); 
				ShowPauseScreen();
				
			}
			
			if ( UpgradeFinal.GetScreenRect().Contains(Input.mousePosition) && UpgradeFinal.gameObject.active )
				Application.LoadLevel("UpgradeWeapon");
				
				
				
			// Share buttons react only while the level-complete screen is active. Their own
			// visibility is not checked.
			if ( fb.GetScreenRect().Contains(Input.mousePosition) && LevelCompledScreen.gameObject.activeInHierarchy)
			{
				print ("calling .... facebook button");
				GameConfigs2015.shareNew();
				
			}
			
				
						
			if ( msg.GetScreenRect().Contains(Input.mousePosition) && LevelCompledScreen.gameObject.activeInHierarchy)
			{
				print ("calling .... faceboosMess button");
				gameConfigs.mee.shareFBMessenger("I am Playing this game http://share.example/ss3d/fm/");

			
			}
			
				
						
			if ( twitter.GetScreenRect().Contains(Input.mousePosition) && LevelCompledScreen.gameObject.activeInHierarchy)
			{
				print ("calling .... twitter button");
				gameConfigs.mee.shareTwitter("I am Playing this game http://share.example/ss3d/tw/");
			
			}
			
				
			if ( whatsap.GetScreenRect().Contains(Input.mousePosition) && LevelCompledScreen.gameObject.activeInHierarchy)
			{
				print ("calling .... whatsapp button");
				gameConfigs.mee.shareWhatsapp("I am Playing this game http://share.example/ss3d/wa/");
			
			}
			
		
		}
		
		// With LevelTarget 3, this turns true once two targets are finished.
		if ( TargetFinished == LevelTarget-1 )
			FinalTarget	= true;
			
		// Runs at most once per level because it sets LevelCompleted. The 4-second Invoke delay
		// uses scaled time, which is set to 1 here.
		if ( TargetFinished >= LevelTarget && !LevelFailed && !LevelCompleted)
		{
			Time.timeScale = 1 ; 
			LevelCompleted = true;
			HideHud();
			Invoke("FinishLevel",4);
			 
		}
		
		
		
		
	}
	
	/// <summary>
	/// Controls are switched off in two ways. ShootBtn and the slider texture are disabled as
	/// components. ZoomBG and PauseBtn are deactivated, which also makes PauseBtn fail its
	/// activeInHierarchy test in Update.
	/// </summary>
	void HideHud()
	{
		ShootBtn.enabled = false;
		ZoomSlider.guiTexture.enabled = false;
		ZoomBG.gameObject.SetActive(false) ;
		PauseBtn.gameObject.SetActive(false);
		Hide(Player,false);
	}
	void HidePauseScreen()
	{
		PauseScreen.gameObject.SetActive(false);
	}
	
	void ShowPauseScreen()
	{
		PauseScreen.gameObject.SetActive(true) ;
	}
	
	/// <summary>
	/// Also restarts time, so it doubles as the unfreeze after the brief.
	/// </summary>
	void ShowHud()
	{
		Time.timeScale = 1;
		ShootBtn.enabled = true;
		PauseBtn.gameObject.SetActive(true);
		ZoomSlider.guiTexture.enabled = true;
		ZoomBG.gameObject.SetActive(true) ;
		Hide(Player,true);
	}
	/// <summary>
	/// Clears the brief and deactivates its background, start button and target picture. The
	/// deactivated start button then fails its activeInHierarchy test in Update.
	/// </summary>
	void RemoveTask()
	{
		TaskText.text = string.Empty ;
		TaskTitle.text = string.Empty ;
		Task.gameObject.SetActive(false);
		StartGame.gameObject.SetActive(false) ;
		TargetPic.gameObject.SetActive(false) ;
	}
	
	/// <summary>
	/// Called by Invoke four seconds after completion. Progress and money are stored in
	/// PlayerPrefs, where a missing key reads as 0.
	/// </summary>
	public void FinishLevel()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("LFinish") as AudioClip,GameObject.Find("AS_ActionCamera").transform.position);
		
		// PDummyCounter counts completions of levels 1 to 6 only.
		if ( CurrentLevel < 7)
		PlayerPrefs.SetInt("PDummyCounter",(PlayerPrefs.GetInt("PDummyCounter")+1) );
		
		LevelCompleted = true; 
		// A replayed level, one below UnlockedLevels, pays half. Level 3 with a 500 bonus pays
		// (8000+500)/2 = 4250. Integer division drops halves, so a 301 bonus shows as 150.
		if ( PlayerPrefs.GetInt("UnlockedLevels") > CurrentLevel)
		{
			PlayerPrefs.SetInt( "TotalMoney",PlayerPrefs.GetInt("TotalMoney") + ( LevelReward[CurrentLevel-1] + HeadshotBonus )/2);
			Money.text = "   " + LevelReward[CurrentLevel-1]/2 ;
			Bonus.text = "   "+ HeadshotBonus/2;
			TotalReward.text = "   " + ( LevelReward[CurrentLevel-1]+HeadshotBonus)/2 ;
			
		}
		else
		{	PlayerPrefs.SetInt( "TotalMoney",PlayerPrefs.GetInt("TotalMoney") + LevelReward[CurrentLevel-1] + HeadshotBonus); 
			Money.text = "   " + LevelReward[CurrentLevel-1] ;
			Bonus.text = "   "+ HeadshotBonus;
			TotalReward.text = "   " + ( LevelReward[CurrentLevel-1]+HeadshotBonus) ;
			
		}
		// Unlocking happens after the payout, so the first clear of the highest unlocked level
		// pays in full. Finishing level 4 with UnlockedLevels 4 sets it to 5; level 11 never
		// raises it.
		if ( CurrentLevel == PlayerPrefs.GetInt("UnlockedLevels") && CurrentLevel < 11 )
			PlayerPrefs.SetInt("UnlockedLevels",CurrentLevel+1);
		checkAch();
		
		Debug.Log("TotalMoney"+PlayerPrefs.GetInt( "TotalMoney"));
		
		// The leaderboard receives the saved money total, not this level's reward.
		PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt( "TotalMoney"));
		
		
		// Completion widgets are shown only after their texts are set.
		Money.gameObject.SetActive(true);
		Bonus.gameObject.SetActive(true);
		TotalReward.gameObject.SetActive(true);
		
		LevelCompledScreen.gameObject.SetActive(true);
		MCNext.gameObject.SetActive(true);
		
		MGamesFinal.gameObject.SetActive(true) ;
		HomeFinal.gameObject.SetActive(true) ;
		UpgradeFinal.gameObject.SetActive(true) ;
		
		Invoke("levelCompAdd",0.5f);
		
	}
	
	/// <summary>
	/// Runs half a second after FinishLevel and does nothing while gameConfigs.mee is unset.
	/// </summary>
	void levelCompAdd() // when level complete and ads should be loaded
	{
		if(gameConfigs.mee)
		{
			print ("calling.. Level Complete page add");
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}
	}
	
	void checkAch(){
		GSConfig.checkAchievments();
	}
	
		
	
	/// <summary>
	/// All five failure methods share one shape. If no outcome is set yet, they write the message,
	/// mark the level failed, hide the HUD and show the fail screen half a second later. Any later
	/// call, or a completion, is ignored.
	/// </summary>
	public void KilledInnocent()
	{
		if ( !LevelCompleted && !LevelFailed )
		{
			MFMsg.text = "You Killed  an innocent\nTake closer look";
			LevelFailed = true;
			
			HideHud();
			Invoke("YouFailed",0.5f);
		}
	}
	
	public void TargetRanAway()
	{
		if ( !LevelCompleted && !LevelFailed )
		{
			MFMsg.text = "Be Fast \n Target Ran away";
			LevelFailed = true;
			HideHud();
			Invoke("YouFailed",0.5f);
		}
	}
	
	
	public void HitHeadOnly()
	{
		if ( !LevelCompleted && !LevelFailed )
		{
			MFMsg.text = "Hit Head Only";
			LevelFailed = true;
			HideHud();
			Invoke("YouFailed",0.5f);
		}
	}
	
	public void HitHimBefore()
	{
		if ( !LevelCompleted && !LevelFailed )
		{
			MFMsg.text = "Hit him before he exploded";
			LevelFailed = true;
			HideHud();
			Invoke("YouFailed",0.5f);
		}
	}
	
	public void TheyCantLookBack()
	{
		if ( !LevelCompleted && !LevelFailed )
		{
			// Only levels 10 and 9 get a message here. On other levels MFMsg keeps whatever text
			// it already has.
			if ( CurrentLevel == 10 )
				MFMsg.text = "People can't  Look Back";
				
			if ( CurrentLevel == 9 )
				MFMsg.text = "Kill him before he find you";
				
			LevelFailed = true;
			HideHud();
			Invoke("YouFailed",0.5f);
		}
	}
	
	/// <summary>
	/// Leaves timeScale as it is. Retry and Home respond only while it equals 1.
	/// </summary>
	void YouFailed()
	{
		AudioSource.PlayClipAtPoint(Resources.Load("LFail") as AudioClip,GameObject.Find("AS_ActionCamera").transform.position);
		
		LevelFailedScreen.gameObject.SetActive(true);
		
		MFMsg.gameObject.SetActive(true);
		MFRetry.gameObject.SetActive(true);
		
		MGamesFinal.gameObject.SetActive(true) ;
		HomeFinal.gameObject.SetActive(true) ;
		UpgradeFinal.gameObject.SetActive(true) ;
		
		Invoke("levelFailAdd",0.5f);
	}
	
	/// <summary>
	/// Runs half a second after YouFailed and does nothing while gameConfigs.mee is unset.
	/// </summary>
	void levelFailAdd()// when leve lfaile and ads should be loaded
	{
		if(gameConfigs.mee)
		{
			print ("calling.. level Fail page add");
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
		}
	}
	
	void AssignTask()
	{
		// The brief text is chosen by exact scene name. A name with no match leaves both texts
		// unchanged.
		if ( Application.loadedLevelName == "Level1")
		{
			TaskTitle.text = "MOST WANTED" ; 
			TaskText.text = "KILL HIM!";
		}
		
		if ( Application.loadedLevelName == "Level2")
		{
			TaskTitle.text = "AIM&SHOOT" ; 
			TaskText.text = "Shoot to kill all (3) terrorist,\n no mercy!";
		}
		if ( Application.loadedLevelName == "Level3")
		{
			TaskTitle.text = "MEETING POINT" ; 
			TaskText.text = "Eliminate Both of them!";
		}
		if ( Application.loadedLevelName == "Level4")
		{
			TaskTitle.text = "FIRST SHOOT" ; 
			TaskText.text = "Shoot the guy  wearing\nYELLOW SHIRT";
		}
		if ( Application.loadedLevelName == "Level5")
		{
			TaskTitle.text = "HIGH ALERT" ; 
			TaskText.text = "Aim to kill the guy on terrace ";
		}
		if ( Application.loadedLevelName == "Level6")
		{
			TaskTitle.text = "MOST WANTED" ; 
			TaskText.text = "Shoot the guy  wearing\nRED CAP";
		}	
		if ( Application.loadedLevelName == "Level7")
		{
			TaskTitle.text = "HUMAN BOMB SQUAD" ; 
			TaskText.text = "Eliminate those human bomb squads ";
		}	
		if ( Application.loadedLevelName == "Level8")
		{
			TaskTitle.text = "TOP SNIPERS" ; 
			TaskText.text = "kill all the gun men";
		}	
		if ( Application.loadedLevelName == "Level9")
		{
			TaskTitle.text = "CATCH THE CRIMINAL" ; 
			TaskText.text = "Shoot the driver before he vanishes";
		}	
		if ( Application.loadedLevelName == "Level10")
		{
			TaskTitle.text = "STOP THEM OR LOSE" ; 
			TaskText.text = "Don't let them escape";
		}
		
		if ( Application.loadedLevelName == "Level11")
		{
			TaskTitle.text = "SHARP SHOOTER" ; 
			TaskText.text = "Kill the terrorist hiding \nin the Building";
		}	
	}
	
	/// <summary>
	/// Toggles every Renderer found under the object. With show false the player model disappears
	/// but its scripts keep running. The parameter name hides the component's own gameObject
	/// property inside this method.
	/// </summary>
	void Hide(GameObject gameObject, bool show )
	{
		Renderer[] rendererComponents = gameObject.GetComponentsInChildren<Renderer>();
		foreach ( Renderer component in rendererComponents )
		{
			component.enabled = show;
		}
		
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth , float textureHeight )
	{
		// Scales a size given on the 1280x800 reference page to the current screen: 510x110 on a
		// 1920x1200 screen becomes 765x165. Width and height scale separately, so the aspect ratio
		// follows the screen's.
		guitextureName.pixelInset = new Rect( 0,0,Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight) );
	}
}
