/*
 * Draws the end-of-run dialogs for the driving levels and handles the paid skip-level purchase.
 * OnGUI reads the shared PlayPref.gameState: gameOver or timeOver shows menu, restart and skip
 * buttons, and quit shows a yes/no confirmation. Skipping to a level that is still locked starts a
 * store purchase, and the Amazon success callback then advances the UserPrefs levels and loads the
 * matching scene. Update clears UserPrefs.isInAppComplete and returns the state to normal.
 */
using UnityEngine;

public class TimeOverMenu : MonoBehaviour {
	public GUIStyle timeOverStyle;
	public GUIStyle crashedStyle;
	public GUIStyle restartStyle;
	public GUIStyle skipBtnStyl;
	public GUIStyle mainManuStyl;
	public GUIStyle endDialogBg;
	public GameObject soundManagerScript;
	public GameObject reverseSoundManagerScript;
	public GUIStyle waitForSecondDialog;
	public GUIStyle okBtn;
	public GUIStyle yesBtn;
	public GUIStyle noBtn;
	
	public static System.Boolean waitForUnlocking;

	/// <summary>
	/// Caches the two sound manager objects by name for the quit dialog's No button. The margins
	/// use integer division of the screen width, so an 800-pixel screen gives 20 pixels for the
	/// menu and restart buttons and 26 for the yes button.
	/// </summary>
	public virtual void Start () {
		soundManagerScript = GameObject.Find("SoundManager");
		reverseSoundManagerScript = GameObject.Find("ReverseSoundManager");
		
		mainManuStyl.margin.right =Screen.width/40;
		
		restartStyle.margin.right =Screen.width/40;
		yesBtn.margin.right =Screen.width/30;
		
		Steer.brake =true;
	}

	/// <summary>
	/// Polls the flag and resets it right away, so the switch back to the normal state runs once
	/// for each completion.
	/// </summary>
	public virtual void Update () {
		if(UserPrefs.isInAppComplete)
		{
			UserPrefs.isInAppComplete=false;
			
			PlayPref.gameState=GameStatus.normal;
		}	 
	}

	/// <summary>
	/// These events are static, so every handler added here is removed in OnDisable; otherwise a
	/// disabled or destroyed menu would keep receiving purchase callbacks.
	/// </summary>
	public virtual void OnEnable() {
		// Listens to all the IAP related events
		AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;
	}

	public virtual void OnDisable() {
		// Remove all event handlers
		AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
		AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
		AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
		AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
	}

	public virtual void billingSupportedEvent( bool isSupported ){
		Debug.Log ("billingSupportedEvent: " + isSupported);
	}

