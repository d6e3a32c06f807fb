/*
 * Holds the menu click clip and plays it through the object's AudioSource.
 */
using UnityEngine;

public class GameSound : MonoBehaviour {
	public AudioClip clickSound;
		
	void Start () {
	
	}

	void Update () {		
	}
	
	public void playClickSound(){
		audio.PlayOneShot(clickSound);
	}
	
}
