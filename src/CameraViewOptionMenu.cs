/*
 * Draws an on-screen grid of nine camera-angle buttons plus a front-camera button, and applies
 * each choice to the shared follow camera. Start finds the HUD object and picks the focus
 * transform for the active truck from SmoothFollow.truckSwitch. Each angle button in OnGUI first
 * calls ToggleButtonOnOff, which records the button in positionCheck and resets the front button's
 * look. It then writes an Euler rotation to CameraFocusPoint and calls
 * SetSmoothFollowDistanceAndHeight, which turns positionCheck into offsets on the static
 * SmoothFollow height and distance. The pressed style is drawn for whichever button positionCheck
 * names, so that field is the state all methods share.
 */
using UnityEngine;

[System.Serializable]
public class CameraViewOptionMenu : MonoBehaviour
{
	/// <summary>
	/// Background style for the second column's nested area, which holds buttons 4 to 6.
	/// </summary>
	public GUIStyle menuBackgroundTexture;
	public GUIStyle cameraAngleBtn;
	/// <summary>
	/// Drawn instead of cameraAngleBtn for the one button whose number equals positionCheck.
	/// </summary>
	public GUIStyle cameraAngleBtnPressed;
	/// <summary>
	/// 0 means no angle button is selected; Start and the front camera button set it to 0. Values 1
	/// to 9 name the angle button last clicked, counted down each column from left to right. The
	/// value 5 also switches SetSmoothFollowDistanceAndHeight to its other pair of offsets.
	/// </summary>
	public int positionCheck;

	//Front Camera Button
	public GUIStyle frontCameraButtonStyle;
	/// <summary>
	/// These two textures are swapped into frontCameraButtonStyle.normal.background: the pressed
	/// one when the front button is clicked, and the plain one whenever any angle button is
	/// clicked.
	/// </summary>
	public Texture frontCameraButtonTexture;
	public Texture frontCameraButtonPressedTexture;
	/// <summary>
	/// Transform whose local rotation sets the viewing angle. Start replaces any inspector value
	/// when truckSwitch is 1, 2 or 3, and otherwise leaves it as assigned.
	/// </summary>
	public Transform CameraFocusPoint;
	public GameObject HUDScript;

	// Use this for initialization
	public virtual void Start ()
	{
		// Start with no angle button highlighted.
		positionCheck = 0;
		// GameObject.Find only returns active objects, so the HUD object must be active when Start
		// runs or later switchCamera calls will fail.
		HUDScript = GameObject.Find ("HUD");

		// Each truck has its own tagged focus object. FindGameObjectWithTag returns null when no
		// active object carries the tag, so the .transform access would then throw.
		if (SmoothFollow.truckSwitch == 1) {
			CameraFocusPoint = GameObject.FindGameObjectWithTag ("EmptyTurckVolvo").transform;
		} else if (SmoothFollow.truckSwitch == 2) {
			CameraFocusPoint = GameObject.FindGameObjectWithTag ("EmptyTruckLorry").transform;
		} else if (SmoothFollow.truckSwitch == 3) {
			CameraFocusPoint = GameObject.FindGameObjectWithTag ("EmptyTruckOilTanker").transform;
		}
	}
	public virtual void Update()
	{
	}

	/// <summary>
	/// Stores index + 1, so index 0 becomes positionCheck 1. It also restores the front camera
	/// button's unpressed texture so only one control looks active. Callers must run it before
	/// SetSmoothFollowDistanceAndHeight, which reads the new positionCheck.
	/// </summary>
	public virtual void  ToggleButtonOnOff (int index)
	{
		positionCheck = index + 1;
		frontCameraButtonStyle.normal.background = (Texture2D)frontCameraButtonTexture;
	}

	/// <summary>
	/// Adds fixed offsets to the arguments: height + 9 and distance + 1 for button 5, and height +
	/// 6 and distance + 14 for every other state. With the usual arguments 0.78 and 1.82 this gives
	/// height 6.78 and distance 15.82. Button 5 passes 1.69 and 0, which gives height 10.69 and
	/// distance 1.
	/// </summary>
	public virtual void  SetSmoothFollowDistanceAndHeight (float height, float distance)
	{
		
		if (positionCheck != 5) {
			SmoothFollow.height = height + 6;
			SmoothFollow.distance = distance + 14;
		} else {
			SmoothFollow.height = height + 9;
			SmoothFollow.distance = distance + 1;
		}
		
		// This check runs after the offsets are written, so the HUD's switchCamera is called with
		// the new SmoothFollow height and distance already in place.
		if (UserPrefs.isFrontCamera) {
			((Hud)HUDScript.GetComponent(typeof(Hud))).switchCamera ();
		}
	}

