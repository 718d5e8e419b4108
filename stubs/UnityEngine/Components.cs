// Stand-in for the Unity engine's renderers, materials, audio, particles and cameras: each keeps the
// state the scripts set (enabled, material, volume, mute, playing) and renders or plays nothing.
// AudioSource.Play is noted in Engine's log, where the host can read it.

namespace UnityEngine
{
	public class Material : Object
	{
		public Material() { }
		public Material(string name) { this.name = name; }
		public Material(Shader shader) { name = shader.name; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public bool loop;
		bool bPlaying;
		float fEnd;

		// a sound lasts one second unless it loops, so isPlaying turns false again
		public bool isPlaying { get { return bPlaying && (loop || Time.time < fEnd); } }

		public void Play()
		{
			bPlaying = true;
			fEnd = Time.time + 1f;
			Engine.Note("sound " + name + (mute ? " (muted)" : ""));
		}

		public void Stop() { bPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float pixelWidth = 960f, pixelHeight = 600f;

		// the first active object tagged MainCamera
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.camera : null;
			}
		}

		// an orthographic camera looking down z: world units to pixels, origin bottom left
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float fScale = pixelHeight / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * fScale + pixelWidth / 2f, (p.y - c.y) * fScale + pixelHeight / 2f, p.z - c.z);
		}
	}
}
