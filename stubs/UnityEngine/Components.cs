// Stand-in for the Unity engine's components and assets (not Unity's code): Rigidbody, Collider, Renderer,
// AudioSource, AudioListener, GUITexture, AudioClip and Texture. Physics has no gravity and no collisions (the
// start enters triggers by command); sound is not played but reported by its clip's name.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		Vector3 force;

		public void AddForce (Vector3 force)
		{
			this.force = this.force + force;
		}

		/// <summary>
		/// One physics step: the forces of the step change the velocity, which moves the transform; the angular
		/// velocity (radians a second) turns it about z, the one axis of a 2D game.
		/// </summary>
		internal void Step (float dt)
		{
			velocity = velocity + force * (dt / mass);
			force = new Vector3 ();
			transform.position = transform.position + velocity * dt;
			transform.rotation = Quaternion.AngleAxis (angularVelocity.z * dt / Mathf.Deg2Rad, new Vector3 (0, 0, 1)) * transform.rotation;
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		public void PlayOneShot (AudioClip clip)
		{
			PlayOneShot (clip, 1);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Engine.Report ("sound " + clip.name);
		}

		public void Play ()
		{
			if (!isPlaying && clip != null) {
				Engine.Report ("sound " + clip.name);
			}
			isPlaying = clip != null;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Engine.Report ("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// An on-screen control: pixelInset is its screen rect, in the touches' coordinates (origin bottom left).
	/// </summary>
	public class GUITexture : Component
	{
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}
}
