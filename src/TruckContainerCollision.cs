using UnityEngine;

public class TruckContainerCollision : MonoBehaviour {
	
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	
	
	public virtual void OnCollisionEnter(Collision collisionInfo) {

		Debug.Log("i am in OnCollisionEnter Funtion "+collisionInfo.transform.name);
        if ( ( (collisionInfo.transform.tag != "MainBase" ) && (collisionInfo.gameObject.name != "ParkingLot" ) ) ) 
		{
		}
	}
	
}
