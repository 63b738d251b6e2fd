/*
 * Runs an in-game store that sells a no-ads unlock and five coin packs through Google Play
 * billing, using the Prime31 plugin. Start hides the no-ads button if it was already bought,
 * starts billing and subscribes the result handlers. Update sends each left click to
 * MovingControls, which starts a purchase for the button under the pointer. The result arrives
 * later through purchaseSucceededEvent, which saves the no-ads flag or adds coins to the
 * "TotalMoney" PlayerPrefs int. The onTimeclick flag blocks new purchase requests until a success
 * or failure callback clears it.
 */
using System;
using System.Text;
using Prime31;
using UnityEngine;
using System.Collections.Generic;
using System.Net.NetworkInformation;


public class JStore : MonoBehaviour {
	
	private GUITexture Store_Text;
	private GUITexture noads;
	private GUITexture unlockguns;
	private GUITexture unlockgunslevels;
	
	private GUITexture Exit_BT;
	private GUITexture Buy1;
	private GUITexture Buy2;
	private GUITexture Buy3;
	
	/// <summary>
	/// Set in the Inspector: btn1 buys no-ads, and btn2 to btn6 buy the packs worth 10000, 20000,
	/// 40000, 60000 and 80000 coins.
	/// </summary>
	public GUITexture btn1, btn2,btn3,btn4,btn5,btn6;
	
	/// <summary>
	/// True while a purchase request is pending: MovingControls sets it, and both purchase
	/// callbacks clear it.
	/// </summary>
	bool onTimeclick;
	bool mgamesclicked;
	
	public GameObject storeObj;
	
	// Use this for initialization
	void Start() {
		
		// Runs before billing starts, so a saved no-ads purchase hides its button at once.
		checkLocks();
		
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		onTimeclick = false;
	}
	
	// Unsubscribes as the scene goes, or a later visit to the store would credit a pack twice.
	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	/// <summary>
	/// Hides the no-ads button only when the stored flag is exactly "true"; any other stored value
	/// leaves it visible.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetString(gameConfigs.NoAdsDone)=="true")
		{
			btn1.gameObject.SetActive(false);
		}
	}
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		
		onTimeclick = false;
		// Each product id is tested in its own if, so an unknown id credits nothing but still
		// clears the pending flag above.
		if(purchase.productId=="com.integer.snipershooter3d.noads")
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			btn1.gameObject.SetActive(false);
		}
		
		if(purchase.productId=="com.integer.snipershooter3d.minipack")
		{
			// GetInt gives 0 for a missing key, so the first pack credits exactly its amount; with
			// 5000 saved, a minipack leaves 15000.
			int tmoney = PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney", tmoney + 10000);
		}
		
		if(purchase.productId=="com.integer.snipershooter3d.boosterpack")
		{
			int tmoney = PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney", tmoney + 20000);
		}
		
		if(purchase.productId=="com.integer.snipershooter3d.propack")
		{
			int tmoney = PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney", tmoney + 40000);
		}
		
		if(purchase.productId=="com.integer.snipershooter3d.superpack")
		{
			int tmoney = PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney", tmoney + 60000);
		}
		
		if(purchase.productId=="com.integer.snipershooter3d.megapack")
		{
			int tmoney = PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney", tmoney + 80000);
		}
		
		checkLocks();
		
	}
	
	
	
	/// <summary>
	/// Clearing the flag lets the buttons start a purchase again; the error text and code are
	/// ignored.
	/// </summary>
	void purchaseFailedEvent( string error,int ttt )
	{
		
		onTimeclick = false;
	}
	#region Query inventory
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	/// <summary>
	/// Uses the same product-to-reward mapping as purchaseSucceededEvent, so each call adds the
	/// coin amount again for every pack in the list.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach (GooglePurchase purchase in purchases) {
			if(purchase.productId=="com.integer.snipershooter3d.noads")
			{
				PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
				btn1.gameObject.SetActive(false);
			}
			
			if(purchase.productId=="com.integer.snipershooter3d.minipack")
			{
				int tmoney = PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney", tmoney + 10000);
			}
			
			if(purchase.productId=="com.integer.snipershooter3d.boosterpack")
			{
				int tmoney = PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney", tmoney + 20000);
			}
			
			if(purchase.productId=="com.integer.snipershooter3d.propack")
			{
				int tmoney = PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney", tmoney + 40000);
			}
			
			if(purchase.productId=="com.integer.snipershooter3d.superpack")
			{
				int tmoney = PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney", tmoney + 60000);
			}
			
			if(purchase.productId=="com.integer.snipershooter3d.megapack")
			{
				int tmoney = PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney", tmoney + 80000);
			}
		}
		
		checkLocks();
		
	}
	#endregion
	
	
	void Update() {
		
		// Only the frame in which the left button goes down counts as a click.
		if (Input.GetMouseButtonDown(0)) {
			// While this static flag is true, clicks do not reach the store buttons.
			if(!WebViewTest.ismoreGamesShowing)
			{
				MovingControls(Input.mousePosition);
			}
		}
		
	}
	

	

	
	/// <summary>
	/// Tests the click against every button's screen rect in turn; the first hit sets onTimeclick,
	/// so overlapping buttons still start only one purchase.
	/// </summary>
	void MovingControls(Vector2 position) {
		
		if (btn1.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click1");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.noads", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		
		if (btn2.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click2");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.minipack", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		
		if (btn3.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click3");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.boosterpack", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		
		if (btn4.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click3");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.propack", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		
		if (btn5.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click3");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.superpack", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		if (btn6.GetScreenRect().Contains(position))
		{
			if(!onTimeclick)
			{
				Debug.Log("Btn Click3");
				GoogleIAB.purchaseProduct("com.integer.snipershooter3d.megapack", "payload that gets stored and returned");
				onTimeclick = true;
			}
			
		}
		
		
	}
	
}
