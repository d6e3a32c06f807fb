/*
 * Draws a rate-us dialog with skip and rate buttons while PlayPref.gameState is rateUs. Either
 * button returns the game to levelComplete, but only rating is recorded and saved.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour
{
	public static bool rateUs;

	public GUIStyle rateUsDialogBg;
	public GUIStyle rateUsBtn;
	public GUIStyle skipBtn;
	public static GameObject soundManagerScript;
	public static GameObject reverseSoundManagerScript;
	void Start()
	{
		// The margin is scaled to screen width so the gap between the buttons keeps its proportion
		// on any resolution.
		skipBtn.margin.right = Screen.width / 30;
	}
	
	void Update()
	{
		
	}
	
	void OnGUI()
	{	
		if (PlayPref.gameState == GameStatus.rateUs) {
			// The area covers the middle two thirds of the screen; for example, on 1200x600 it is
			// 800x400 at (200,100).
			GUILayout.BeginArea (new Rect (Screen.width / 6, Screen.height / 6, Screen.width / 1.5f, Screen.height / 1.5f), rateUsDialogBg);
			GUILayout.BeginVertical ();
			GUILayout.FlexibleSpace ();
			GUILayout.Space (Screen.height / 3.5f);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			if (GUILayout.Button ("", skipBtn, GUILayout.Width (Screen.width / 5.5f), GUILayout.Height (Screen.height / 6.5f))) {
				PlayPref.gameState = GameStatus.levelComplete;
				// Skipping resets the counter without calling UserPrefs.Save.
				UserPrefs.rateUsCount = 0;
			}
			
			if (GUILayout.Button ("", rateUsBtn, GUILayout.Width (Screen.width / 5.5f), GUILayout.Height (Screen.height / 6.5f))) {
				// UserPrefs.isAmazon picks which store page to open.
				if (!UserPrefs.isAmazon)
					Application.OpenURL ("market://details?id=com.brilaro.truck.parking.bus.3d");
				else
					Application.OpenURL ("https://www.amazon.com/gp/mas/dl/android/com.brilaro.truck.parking.bus.3d");
				PlayPref.gameState = GameStatus.levelComplete;
				UserPrefs.rateUsCheck = true;
				UserPrefs.Save ();
				
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.EndVertical ();
			GUILayout.EndArea ();
			
		}
	}
}