	public virtual void purchaseSignatureVerifiedEvent( string signedData , string signature) {
		Debug.Log ("purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
	}

	public virtual void purchaseSucceededEvent( string productId ){
		Debug.Log ("purchaseSucceededEvent: " + productId);
	}

	public virtual void purchaseCancelledEvent( string productId ){
		Debug.Log ("purchaseCancelledEvent: " + productId);
	}

	public virtual void purchaseRefundedEvent( string productId ){
		Debug.Log ("purchaseRefundedEvent: " + productId);
	}

	public virtual void purchaseFailedEvent( string productId ){
		Debug.Log ("purchaseFailedEvent: " + productId);
	}

	public virtual void transactionsRestoredEvent(){
		Debug.Log ("transactionsRestoredEvent");
	}

	public virtual void transactionRestoreFailedEvent( string error ){
		Debug.Log ("transactionRestoreFailedEvent: " + error);
	}
	
	public virtual void itemDataRequestFailedEvent() {
		Debug.Log ("----itemDataRequestFailedEvent-----");
	}

	/// <summary>
	/// Reacts only to the skip-level SKU. If the player was on the highest unlocked level, the
	/// unlock ceiling and the current level both advance; otherwise only the current level moves.
	/// For example, current 12 with max 12 becomes 13 and 13, which loads CityScene.
	/// </summary>
	public virtual void purchaseSuccessfulEvent( AmazonReceipt receipt) {
		Debug.Log ("-----purchaseSuccessfulEvent: ----" + receipt);

		if(receipt.sku==UserPrefs.skipLevelPkg)
		{
			if(UserPrefs.currentLevel >=UserPrefs.maxUnlockLevel)
			{
				UserPrefs.maxUnlockLevel+=1;
				UserPrefs.currentLevel+=1;
				UserPrefs.Save();

			}
			else
			{
				UserPrefs.currentLevel+=1;
				UserPrefs.Save();
				
			}
			
			// Both counters must exceed 36 to return to the menu. Time scale is restored first
			// because Unity keeps Time.timeScale across scene loads.
			if(UserPrefs.maxUnlockLevel>36 && UserPrefs.currentLevel>36)
			{
				Time.timeScale=1;
				Application.LoadLevel("MenuScene");
			}
			else
			{
				PlayPref.gameState=GameStatus.normal;
				
				
				// Integer levels split into three scenes: up to 12 in the camp, 13 to 24 in the
				// city, and 25 and above at the airport.
				if(UserPrefs.currentLevel<  13  )
					
					Application.LoadLevel("CampScene");
				
				else if(UserPrefs.currentLevel> 12 && UserPrefs.currentLevel< 25)
					
					Application.LoadLevel("CityScene");
				
				else if(UserPrefs.currentLevel>24)
					
					Application.LoadLevel("AirportScene");
			}
		
			
		}
	}
	
	public virtual void purchaseUpdatesRequestFailedEvent() {
		Debug.Log ("----purchaseUpdatesRequestFailedEvent----");
	}
		
	public virtual void onSdkAvailableEvent(bool isTestMode) {
		Debug.Log ("I am On !onSdkAvailableEvent. isTestMode: " + isTestMode);
	}

	public virtual void onGetUserIdResponseEvent( string userId ) {
		Debug.Log ("------------onGetUserIdResponseEvent: " + userId);
	}

	public virtual void OnGUI() {
		
		// Both outcome states share one layout and differ only in background style. The area
		// starts at 1/4.5 of the screen and spans 1/1.8 of it, which leaves equal gaps on each
		// side: on a 900-pixel-wide screen it runs from 200 to 700.
		if(PlayPref.gameState==GameStatus.gameOver  || PlayPref.gameState==GameStatus.timeOver)
		{
			if(PlayPref.gameState==GameStatus.timeOver)
				GUILayout.BeginArea(new Rect(Screen.width/4.5f,Screen.height/4.5f,Screen.width/1.8f,Screen.height/1.8f),timeOverStyle);
			else

				GUILayout.BeginArea(new Rect(Screen.width/4.5f,Screen.height/4.5f, Screen.width/1.8f,Screen.height/1.8f),crashedStyle);
			
			// Each Begin call needs a matching End in reverse order, or Unity's layout reports an
			// error.
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace ();
			GUILayout.Space(Screen.height/5);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace ();
		    
			
			if (GUILayout.Button("", mainManuStyl, GUILayout.Width(Screen.width/7), GUILayout.Height (Screen.height/5)))
			{
				Time.timeScale=1;
				Application.LoadLevel("MenuScene");
				
			}
			// Restart reloads the scene for the same current level and leaves saved progress
			// unchanged.
			if (GUILayout.Button("", restartStyle, GUILayout.Width(Screen.width/7), GUILayout.Height (Screen.height/5)))
			{
		        PlayPref.gameState =GameStatus.normal;
				
				if(UserPrefs.currentLevel<  13  )
						Application.LoadLevel("CampScene");
				
				else if(UserPrefs.currentLevel > 12 && UserPrefs.currentLevel < 25)
						Application.LoadLevel("CityScene");
				
				else if(UserPrefs.currentLevel>24)
						Application.LoadLevel("AirportScene");
			}
			if(GUILayout.Button("", skipBtnStyl, GUILayout.Width(Screen.width/7), GUILayout.Height (Screen.height/5)))
			{
				// The first case is a locked level below 36, which needs a purchase. If both
				// counters are at or past 36, the button returns to the menu. Otherwise the
				// current level is behind the unlock ceiling, so it advances for free.
				if(UserPrefs.currentLevel>=UserPrefs.maxUnlockLevel && UserPrefs.currentLevel<36)
				{
					if(!UserPrefs.isAmazon)
					{
						GoogleIAB.purchaseProduct (UserPrefs.skipLevelPkg);
					}
					else
					{
						string[] skus;
						skus = new string[] { UserPrefs.skipLevelPkg };
	                    // The Amazon path requests item data for the SKU before the purchase. The
	                    // result arrives later in purchaseSuccessfulEvent, not here.
	                    AmazonIAP.initiateItemDataRequest(skus);
	                    AmazonIAP.initiatePurchaseRequest(UserPrefs.skipLevelPkg);
						
					}
				}
				else if(UserPrefs.maxUnlockLevel>=36 && UserPrefs.currentLevel>=36)
				{
					Time.timeScale=1;
					Application.LoadLevel("MenuScene");
				}
				else
				{
					
					
					// Example: current 5 with max 9 becomes 6, is saved, and CampScene loads.
					UserPrefs.currentLevel+=1;
					UserPrefs.Save();
					
					PlayPref.gameState=GameStatus.normal;
					
					
					if(UserPrefs.currentLevel<  13  )
						
						Application.LoadLevel("CampScene");
					
					else if(UserPrefs.currentLevel> 12 && UserPrefs.currentLevel< 25)
						
						Application.LoadLevel("CityScene");
					
					else if(UserPrefs.currentLevel>24)
						
						Application.LoadLevel("AirportScene");
					
				}
			}
			
			
			GUILayout.FlexibleSpace ();
			
		
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace ();
	        GUILayout.EndVertical();

			GUILayout.EndArea();
			
		}
		
		else if(PlayPref.gameState==GameStatus.quit)
		{
			
			GUILayout.BeginArea(new Rect(Screen.width/4.5f,Screen.height/4.5f,Screen.width/1.8f,Screen.height/1.8f),endDialogBg);
			
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace ();
			GUILayout.Space(Screen.height/5);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace ();
		    
			
			if (GUILayout.Button("",yesBtn,GUILayout.Width (Screen.width/6.5f), GUILayout.Height (Screen.height/4.5f)))
			{
				Time.timeScale=1;
				Application.LoadLevel("MenuScene");
				
			}
			
			// No resumes play. The state returns to normal, sound is unmuted only if the player
			// has it enabled, and time scale goes back to 1.
			if (GUILayout.Button("",noBtn,GUILayout.Width (Screen.width/6.5f), GUILayout.Height (Screen.height/4.5f)))
			{
		        PlayPref.gameState =GameStatus.normal;
				
				if(UserPrefs.isSound)
				{
					((SoundManager)soundManagerScript.GetComponent(typeof(SoundManager))).UnmuteSound();
					((ReverseSoundManager)reverseSoundManagerScript.GetComponent(typeof(ReverseSoundManager))).UnmuteSound();
				}
				Time.timeScale=1;

				
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace ();
	        GUILayout.EndVertical();
			
			GUILayout.EndArea();
			
		}
		
	}
}
