/*
 * Runs an in-app purchase screen with three buy buttons. A tap is tested against each button's
 * rectangle and starts a purchase for that product. A successful purchase writes "true" flags to
 * PlayerPrefs and hides the button that was bought. Start saves the instance in the static mee,
 * subscribes to the purchase and inventory events, and queries inventory so that earlier purchases
 * are applied again. Each handler ends by calling checkLocks, which decides button visibility from
 * the saved PlayerPrefs strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store_RS : MonoBehaviour {
public  GUITexture Btn_Buy_NoAds;
public GUITexture Btn_Buy_UnLckAllTrucks;
public GUITexture Btn_Buy_UnLckLvlnTrucks;
/// <summary>
/// Static handle to the instance whose Start ran most recently.
/// </summary>
public static Store_RS mee;

	// Use this for initialization
	void Start () {
		mee=this;
		// Runs before the store query so that buttons for purchases already saved locally are
		// hidden without waiting for the inventory event.
		checkLocks ();
		
		var skus = new[]
		{
			"com.daldalor.donttapthewrongguy.noads",
			"com.daldalor.donttapthewrongguy.noads",
			"com.daldalor.donttapthewrongguy.noads"
			
			
		};
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		// The result arrives through queryInventorySucceededEvent or queryInventoryFailedEvent,
		// which is why the handlers are attached before this call.
		GoogleIAB.queryInventory( skus );
		checkLocks ();
	}

	/// <summary>
	/// Detaches every handler added in Start; otherwise the static events would keep a delegate to
	/// this disabled component and keep calling into it.
	/// </summary>
	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	// Update is called once per frame
	
	
	void Update () 
	{
		// Taps are ignored while WebViewTest.ismoreGamesShowing is set, so touches on that view do
		// not reach the buy buttons.
		if( Input.GetMouseButtonDown(0)&&!WebViewTest.ismoreGamesShowing)
		{
			MovementControl((Vector2)Input.mousePosition);
		}
	}
	
	
	
	
	/// <summary>
	/// Each button rectangle is tested on its own, and the activeInHierarchy check stops a hidden
	/// button that was already bought from starting another purchase.
	/// </summary>
	void MovementControl( Vector2 position )
	{
		
		
		// Buy Buttons
		if( Btn_Buy_NoAds.GetScreenRect().Contains( position )&& Btn_Buy_NoAds.gameObject.activeInHierarchy )
		{
			print( "Btn_Buy_NoAdds Is Released" );
			GoogleIAB.purchaseProduct( "com.daldalor.donttapthewrongguy.noads" );
		
		}
	if( Btn_Buy_UnLckAllTrucks.GetScreenRect().Contains( position )&& Btn_Buy_UnLckAllTrucks.gameObject.activeInHierarchy )
		{
			print( "Btn_Buy_UnLckAllTrucks Is Released" );
			GoogleIAB.purchaseProduct( "com.daldalor.hilltransporter3d.unlockalltrucks" );
			
		}
		if( Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains( position )&& Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy )
		{
			print( "Btn_Buy_UnLckLvlnTrucks Is Released" );
			GoogleIAB.purchaseProduct( "com.daldalor.hilltransporter3d.unlockalltrucksandlevels" );
			
		}
	}
	/// <summary>
	/// Both truck products write the same four bike keys and differ only in which button they hide
	/// here. checkLocks then applies the combined rules: for example, after the all-trucks purchase
	/// it also hides the trucks-and-levels button once currentLevel is 10 or more.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		//In-App  com.daldalor.donttapthewrongguy.noads
		if (purchase.productId == "com.daldalor.donttapthewrongguy.noads") {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
			Btn_Buy_NoAds.gameObject.SetActive (false);
		}

		//In-App com.daldalor.hilltransporter3d.unlockalltrucks
		if (purchase.productId == "com.daldalor.hilltransporter3d.unlockalltrucks") {
			PlayerPrefs.SetString (gameEnum.Bike2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Bike3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Bike4UnLocked,"true");
			PlayerPrefs.SetString (gameEnum.Bike5UnLocked,"true");

			Btn_Buy_UnLckAllTrucks.gameObject.SetActive (false);
		}

		//In-App com.daldalor.hilltransporter3d.unlockalltrucksandlevels
		if (purchase.productId == "com.daldalor.hilltransporter3d.unlockalltrucksandlevels") {
			PlayerPrefs.SetString (gameEnum.Bike2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Bike3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Bike4UnLocked,"true");
			PlayerPrefs.SetString (gameEnum.Bike5UnLocked,"true");
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive (false);
		}
		checkLocks ();
	}
	
	
	/// <summary>
	/// After a failure, inventory is queried again, and its success handler applies again any
	/// purchases the store reports.
	/// </summary>
	void purchaseFailedEvent( string error , int count)
	{
		var skus = new[]
		{
			"com.daldalor.donttapthewrongguy.noads",
			"com.daldalor.donttapthewrongguy.noads",
			"com.daldalor.donttapthewrongguy.noads"
			
			
		};
		GoogleIAB.queryInventory( skus );
	}
	
	
	/// <summary>
	/// A failed query changes nothing, so the buttons stay as checkLocks set them from the saved
	/// PlayerPrefs.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{

	}
	
	
	// 
	// The Event Information Contains the following objects(Purchases, Skus)
	// 
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Every reported purchase rewrites its PlayerPrefs keys. Unlike the purchase handler, the
		// no-ads case only sets the key and leaves hiding its button to checkLocks below.
		for (int i=0; i<purchases.Count; i++) {
			if(purchases[i].productId=="com.daldalor.donttapthewrongguy.noads")
			{
				PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
			}
			//In-App com.daldalor.hilltransporter3d.unlockalltrucks
			if (purchases[i].productId == "com.daldalor.hilltransporter3d.unlockalltrucks") {
				PlayerPrefs.SetString (gameEnum.Bike2UnLocked, "true");
				PlayerPrefs.SetString (gameEnum.Bike3UnLocked, "true");
				PlayerPrefs.SetString (gameEnum.Bike4UnLocked,"true");
				PlayerPrefs.SetString (gameEnum.Bike5UnLocked,"true");
				Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
			}

			//In-App com.daldalor.hilltransporter3d.unlockalltrucksandlevels
			if (purchases[i].productId == "com.daldalor.hilltransporter3d.unlockalltrucksandlevels") {
				PlayerPrefs.SetString (gameEnum.Bike2UnLocked, "true");
				PlayerPrefs.SetString (gameEnum.Bike3UnLocked, "true");
				PlayerPrefs.SetString (gameEnum.Bike4UnLocked,"true");
				PlayerPrefs.SetString (gameEnum.Bike5UnLocked,"true");
				Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
			}
		}
	checkLocks ();
	}

	/// <summary>
	/// Reads only PlayerPrefs and only ever hides buttons, never shows one again, so repeated calls
	/// are harmless. NoAdsDone equal to "true" hides the no-ads button. All four bike keys equal to
	/// "true" hide the all-trucks button. Those four keys plus a currentLevel of at least 10 hide
	/// both truck buttons, and unset keys read as an empty string and never match.
	/// </summary>
	void checkLocks()
	{

		if (PlayerPrefs.GetString (gameConfigs.NoAdsDone) == "true") {
			Btn_Buy_NoAds.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.Bike2UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike3UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike4UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike5UnLocked) == "true")  {
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive (false);
		}
	
		if (PlayerPrefs.GetString (gameEnum.Bike2UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike3UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike4UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Bike5UnLocked) == "true" && PlayerPrefs.GetInt ("currentLevel") >= 10) {
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive (false);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive (false);
			for (int i=0; i<10; i++) {
					
			}
		}
	}
}
