// Stand-in for the game engine's components (namespaces UnityEngine and UnityEngine.UI). They hold the
// values the scripts set and read; nothing is simulated, rendered or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds world values; a parent only makes its children inactive with it.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public void LookAt (Transform target) => LookAt (target.position);
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);
		public void Rotate (float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject gameObject) => this.gameObject = gameObject;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}

	public class Material : Object { }

	public class Texture2D : Object { }

	public class Font : Object { }

	/// <summary>
	/// A plain perspective projection from the camera's transform, 60 degrees high.
	/// </summary>
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			var r = transform.rotation;
			var p = new Quaternion (-r.x, -r.y, -r.z, r.w) * (position - transform.position);
			var scale = Screen.height / 2f / (float)Math.Tan (Math.PI / 6);
			return new Vector3 (Screen.width / 2f + p.x / p.z * scale, Screen.height / 2f + p.y / p.z * scale, p.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void PlayDelayed (float delay) => isPlaying = true;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public bool GetBool (string name) => bools.TryGetValue (name, out var value) && value;
		public void SetBool (string name, bool value) => bools[name] = value;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
