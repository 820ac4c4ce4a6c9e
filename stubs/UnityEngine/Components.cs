// Stand-in for Unity's built-in components, 2D physics raycasts and PlayerPrefs. Only what the
// game's scripts and the example call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.GetValueOrDefault(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Behaviour
	{
	}

	/// <summary>The scene sets bounds to the sprite's size. As in Unity, an inactive object's
	/// bounds are empty.</summary>
	public class Renderer : Component
	{
		Bounds spriteBounds;

		public Bounds bounds
		{
			get { return gameObject.activeInHierarchy ? spriteBounds : new Bounds(); }
			set { spriteBounds = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color;
	}

	public class Collider2D : Behaviour
	{
	}

	/// <summary>A circle round its transform's position.</summary>
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The nearest enabled circle on an active object in layerMask that the ray meets within
		/// distance; collider is null when there is none.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			direction = direction / Vector2.Distance(direction, Vector2.zero);
			RaycastHit2D nearest = new RaycastHit2D();
			float best = distance;
			foreach (CircleCollider2D c in Engine.scene.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<CircleCollider2D>()))
			{
				Vector2 toCentre = (Vector2)c.transform.position - origin;
				float along = toCentre.x * direction.x + toCentre.y * direction.y;
				float across = toCentre.x * toCentre.x + toCentre.y * toCentre.y - along * along;
				if (!c.enabled || across > c.radius * c.radius)
				{
					continue;
				}
				float t = System.Math.Max(0, along - (float)System.Math.Sqrt(c.radius * c.radius - across));
				if (t <= best && along + c.radius >= 0)
				{
					best = t;
					nearest = new RaycastHit2D { collider = c, point = origin + direction * t };
				}
			}
			return nearest;
		}
	}

	/// <summary>Held in memory; read on first use from one file and written to it by Save, a key and its value a line.</summary>
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return Values.GetValueOrDefault(key, ""); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
