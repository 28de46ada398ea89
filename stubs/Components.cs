// Stand-in for Unity's components and assets that the game's scripts hold: they keep what is set on them;
// AudioSource.Play notes the sound with the other events for the console host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip
			// ends.
			isPlaying = true;
			Application.events.Add("sound " + name + (clip != null ? " " + clip.name : ""));
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a new state here, unlike Unity, which returns null.
				if(!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play()
		{
			return Play("default");
		}

		public bool Play(string animation)
		{
			// Always true, unlike Unity, which returns false when the clip cannot be played.
			return true;
		}

		public void CrossFade(string animation)
		{
		}
	}

	public class Renderer : Component
	{
		Material shared;

		public bool enabled { get; set; } = true;
		// the host sets it; true unless set
		public bool isVisible { get; set; } = true;
		public Material material { get { return shared ?? (shared = new Material { name = name }); } set { shared = value; } }
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; }
		public float spotAngle { get; set; }
	}

	public class CharacterController : Component
	{
		// the host sets it
		public Vector3 velocity { get; set; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		public Color color { get; set; }
	}

	public class Terrain : Behaviour
	{
		public float detailObjectDensity { get; set; }
		public float treeDistance { get; set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}
}
