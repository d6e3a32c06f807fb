/*
 * Plays the attached backing-up clip while Steer.reverse is true and sound is on, and stops it
 * otherwise. It keeps the AudioSource muted while sound is off or the game is over.
 */
using UnityEngine;

public class ReverseSoundManager : MonoBehaviour
{
	public AudioClip truckBackingUpSound;
	public static bool isSoundPaused;
	public bool isSoundMute;
	void Start()
	{
		isSoundPaused = false;
		isSoundMute = false;
	}
	
	void Update()
	{
		if (Steer.reverse && !audio.isPlaying && UserPrefs.isSound) {
			audio.Play ();
		} else if (!Steer.reverse && audio.isPlaying) {
			audio.Stop ();
		}
		
		// This check runs after the play check, so the paused flag stops the clip even in a frame
		// where it was just started.
		if (isSoundPaused)
			audio.Stop ();
		if (!isSoundMute && !UserPrefs.isSound) {
			audio.mute = true;
			isSoundMute = true;
		}
		if (PlayPref.gameState == GameStatus.gameOver && !isSoundMute) {
			audio.mute = true;
			isSoundMute = true;
		}
		
		if (isSoundMute && UserPrefs.isSound && PlayPref.gameState != GameStatus.gameOver) {
			audio.mute = false;
			isSoundMute = false;
		}
	}

	public void muteSound()
	{
		audio.mute = true;
	}
	public void UnmuteSound()
	{
		audio.mute = false;
	}
}
