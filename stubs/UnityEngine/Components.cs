// Stand-in for Unity's built-in components and assets, without rendering or a sound device:
// camera maths, renderers and materials that keep their values, a texture that encodes its blank
// pixels as a PNG, animations that keep their clock, audio sources that print what starts, and
// the Android activity, whose calls are printed and answered with default values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;

		public float orthographicSize = 5f;

		/// <summary>
		/// The first enabled camera on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.isActiveAndEnabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Orthographic, looking along +z: (0,0) is the bottom left of the view, (1,1) the top right.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(offset.x / (2f * orthographicSize * aspect) + 0.5f, offset.y / (2f * orthographicSize) + 0.5f, offset.z);
		}
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			Vector3 viewport = cam.WorldToViewportPoint(worldPoint);
			return new Vector2(viewport.x * Screen.width, viewport.y * Screen.height);
		}
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!shaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;

		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

		/// <summary>
		/// The renderer whose own copy this is, if any.
		/// </summary>
		internal Renderer owner;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader.name;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textureScales = new Dictionary<string, Vector2>(source.textureScales);
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color color;
			return colors.TryGetValue(propertyName, out color) ? color : Color.white;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			textureScales[propertyName] = scale;
		}

		/// <summary>
		/// The shader and each colour and tiling set, for the host to show.
		/// </summary>
		public override string ToString()
		{
			string text = shader.name;
			foreach (KeyValuePair<string, Color> color in colors)
			{
				text += " " + color.Key + " " + color.Value;
			}
			foreach (KeyValuePair<string, Vector2> scale in textureScales)
			{
				text += " " + scale.Key + " tiled " + scale.Value;
			}
			return text;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material sharedMaterial;

		/// <summary>
		/// This renderer's own material: on first use, a copy of the shared one, as in Unity.
		/// </summary>
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.owner != this)
				{
					sharedMaterial = new Material(sharedMaterial);
					sharedMaterial.owner = this;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public Color startColor = Color.white;

		public Color endColor = Color.white;

		public float startWidth = 1f;

		public float endWidth = 1f;

		public Vector3[] positions = new Vector3[2];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public enum TextureFormat
	{
		RGB24 = 3
	}

	/// <summary>
	/// Nothing is rendered, so the pixels read from the screen are blank (black).
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		/// <summary>
		/// An 8-bit RGB PNG of the texture's pixels.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			WriteChunk(png, "IHDR", header);
			MemoryStream data = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++)
				{
					zlib.Write(row, 0, row.Length);
				}
			}
			WriteChunk(png, "IDAT", data.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}

		static void WriteChunk(Stream png, string type, byte[] data)
		{
			byte[] chunk = new byte[data.Length + 12];
			WriteInt(chunk, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				chunk[4 + i] = (byte)type[i];
			}
			Array.Copy(data, 0, chunk, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < chunk.Length - 4; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			WriteInt(chunk, chunk.Length - 4, (int)~crc);
			png.Write(chunk, 0, chunk.Length);
		}
	}

	public class Sprite : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	[Serializable]
	public class AnimationState
	{
		public string name;

		public float length;

		public float speed = 1f;

		public float time;

		internal bool playing;
	}

	/// <summary>
	/// Keeps each clip's clock: a playing state's time moves by its speed until it leaves the clip.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			state.length = clip.length;
			states.Add(state);
		}

		public AnimationState this[string name]
		{
			get { return states.FirstOrDefault((AnimationState s) => s.name == name); }
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		public bool Play()
		{
			return states.Count > 0 && Play(states[0].name);
		}

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState other in states)
			{
				other.playing = false;
			}
			if (state.time >= state.length && state.speed > 0f)
			{
				state.time = 0f;
			}
			state.playing = true;
			return true;
		}

		void Update()
		{
			foreach (AnimationState state in states)
			{
				if (state.playing)
				{
					state.time += state.speed * Time.deltaTime;
					if (state.time < 0f || state.time > state.length)
					{
						state.time = Mathf.Clamp(state.time, 0f, state.length);
						state.playing = false;
					}
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}

		/// <summary>
		/// The length is the data size over the byte rate of the WAV header.
		/// </summary>
		internal static AudioClip FromWav(string name, byte[] wav)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			int byteRate = BitConverter.ToInt32(wav, 28);
			clip.length = byteRate > 0 ? (float)(wav.Length - 44) / byteRate : 0f;
			return clip;
		}
	}

	/// <summary>
	/// No sound device: Play prints what starts, Stop what stops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public float volume = 1f;

		public float minDistance = 1f;

		bool playing;

		float startTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.unscaledTime - startTime < clip.length); }
		}

		string Sound { get { return clip != null ? clip.name : name; } }

		public void Play()
		{
			playing = true;
			startTime = Time.unscaledTime;
			Console.WriteLine("[sound] plays " + Sound);
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Console.WriteLine("[sound] stops " + Sound);
			}
			playing = false;
		}
	}

	public class AndroidJavaObject
	{
		static string lastCall;

		static int lastFrame = -10;

		readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>
		/// Prints the call; the same call repeated on consecutive frames prints once.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			string call = "[activity] " + methodName + "(" + string.Join(", ", args) + ")";
			if (call != lastCall || Player.frameCount != lastFrame + 1)
			{
				Console.WriteLine(call);
			}
			lastCall = call;
			lastFrame = Player.frameCount;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public override string ToString()
		{
			return className;
		}
	}

	/// <summary>
	/// Only the player class's current activity is there: a stand-in that answers every call with a
	/// default value (no ads, no video, no cross-promotion).
	/// </summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaClass(string className) : base(className)
		{
			name = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (name == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject("currentActivity");
			}
			return default(T);
		}
	}
}
