// Stand-in for the Unity engine: the built-in components and assets that the scripts use. There is no physics,
// sound or rendering here: they hold the values that the scripts set, and a sound that starts prints one line.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Sound(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { Sound(oneShot); }

		void Sound(AudioClip played) { Console.WriteLine("[sound] " + name + " plays " + played?.name + (mute ? " (muted)" : "")); }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
