// Stands in for Unity's built-in components and assets. Nothing is drawn or heard: each keeps its state
// (triggers, colours, volumes, materials) so that the scripts and the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank placeholder asset with a name.</summary>
	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder asset with a name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder asset with a name.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Animator : Behaviour
	{
		readonly HashSet<string> triggers = new HashSet<string>();

		/// <summary>The last trigger set and how many were set, for the host to show.</summary>
		public string LastTrigger { get; private set; }
		public int TriggerCount { get; private set; }

		public void SetTrigger(string name) { triggers.Add(name); LastTrigger = name; TriggerCount++; }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public void SetBool(string name, bool value) { }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		// A placeholder clip has no length: the shot is over as soon as it starts.
		public void PlayOneShot(AudioClip shot) { }
	}

	public class AudioListener : Behaviour { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	/// <summary>A body that static solid (non-trigger, no body of their own) colliders stop: the loop pushes it back out along x.</summary>
	public class Rigidbody : Component { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}
}
