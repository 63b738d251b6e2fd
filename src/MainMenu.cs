/*
 * Main menu controller: on start it runs the menu-page actions when gameConfigs.mee is set, and it
 * passes the name of each left-clicked GUI element, or null, to ClickEventManager.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	
	// Use this for initialization
	void Start () {
		
		if(gameConfigs.mee){
			print ("calling.. menu page add");
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)){
			GUIElement clicked = Camera.main.GetComponent<GUILayer>().HitTest(Input.mousePosition);
			ClickEventManager.CheckGUIClick(clicked != null ? clicked.name : null);
		}
		
	}
	
	
	
	/// <summary>
	/// Scales to a 1280x800 layout; a 640 width on a 1920 screen gives 960.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight)) ;
	}
}
