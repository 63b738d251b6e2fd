/*
 * Maps a clicked GUI element's name to an action: some names load a scene, "MG" calls
 * gameConfigs.moreGames, and the gun, buy and missions names go to the shared GUnSelection._gunSel
 * instance. A name that matches no case does nothing.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour {
	
	public static void CheckGUIClick( string clickedGUI )
	{
		
		if(clickedGUI == null)
		{
			   return;	
		}
		Debug.Log(clickedGUI);
		switch(clickedGUI)
		{
			case "SETTINGS":
				Application.LoadLevel("Settings");
				break;
			case "PLAY":
				Application.LoadLevel("UpgradeWeapon");
				break;
			case "STORE":
				Application.LoadLevel("Store");
				break;
			case "MG":
				gameConfigs.moreGames();
				break;
			// Each "GunN" name passes its digit N, from 1 to 5, as the item number.
			case "Gun1":
				GUnSelection._gunSel.OnGunItemClicked(1);
				break;
			case "Gun2":
				GUnSelection._gunSel.OnGunItemClicked(2);
				break;
			case "Gun3":
				GUnSelection._gunSel.OnGunItemClicked(3);
				break;
			case "Gun4":
				GUnSelection._gunSel.OnGunItemClicked(4);
				break;
			case "Gun5":
				GUnSelection._gunSel.OnGunItemClicked(5);
				break;	
			case "BUY":
				GUnSelection._gunSel.OnBuyClick();
				break;	
			case "MISSIONS":
				GUnSelection._gunSel.OnMissionSelect();
				break;	
			case "HOME":
				Application.LoadLevel("Menu");
				break;	
					
				
		}
	}	
	
	
	
	
	
}
