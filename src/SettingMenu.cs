/*
 * Shows the settings dialog while PlayPref.gameState is settings, with toggles for sound and
 * accelerometer steering and a close button that returns the game to normal. Start looks up the
 * SoundManager and ReverseSoundManager objects by name, sets each toggle's background to the on or
 * off texture from UserPrefs, and applies the stored sound choice to SoundManager. In OnGUI each
 * toggle flips its UserPrefs flag, swaps the texture and applies the effect at once: sound through
 * SoundManager, and accelerometer by showing or hiding a steering wheel renderer.
 */
using UnityEngine;

public class SettingMenu : MonoBehaviour
{
	public static bool rateUs;
	public GUIStyle settingDialogBg;
	public GUIStyle soundStyle;
	public GUIStyle accelerometerStyle;
	public GUIStyle cameraStyle;
	public GUIStyle closeBtnStyle;
	public Texture soundLblStyle;
	public GUIStyle accelerometerLblStyle;
	public GUIStyle cameraLblStyle;
	public GUIStyle settingLblStyle;
	public GameObject soundManagerScript;
	public Texture onTexture;
	public Texture offTexture;
	public GameObject reverseSoundManagerScript;
	void Start()
	{
		
		// The margins are fractions of the screen so the title and close button keep their place
		// on any resolution.
		settingLblStyle.margin.top = Screen.height / 15;
		settingLblStyle.margin.left = Screen.width / 5;
		closeBtnStyle.margin.top = Screen.height / 30;
		closeBtnStyle.margin.right = Screen.width / 50;
		// These objects are found by name; if none exists, Find returns null and the GetComponent
		// calls below throw.
		soundManagerScript = GameObject.Find ("SoundManager");
		reverseSoundManagerScript = GameObject.Find ("ReverseSoundManager");
		if (UserPrefs.isAccelerometer) {
			// These casts require onTexture and offTexture to be Texture2D assets.
			accelerometerStyle.normal.background = (Texture2D)onTexture;
		}else {
			accelerometerStyle.normal.background = (Texture2D)offTexture;
		}
		if (UserPrefs.isSound) {
			soundStyle.normal.background = (Texture2D)onTexture;
			((SoundManager)soundManagerScript.GetComponent (typeof(SoundManager))).UnmuteSound ();
		}else {
			soundStyle.normal.background = (Texture2D)offTexture;
			((SoundManager)soundManagerScript.GetComponent (typeof(SoundManager))).muteSound ();
		}
		
		if (!UserPrefs.isCameraMove) {
			cameraStyle.normal.background = (Texture2D)offTexture;
		}else {
			cameraStyle.normal.background = (Texture2D)onTexture;
		}
	}
	
	void Update()
	{
		
	}
	
	void OnGUI()
	{
		
		if (PlayPref.gameState == GameStatus.settings) {
			// This is the same centred two-thirds area used by the rate-us dialog.
			GUILayout.BeginArea (new Rect (Screen.width / 6, Screen.height / 6, Screen.width / 1.5f, Screen.height / 1.5f), settingDialogBg);
			GUILayout.BeginVertical ();
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.Label ("", settingLblStyle, GUILayout.Width (Screen.width / 3.5f), GUILayout.Height (Screen.height / 8));
			GUILayout.FlexibleSpace ();
			
			if (GUILayout.Button ("", closeBtnStyle, GUILayout.Width (Screen.width / 17), GUILayout.Height (Screen.height / 12))) {
				PlayPref.gameState = GameStatus.normal;
			}
			GUILayout.EndHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.Label (soundLblStyle, GUILayout.Width (Screen.width / 4), GUILayout.Height (Screen.height / 10));
			GUILayout.Space (Screen.width / 7);
			GUILayout.FlexibleSpace ();
			if (GUILayout.Button ("", soundStyle, GUILayout.Width (Screen.width / 7.5f), GUILayout.Height (Screen.height / 10))) {
				// Only SoundManager is told directly; ReverseSoundManager reads UserPrefs.isSound
				// in its own Update.
				UserPrefs.isSound = !UserPrefs.isSound;
				if (UserPrefs.isSound) {
					soundStyle.normal.background = (Texture2D)onTexture;
					((SoundManager)soundManagerScript.GetComponent (typeof(SoundManager))).UnmuteSound ();
				}else {
					soundStyle.normal.background = (Texture2D)offTexture;
					((SoundManager)soundManagerScript.GetComponent (typeof(SoundManager))).muteSound ();
				}
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.Label ("", accelerometerLblStyle, GUILayout.Width (Screen.width / 2.5f), GUILayout.Height (Screen.height / 12));
			GUILayout.FlexibleSpace ();
			if (GUILayout.Button ("", accelerometerStyle, GUILayout.Width (Screen.width / 7.5f), GUILayout.Height (Screen.height / 10))) {
				if (!UserPrefs.isAccelerometer) {
					accelerometerStyle.normal.background = (Texture2D)onTexture;
					UserPrefs.isAccelerometer = true;
					// A truckSwitch of 1, 2 or 3 picks which truck's front steering wheel to hide;
					// any other value hides none of them, but the Steering wheel is hidden either
					// way.
					if (SmoothFollow.truckSwitch == 1)
						GameObject.FindWithTag ("SteeringFrontContainer").renderer.enabled = false;
					else if (SmoothFollow.truckSwitch == 2)
						GameObject.FindWithTag ("SteeringFrontLorry").renderer.enabled = false;
					else if (SmoothFollow.truckSwitch == 3)
						GameObject.FindWithTag ("SteeringFrontOil").renderer.enabled = false;
					GameObject.FindWithTag ("Steering").renderer.enabled = false;
				}else {
					accelerometerStyle.normal.background = (Texture2D)offTexture;
					UserPrefs.isAccelerometer = false;
					// Turning the accelerometer off shows only one wheel: the current truck's
					// front wheel when the front camera is in use, otherwise the Steering wheel.
					if (UserPrefs.isFrontCamera) {
						if (SmoothFollow.truckSwitch == 1)
							GameObject.FindWithTag ("SteeringFrontContainer").renderer.enabled = true;
						else if (SmoothFollow.truckSwitch == 2)
							GameObject.FindWithTag ("SteeringFrontLorry").renderer.enabled = true;
						else if (SmoothFollow.truckSwitch == 3)
							GameObject.FindWithTag ("SteeringFrontOil").renderer.enabled = true;
					}else
						GameObject.FindWithTag ("Steering").renderer.enabled = true;
				}
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.EndVertical ();
			GUILayout.EndArea ();
		}
	}
}
