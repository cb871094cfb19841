// Plain stand-in of Unity's value types, assets and simple components: Vector3, Quaternion, Color,
// Texture, Sprite (blank placeholders with a name), Mesh, MeshFilter, AudioClip, AudioSource,
// Animator, CanvasGroup, and the attributes the game uses. Only the members the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Prints the full float values; Unity rounds them to a few decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public sealed class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public sealed class Mesh : Object
	{
		/// <summary>
		/// Reading this field gives the mesh's own array, so changing an element changes the mesh;
		/// Unity's vertices getter returns a copy.
		/// </summary>
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public sealed class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// A played clip stops by itself once its length has passed.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		double endsAt = -1;

		public bool isPlaying { get { return Host.time < endsAt; } }
		public void Play() { endsAt = clip == null ? -1 : Host.time + clip.length; }
		public void Pause() { endsAt = -1; }
		public void PlayOneShot(AudioClip oneShot) { if (oneShot != null) endsAt = Math.Max(endsAt, Host.time + oneShot.length); }
	}

	public sealed class Animator : Behaviour
	{
		internal Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetTrigger(string name) { values[name] = true; }
		public bool GetBool(string name) { return values.TryGetValue(name, out bool v) && v; }

		internal override Component CloneTo(GameObject owner)
		{
			Animator copy = (Animator)base.CloneTo(owner);
			copy.values = new Dictionary<string, bool>(values);
			return copy;
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
