using UnityEngine;
using System;

public class Settings : MonoBehaviour {

	public GUITexture BG;
	public GUITexture Home;
	public GUITexture Sound;
	public GUITexture Back;
	public GUITexture Lboard;
	public GUITexture Mgames;
	public GUITexture Base;
	public GUITexture Board;
	public GUITexture PromoCose;
	public GUITexture TItle;

	// Below is the page size of the images for this build of the game.Change the width only if you have chanhed the iamge 
	// legth in the build settings of texture 1.Like if in the build settings you have changed them to 1600 the  change the width  height 
	// to 1600.
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	// Use this for initialization
	void Start () {

		GuiTextureSizer (BG, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer (Home,212,64);
		GuiTextureSizer (Lboard,62,52);
		GuiTextureSizer (Sound,208,64);
		GuiTextureSizer (Mgames,212,64);
		GuiTextureSizer (Back,116,60);
		GuiTextureSizer (Base,668,92);
		GuiTextureSizer (Board,560,440);
		GuiTextureSizer (PromoCose,236,80);
		GuiTextureSizer (TItle,416,76);
	
	}
	
	// Update is called once per frame
	void Update () {

		// Each button is tested on its own, so a press inside overlapping images triggers all of
		// them.
		if (Input.GetMouseButtonDown (0)) {
			if ( Home.GetScreenRect().Contains (Input.mousePosition) ) {
				Application.LoadLevel("Menu");
			}

			if ( Back.GetScreenRect().Contains (Input.mousePosition) ) {
				Application.LoadLevel("Menu");
			}

			if ( Mgames.GetScreenRect().Contains (Input.mousePosition) ) {
				gameConfigs.moreGames();
			}

			if ( Lboard.GetScreenRect().Contains (Input.mousePosition) ) {
				
				print ("leaderboard");
				// LOGIN
				if ( !PlayGameServices.isSignedIn() ) {
					// A tap while signed out only signs in; the leaderboard opens on a later tap.
					PlayGameServices.authenticate();
				} 
				// SHOW LEADERBOARD
				else {
					PlayGameServices.showLeaderboard(GSConfig.LB_1);
				}
			}

			if ( PromoCose.GetScreenRect().Contains (Input.mousePosition) ) {
				gameConfigs.mee.usePromoCode("Enter Promo Code to unlock all Guns and Missions","PROMO2015");
			}

		}
	}

	/// <summary>
	/// Scales a size given in pixels of the 1280x800 page to the current screen, width and height
	/// separately, so 212x64 becomes 318x86.4 on a 1920x1080 screen. The inset starts at 0,0, so
	/// placement comes from the object's position.
	/// </summary>
	private void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) {

		//Spcefity the width and height of the GUITexture.
		guitextureName.pixelInset = new Rect (0,0,Screen.width * (textureWidth/buildTexPageWidth) ,Screen.height * (textureHeight/buildTexPageHeight) );


	} 
}
