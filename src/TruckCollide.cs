using UnityEngine;

public class TruckCollide : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter(Collider other){
		Debug.Log("i am in OnTriggerEnter Funtion of Truck "+other.transform.tag);
	}

	public virtual void OnCollisionEnter(Collision collisionInfo) {

		Debug.Log("i am in OnCollisionEnter Funtion of Truck "+collisionInfo.transform.tag);
	}


}
