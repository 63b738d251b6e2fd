/*
 * Sets up a level select screen. Start scales the textures to the screen and marks each button as
 * unlocked, current or locked from the saved "UnlockedLevels" count, and After shows the number
 * labels two seconds later. Update loads a clicked unlocked level through the Loading scene, or
 * goes back to Menu.
 */
using UnityEngine;
using System;

public class NewMission : MonoBehaviour
{
	public GUITexture BG;
	public GUITexture Back;
	public GUITexture Title;
	
	public GUITexture[] Level;
	public Texture Locked;
	public Texture Unlocked;
	public Texture Selected;
	
	public GUIText[] _guiText;
	
	float buildTexPageWidth = 1280.0f;
	float buildTexPageHeight = 800.0f;
	// Use this for initialization
	void Start ()
	{
		if(gameConfigs.mee)
					gameConfigs.mee.hideGplusBar();
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		
		
		for (int i = 0; i < Level.Length; i ++)
		{
			GuiTextureSizer(Level[i], 88, 124);
		}
		
		
		GuiTextureSizer(Back, 116, 60);
		GuiTextureSizer(Title, 412, 72);
		
		// A missing key reads as 0, so on a first run one level is unlocked.
		if (PlayerPrefs.GetInt("UnlockedLevels") == 0)
		   PlayerPrefs.SetInt("UnlockedLevels", 1);
		
		SetGuiTextSize();
		
		// For example, with UnlockedLevels at 3, buttons 0 and 1 get Unlocked and the labels "1"
		// and "2". Button 2 gets Selected and "3", and the rest get Locked with empty labels.
		for (int i = 0; i < 11; i ++)
		{	
			if(i < PlayerPrefs.GetInt("UnlockedLevels")  - 1)
			{
				Level[i].texture = Unlocked;
				_guiText[i].text = (i + 1).ToString();
			}	
			
			else if ( i >  PlayerPrefs.GetInt("UnlockedLevels") - 1 )
			{ 
				Level[i].texture = Locked;
				_guiText[i].text = "";
			}	
			
			
			if(i == PlayerPrefs.GetInt("UnlockedLevels") - 1)
			{
				Level[i].texture = Selected;
				_guiText[i].text = (i + 1).ToString();
			}
			
			_guiText[i].enabled = false;
		}		
		
		Invoke("After", 2);
	}
	
	void After()
	{
	
		for (int i = 0; i < 11 ; i ++)
		{
			_guiText[i].enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if (Input.GetMouseButtonUp(0))
		{
			
			
			for (int i = 0; i < PlayerPrefs.GetInt("UnlockedLevels"); i ++)
			{	
				
				if(Level[i].GetScreenRect().Contains(Input.mousePosition))
				{
					
					Level[i].texture =  Selected;
					// The level name goes through the static Loading.leveltoLoad while the Loading
					// scene loads. Button 0 gives "Level1" and SelectedLevel 1.
					Loading.leveltoLoad = "Level" + (i + 1).ToString();
					Application.LoadLevel("Loading");
					
					PlayerPrefs.SetInt("SelectedLevel", (i + 1));
				}
			}
			
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("Menu");
			}
		}		
	}
	
	/// <summary>
	/// Scales a size in 1280x800 design pixels to the current screen, so 116x60 on a 1920x1080
	/// screen becomes 174x81.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0 , Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
	
	void SetGuiTextSize()
	{
		for (int n = 0; n < _guiText.Length; n ++)
		{
			float textScale = 1280 / _guiText[n].fontSize;
			_guiText[n].fontSize = (int)(Screen.width / textScale);
		}
	}
}
