using UnityEngine;

/// <summary>
/// The follow camera. Each frame it moves toward the spot distance behind the target, along the target's
/// facing, and height above it, and looks at the target.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	// The chosen truck: 1 container truck, 2 lorry, 3 oil tanker.
	public static int truckSwitch = 1;
	// The default view of CameraViewOptionMenu.
	public static float height = 6.78f;
	public static float distance = 15.82f;
	public Transform target;
	public float damping = 3f;

	void LateUpdate()
	{
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
