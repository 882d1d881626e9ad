// Stand-in for the Unity engine's renderers, texts, textures, sounds, particles, lines, colliders,
// 2D bodies and joints, cameras and raycasts: plain holders of what the scripts set and read.
// Nothing is drawn and there is no physics: a raycast hits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>A named blank: the game's art is not here.</summary>
	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text) { content = text; }

		public string text { get { return content; } }
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public List<Vector3> positions = new List<Vector3>();

		public void SetVertexCount(int count)
		{
			while (positions.Count < count) positions.Add(Vector3.zero);
			if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
		}

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Rect pixelInset;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float emissionRate;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
			if (Player.OnSound != null) Player.OnSound(this);
		}

		public void Stop() { playing = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
	}

	public class WheelJoint2D : Behaviour
	{
		public JointMotor2D motor;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Physics
	{
		/// <summary>There is no physics here: the ray hits nothing.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
