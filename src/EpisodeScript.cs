/*
 * Drives the episode-selection buttons, and each instance acts according to its GameObject name.
 * Start turns UserPrefs.maxUnlockLevel into an "n/12" progress text for whichever episode label
 * sits beside it, and hides the sibling lock sprite once that episode's level block is reached. A
 * click plays the shared click sound and destroys the object tagged Episode. It then adds either
 * the TruckMenu prefab (back) or the Level prefab under the object tagged Anchor, setting
 * UserPrefs.episode first. Escape acts like back, but only the BtnDesertStorm instance handles it.
 */
using UnityEngine;
public class EpisodeScript : MonoBehaviour {
	public static GameSound soundManagerScript;
	
	void Start () {
		// Menus are switched by destroying one prefab instance and adding another, so assets left
		// without references are released as this menu starts.
		Resources.UnloadUnusedAssets();
		if(gameObject.transform.parent.FindChild("LabelStoneAge") != null){		
			UILabel label = gameObject.transform.parent.FindChild("LabelStoneAge").GetComponent<UILabel>();
			// Counts the first block of twelve levels, so any unlock level above 12 shows it full.
			// For example, 7 gives 7/12 and 13 gives 12/12.
			if(UserPrefs.maxUnlockLevel % 12 == 0 || UserPrefs.maxUnlockLevel > 12){
				label.text = "12/12";	
			} else {
				label.text = (UserPrefs.maxUnlockLevel % 12) + "/12";
			}
		}		
		
		if(gameObject.transform.parent.FindChild("LabelDesertSorm") != null){		
			UILabel label = gameObject.transform.parent.FindChild("LabelDesertSorm").GetComponent<UILabel>();
			if(UserPrefs.maxUnlockLevel <= 12){
				label.text = "0/12";						
			}			
			// Second block: 17 hides the lock and shows 17 % 12 = 5, so 5/12. Any value from 24 up
			// shows 12/12.
			if(UserPrefs.maxUnlockLevel > 12 && UserPrefs.maxUnlockLevel < 24){				
				gameObject.transform.parent.FindChild("Sprite (Lock)");
				NGUITools.SetActive(gameObject.transform.parent.FindChild("Sprite (Lock)").gameObject,false);
				label.text = (UserPrefs.maxUnlockLevel % 12) + "/12";
			}		
			if(UserPrefs.maxUnlockLevel >= 24){				
				gameObject.transform.parent.FindChild("Sprite (Lock)");
				NGUITools.SetActive(gameObject.transform.parent.FindChild("Sprite (Lock)").gameObject,false);
				label.text = "12/12";
			}			
		}
		if(gameObject.transform.parent.FindChild("LabelJungleRun") != null){
			UILabel label = gameObject.transform.parent.FindChild("LabelJungleRun").GetComponent<UILabel>();
			if(UserPrefs.maxUnlockLevel <= 24 ){
				label.text = "0/12";

			}else if(UserPrefs.maxUnlockLevel > 24 && UserPrefs.maxUnlockLevel < 36){
				NGUITools.SetActive(gameObject.transform.parent.FindChild("Sprite (Lock)").gameObject,false);
				label.text = (UserPrefs.maxUnlockLevel % 12) + "/12";
			}else if(UserPrefs.maxUnlockLevel >= 36){
				NGUITools.SetActive(gameObject.transform.parent.FindChild("Sprite (Lock)").gameObject,false);
				label.text = "12/12";
			}
			
		}
	}
	
	void Update ()
	{
		// Update runs on every button carrying this script, so the name check lets one instance
		// answer the key and add a single TruckMenu.
		if(Input.GetKeyDown(KeyCode.Escape) && gameObject.name == "BtnDesertStorm")
		{			
			// Destroy takes effect at the end of the frame, so the lines after it still run even
			// when this button belongs to the destroyed menu.
			Destroy (GameObject.FindGameObjectWithTag ("Episode"));
			
			GameObject anchor = GameObject.FindGameObjectWithTag("Anchor");

			var prefab = (GameObject)Resources.Load("TruckMenu");

			NGUITools.AddChild(anchor, prefab);
		}
	}
	
