using UnityEngine;

[System.Serializable]
public class TruckDriveController : MonoBehaviour {
	
	/**
	 * Wheel Collider objects
	 */
	public WheelCollider rearWheel1;               
	public WheelCollider rearWheel2;                 
	public WheelCollider frontWheel1;
	public WheelCollider frontWheel2;
	
	/**
	* Wheel Model Objects
	*/
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelML;
	public Transform wheelMR;
	public Transform wheelRL;
	public Transform wheelRR;

	/**
	 * Public Variable
	 */
	public int steer_max         = 20;       //Max Steer Angle
	public int motor_max         = 40;       //Max Motor Torque
	public int brake_max         = 100;       //Max Brake Torque
	public int steerSpeed        = 20;
	
	/**
	 * Private Variable
	 */
	private float steer;
	private float forward;
	private float back;
	private  bool brakeRelease;
	private float motor;
	private float brake;
	private  bool reverse;
	private int speed;
	
	public virtual void Start()
	{
		rigidbody.centerOfMass = new Vector3(0,-0.15f,0);  
	}
	
	public virtual void FixedUpdate(){
		
		/**
		 * Calcurate Speed
		 */
		speed = (int)rigidbody.velocity.sqrMagnitude;
		
		/**
		 * Get Horizontal and Vertical Axis
		 */
		steer = Input.GetAxis("Horizontal");
		forward = Mathf.Clamp(Input.GetAxis("Vertical"), 0, 1); 
		back = -1*Mathf.Clamp(Input.GetAxis("Vertical"), -1, 0);
		
		/**
		 * Reset brake release
		 */
		if(speed == 0 && forward == 0 && back == 0) brakeRelease = true;
		
		/**
		 * Change car direction
		 */
		if(speed == 0 && brakeRelease){
			if(back > 0) reverse = true;
			if(forward > 0) reverse = false;
		}
		Steer.reverse = reverse;
		
		/**
		 * When go back
		 */
		if(reverse){
			motor = -1*back;
			brake = forward;
		} 
		
		/**
		 * When go forward
		 */
		else{
			motor = forward;
			brake = back;
		}
		
		/**
		 * While braking, no brake release
		 */
		if(brake > 0) brakeRelease = false;
		
		/**
		 * Held with full brake at a level's start until the first throttle input
		 */
		if(forward > 0 || back > 0) Steer.brake = false;
		else if(Steer.brake) brake = 1;
		
		/**
		 * Motor and Brake torque
		 */
		rearWheel1.motorTorque = motor_max * motor;
		rearWheel2.motorTorque = motor_max * motor;
		rearWheel1.brakeTorque = brake_max * brake;
		rearWheel2.brakeTorque = brake_max * brake;
		
		/**
		 * Keep steerAngle between -steer_max and steer_max
		 */
		if(steer == 0 && frontWheel1.steerAngle != 0)
			if(Mathf.Abs(frontWheel1.steerAngle) <= steerSpeed * Time.deltaTime)
		        frontWheel1.steerAngle = 0;
		    else if(frontWheel1.steerAngle > 0)
		        frontWheel1.steerAngle -= steerSpeed * Time.deltaTime;
		    else
		        frontWheel1.steerAngle += steerSpeed * Time.deltaTime;
	    else
	    {
		    frontWheel1.steerAngle += steer * steerSpeed * Time.deltaTime;
		    if(frontWheel1.steerAngle > steer_max) frontWheel1.steerAngle = steer_max;
		    if(frontWheel1.steerAngle < -1*steer_max) frontWheel1.steerAngle = -1*steer_max;
	    }
		
		/**
		 * Second front Wheel Collider's steerAngle follows the first one
		 */
		frontWheel2.steerAngle = frontWheel1.steerAngle;
		
		/**
		 * Rotate Wheel Model
		 */
		wheelFL.localEulerAngles = new Vector3(wheelFL.localEulerAngles.x, frontWheel1.steerAngle, wheelFL.localEulerAngles.z);
		wheelFR.localEulerAngles = new Vector3(wheelFR.localEulerAngles.x, frontWheel2.steerAngle, wheelFR.localEulerAngles.z);
		
		wheelFR.Rotate(frontWheel1.rpm * -6 * Time.deltaTime, 0, 0);
		wheelFL.Rotate(frontWheel2.rpm * -6 * Time.deltaTime, 0, 0);
		wheelMR.Rotate(rearWheel1.rpm * -6 * Time.deltaTime, 0, 0);
		wheelML.Rotate(rearWheel2.rpm * -6 * Time.deltaTime, 0, 0);
		wheelRR.Rotate(rearWheel1.rpm * -6 * Time.deltaTime, 0, 0);
		wheelRL.Rotate(rearWheel2.rpm * -6 * Time.deltaTime, 0, 0);
	}
}