	/// <summary>
	/// Runs for each GUI event. GUILayout.Button returns true only on the event that completes a
	/// click, so each button's block runs once per click.
	/// </summary>
	public virtual void  OnGUI ()
	{
		// The outer area starts at x = width / 1.7 and is width / 3.5 wide, about 1129 and 549
		// pixels on a 1920-wide screen, and it is half the screen tall.
		GUILayout.BeginArea (new Rect (Screen.width / 1.7f, 6, (Screen.width / 3.5f), (Screen.height / 2)));
		// Four vertical columns sit side by side. Every Begin call has a matching End below, and
		// they must close in reverse order.
		GUILayout.BeginHorizontal ();
		
		//1st Column
		GUILayout.BeginVertical ();
		// FlexibleSpace above, between and below the three buttons spreads them evenly down the
		// column.
		GUILayout.FlexibleSpace ();
		// Both branches do the same work; the branch only picks the pressed style for the selected
		// button. Button 1 uses one rotation for every truck.
		if (positionCheck == 1) {
			// Screen.width / 24 and Screen.height / 14 are integer divisions, so on a 1920 x 1080
			// screen each angle button is 80 by 77 pixels.
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (0);
				// Quaternion is a struct, so the rotation is copied, changed and written back.
				// Setting eulerAngles replaces the whole rotation, so the old value read here does
				// not affect the result.
				Quaternion temp_quaternion = CameraFocusPoint.localRotation;
				temp_quaternion.eulerAngles = new Vector3 (317, 42, 0);
				CameraFocusPoint.localRotation = temp_quaternion;
				// Runs after ToggleButtonOnOff so the offsets are chosen from the new
				// positionCheck.
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (0);

				Quaternion temp_quaternion = CameraFocusPoint.localRotation;
				temp_quaternion.eulerAngles = new Vector3 (317, 42, 0);
				CameraFocusPoint.localRotation = temp_quaternion;
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 
		}
		GUILayout.FlexibleSpace ();
		// Buttons 2 to 9 use a separate set of rotations when truckSwitch is 2, the truck whose
		// focus object is tagged EmptyTruckLorry.
		if (positionCheck == 2) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (1);

				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 90, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (1);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 90, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			}
		}
		GUILayout.FlexibleSpace ();
		if (positionCheck == 3) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (2);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 42, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (2);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 42, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 
		}
		GUILayout.FlexibleSpace ();
		GUILayout.EndVertical ();
		GUILayout.FlexibleSpace ();
		//2nd Column
		GUILayout.BeginVertical ();
		// This nested area is placed relative to the outer area, width / 14 across (137 pixels on
		// a 1920-wide screen), and draws menuBackgroundTexture behind buttons 4 to 6. Its buttons
		// are laid out inside that fixed rect rather than flowing with the other columns.
		GUILayout.BeginArea (new Rect (Screen.width / 14, 0, (Screen.width / 24), (Screen.height / 2)), menuBackgroundTexture);
		if (positionCheck == 4) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (3);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 90, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 180, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (3);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 90, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 180, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 
		}
		GUILayout.FlexibleSpace ();
		// Button 5 is the only state for which SetSmoothFollowDistanceAndHeight uses the + 9
		// height and + 1 distance offsets. It also passes 1.69 and 0 instead of the usual pair.
		if (positionCheck == 5) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (4);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (1.69f, 0);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (4);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (1.69f, 0);
			}
		}
		GUILayout.FlexibleSpace ();
		if (positionCheck == 6) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (5);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (5);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 0, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 
		}
		// The nested area must end before its enclosing vertical group does.
		GUILayout.EndArea ();
		GUILayout.EndVertical ();
		GUILayout.FlexibleSpace ();

		//3rd Column
		GUILayout.BeginVertical ();
		GUILayout.FlexibleSpace ();
		if (positionCheck == 7) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (6);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (317, 137, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (317, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (6);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (317, 137, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (317, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 
		}
		GUILayout.FlexibleSpace ();
		if (positionCheck == 8) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (7);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 180, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (7);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 180, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (0, 270, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			}
		}
		GUILayout.FlexibleSpace ();
		if (positionCheck == 9) {
			if (GUILayout.Button (string.Empty, cameraAngleBtnPressed, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (8);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					// With truckSwitch 2, button 9 pitches the focus point to 90 degrees instead
					// of the 37 used for the other trucks.
					temp_quaternion.eulerAngles = new Vector3 (90, 240, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			} 

		} else {
			if (GUILayout.Button (string.Empty, cameraAngleBtn, GUILayout.Width (Screen.width / 24), GUILayout.Height (Screen.height / 14))) {
				ToggleButtonOnOff (8);
				if (SmoothFollow.truckSwitch == 2) {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (90, 240, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				} else {
					Quaternion temp_quaternion = CameraFocusPoint.localRotation;
					temp_quaternion.eulerAngles = new Vector3 (37, 317, 0);
					CameraFocusPoint.localRotation = temp_quaternion;
				}
				SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			}
		}
		GUILayout.FlexibleSpace ();
		GUILayout.EndVertical ();

		//4th Column
		GUILayout.BeginVertical ();

		// The front button is a little larger than the angle buttons, width / 19 by height / 13,
		// which is 101 by 83 pixels on a 1920 x 1080 screen.
		if (GUILayout.Button (string.Empty, frontCameraButtonStyle, GUILayout.Width (Screen.width / 19), GUILayout.Height (Screen.height / 13))) {
			// The pressed texture stays until the next angle-button click, when ToggleButtonOnOff
			// swaps it back.
			frontCameraButtonStyle.normal.background = (Texture2D)frontCameraButtonPressedTexture;
			// positionCheck still holds the previous angle here, so right after button 5 this call
			// takes the + 9 and + 1 branch. The field is cleared to 0 only afterwards, leaving no
			// angle button highlighted.
			SetSmoothFollowDistanceAndHeight (0.78f, 1.82f);
			positionCheck = 0;
			((Hud)HUDScript.GetComponent(typeof(Hud))).switchCamera ();
		}
		GUILayout.EndVertical ();
		GUILayout.FlexibleSpace ();


		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	}
}
