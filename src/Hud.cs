using UnityEngine;

/// <summary>
/// On the object named HUD: switches between the follow camera and the truck's front (cab) camera.
/// </summary>
public class Hud : MonoBehaviour
{
	public Camera followCamera;
	public Camera frontCamera;

	public void switchCamera()
	{
		UserPrefs.isFrontCamera = !UserPrefs.isFrontCamera;
		frontCamera.enabled = UserPrefs.isFrontCamera;
		followCamera.enabled = !UserPrefs.isFrontCamera;
	}
}