	void OnClick(){
		// The static reference is looked up again on every click, so it needs an object named
		// GameSound with a GameSound component.
		soundManagerScript = GameObject.Find("GameSound").GetComponent<GameSound>();
		soundManagerScript.playClickSound();
			
		if(gameObject.name.Equals("BtnBack"))
		{
			Destroy(GameObject.FindGameObjectWithTag("Episode"));
			GameObject anchor = GameObject.FindGameObjectWithTag("Anchor");
			var prefab = (GameObject)Resources.Load("TruckMenu");
			NGUITools.AddChild(anchor, prefab);
		}
		else if(gameObject.name.Equals("BtnStoneAge"))
		{
			
			Debug.Log ("----On click function: "+UserPrefs.episode2Open);
			Debug.Log ("--Aamazon----Open------------");
			Destroy(GameObject.FindGameObjectWithTag("Episode"));
			UserPrefs.episode = 1;
			GameObject anchor = GameObject.FindGameObjectWithTag("Anchor");
			var prefab = (GameObject)Resources.Load("Level");
			NGUITools.AddChild(anchor, prefab);
		}
		else if(gameObject.name.Equals("BtnJungleRun"))
		{	
				UserPrefs.episode = 3;
				Destroy(GameObject.FindGameObjectWithTag("Episode"));
				GameObject anchor = GameObject.FindGameObjectWithTag("Anchor");
				var prefab = (GameObject)Resources.Load("Level");
				NGUITools.AddChild(anchor, prefab);
		}
		else if(gameObject.name.Equals("BtnDesertStorm"))
		{
			Debug.Log ("BtnDesertStorm Clicked");
			Destroy(GameObject.FindGameObjectWithTag("Episode"));
			// Episodes are numbered StoneAge 1, DesertStorm 2, JungleRun 3, and the number is
			// stored before the Level prefab is added.
			UserPrefs.episode = 2;
			GameObject anchor = GameObject.FindGameObjectWithTag("Anchor");
			var prefab = (GameObject)Resources.Load("Level");
			NGUITools.AddChild(anchor, prefab);
		}
	}
	
	private void manageEpisodeDistance()
	{
		GameObject goEpisodeMenu = gameObject.transform.parent.gameObject.transform.parent.gameObject;		
		if(Screen.orientation == ScreenOrientation.LandscapeRight && Screen.width > 480 && Screen.width <= 900)
		{
			Debug.Log("Inside >320 && <500");
			goEpisodeMenu.transform.FindChild("EpisodeDesertStorm").localPosition = new Vector3(-390, 0, 0);
			goEpisodeMenu.transform.FindChild("EpisodeStoneAge").localPosition = new Vector3(0, 0, 0);
			goEpisodeMenu.transform.FindChild("EpisodeJungleRun").localPosition = new Vector3(390, 0, 0);
		}
		else if(Screen.orientation == ScreenOrientation.LandscapeRight && Screen.width > 900 && Screen.width <= 1300)
		{
			Debug.Log("Inside >500 && <800");			
			goEpisodeMenu.transform.FindChild("EpisodeDesertStorm").localPosition = new Vector3(-420, 0, 0);
			goEpisodeMenu.transform.FindChild("EpisodeStoneAge").localPosition = new Vector3(0, 0, 0);
			goEpisodeMenu.transform.FindChild("EpisodeJungleRun").localPosition = new Vector3(420, 0, 0);
		}
	}
	
	private void changeLockBG()
	{
		try{
			Transform goTrmLockBG = gameObject.transform.parent.FindChild("Sprite (Lock)");
			if(goTrmLockBG != null)
			{
				GameObject goLockBG = goTrmLockBG.gameObject;
				goLockBG.transform.localScale = new Vector3(334,65,0);
				goLockBG.GetComponent<UISprite>().spriteName = "Coming-Soon_00";
			}
		}catch(System.Exception e)
		{
			Debug.Log(e.Message);
		}
	}
}
