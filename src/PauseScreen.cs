/*
 * Runs the pause menu. Start sizes its buttons and finds the Player, and Update checks each button
 * when the mouse is pressed. Home and Restart set normal time back and load a scene after a delay.
 * Close hides this menu, shows the Player's renderers again and asks GameManager to show the HUD.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour
{
	public GUITexture PauseBG;
	public GUITexture PHome;
	public GUITexture PSound;
	public GUITexture PRestart;
	public GUITexture PmGames;
	public GUITexture PClose;
	
	GameObject Player;

	
	AS_ActionCamera ActionCam;
	
	float buildTexPageWidth = 1280.0f;
	float buildTexPageHeight = 800.0f;
	// Use this for initialization
	void Start ()
	{
		Player = GameObject.Find("Player").gameObject;
		
		GuiTextureSizer(PauseBG, 628, 312);
		GuiTextureSizer(PHome, 232, 92);
		GuiTextureSizer(PSound, 175, 336);
		GuiTextureSizer(PRestart, 232, 92);
		GuiTextureSizer(PmGames, 232, 92);
		GuiTextureSizer(PClose, 76, 80);
		
		ActionCam = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if(PHome.GetScreenRect().Contains(Input.mousePosition) && PHome.gameObject.activeInHierarchy )
			{
				// Invoke delays follow Time.timeScale, so time is set back to 1 first, or the
				// delayed call would never run while the game is paused.
				Time.timeScale = 1.0f;
			   	Invoke("GoToHome", 0.1f);
				
			}
			
			if(PRestart.GetScreenRect().Contains(Input.mousePosition) && PRestart.gameObject.activeInHierarchy )
			{
				Time.timeScale = 1.0f;
			   	Invoke("RestartLevel", 1f);
			}
			
			if(PClose.GetScreenRect().Contains(Input.mousePosition) && PClose.gameObject.activeInHierarchy )
			{
				Time.timeScale = 1.0f;
				gameObject.SetActive(false);
				
				Hide(Player, true);
				
				GameObject.Find("GameManager").SendMessage("ShowHud");
			}
			
			if(PmGames.GetScreenRect().Contains(Input.mousePosition) && PClose.gameObject.activeInHierarchy )
			{
				gameConfigs.moreGames();
			}
		}
	}
	
	/// <summary>
	/// Turns every Renderer on the object and its children on or off as show says. The parameter
	/// hides the component's own gameObject property.
	/// </summary>
	void Hide(GameObject gameObject, bool show)
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
		foreach (Renderer r in renderers)
			r.enabled = show;
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0 , Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	}
	
	void GoToHome()
	{
		Application.LoadLevel("Menu");
	}
	
	void RestartLevel()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
}
