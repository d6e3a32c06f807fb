using UnityEngine;

/// <summary>
/// The level's sound, on the object named SoundManager.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public void muteSound()
	{
		audio.mute = true;
	}
	public void UnmuteSound()
	{
		audio.mute = false;
	}
}
