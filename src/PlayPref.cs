using UnityEngine;

public class PlayPref : MonoBehaviour
{
	public static GameStatus gameState = GameStatus.normal;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
