using UnityEngine;

/// <summary>
/// The player's settings and progress. The levels reached and the rate-us state are written by Save and read
/// back from PlayerPrefs when the game starts.
/// </summary>
public class UserPrefs
{
	public static int currentLevel = PlayerPrefs.GetInt("currentLevel", 1);
	public static int maxUnlockLevel = PlayerPrefs.GetInt("maxUnlockLevel", 1);
	public static int rateUsCount = PlayerPrefs.GetInt("rateUsCount", 0);
	public static bool rateUsCheck = PlayerPrefs.GetInt("rateUsCheck", 0) == 1;
	public static int episode = 1;
	public static bool episode2Open;
	public static bool isSound = true;
	public static bool isAccelerometer;
	public static bool isCameraMove;
	public static bool isFrontCamera;
	// Off in the Google Play build, on in the Amazon build.
	public static bool isAmazon;
	public static bool isInAppComplete;
	// The product id of the skip-level purchase.
	public static string skipLevelPkg = "skip_level";

	public static void Save()
	{
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("maxUnlockLevel", maxUnlockLevel);
		PlayerPrefs.SetInt("rateUsCount", rateUsCount);
		PlayerPrefs.SetInt("rateUsCheck", rateUsCheck ? 1 : 0);
		PlayerPrefs.Save();
	}
}
