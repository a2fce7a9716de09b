// Stand-in for the Unity engine: sound sources that record what they play, and the looks that
// only hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>Every clip played, in order, for the host to read.</summary>
		public static List<AudioClip> tocados = new List<AudioClip>();
		public AudioClip clip;
		public bool loop;

		public void Play() { tocados.Add(clip); }
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animator : Component
	{
		public float speed = 1;
	}
}
