// Stand-in for the Unity engine's built-in components (UnityEngine): transform, sound, physics,
// animation, rendering and camera, as far as the game's scripts call them. Nothing is drawn or
// heard: a renderer and a sound device are not rebuilt.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Has no parents, so position is localPosition.</summary>
	public sealed class Transform : Component
	{
		Vector3 euler;

		public Vector3 position { get; set; }

		public Vector3 localPosition { get { return position; } set { position = value; } }

		/// <summary>Each angle kept in [0, 360).</summary>
		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(euler); }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>Adds angle times axis to localEulerAngles.</summary>
		public void Rotate(Vector3 axis, float angle) { localEulerAngles = euler + axis * angle; }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		static float Wrap(float angle)
		{
			angle %= 360;
			if (angle < 0) angle += 360;
			return angle >= 360 ? 0 : angle;
		}
	}

	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		bool playing, paused;

		public AudioClip clip;

		public bool playOnAwake = true;

		/// <summary>A disabled source plays nothing.</summary>
		public bool isPlaying { get { return playing && !paused && enabled && gameObject.activeSelf; } }

		public void Play() { playing = true; paused = false; }

		public void Stop() { playing = paused = false; }

		public void Pause() { paused = playing; }

		public void UnPause() { paused = false; }

		internal override void Call(string message, object value = null)
		{
			if (message == "Awake" && playOnAwake) Play();
		}
	}

	public class Collider : Component { }

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public sealed class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public sealed class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation) { playing = animation; }

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };

		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public sealed class SpriteRenderer : Renderer { }

	public sealed class MeshRenderer : Renderer { }

	public sealed class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1;
	}

	public sealed class Camera : Behaviour
	{
		const float fieldOfView = 60;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>())
					.FirstOrDefault(c => c && c.enabled);
			}
		}

		/// <summary>From the camera's position through the screen point, along its rotation.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			var height = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var width = height * Screen.width / Screen.height;
			var direction = new Vector3((2 * position.x / Screen.width - 1) * width, (2 * position.y / Screen.height - 1) * height, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active BoxCollider along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (var box in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider>()))
			{
				var distance = Enter(ray, box.transform.position + box.center, box.size);
				if (distance < hitInfo.distance) hitInfo = new RaycastHit { distance = distance, point = ray.origin + ray.direction * distance };
			}
			return hitInfo.distance < float.MaxValue;
		}

		/// <summary>How far along the ray it enters the box; MaxValue where it misses.</summary>
		static float Enter(Ray ray, Vector3 center, Vector3 size)
		{
			float near = 0, far = float.MaxValue;
			for (var axis = 0; axis < 3; axis++)
			{
				float origin = ray.origin[axis], direction = ray.direction[axis];
				float min = center[axis] - size[axis] / 2, max = center[axis] + size[axis] / 2;
				if (direction == 0)
				{
					if (origin < min || origin > max) return float.MaxValue;
					continue;
				}
				float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return float.MaxValue;
			}
			return near;
		}
	}
}
