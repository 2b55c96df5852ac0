// Stand-in for the Unity engine (UnityEngine): the loaded scene's objects and their components. No physics and no
// rendering run here; the start (example/) moves, collides and draws for the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null); }
	}

	public class GameObject : Object
	{
		/// <summary>The loaded scene's objects: a new GameObject joins it; loading a level empties it.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public static GameObject Find(string name) { return scene.Find(o => o.name == name); }
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public void SetActiveRecursively(bool state) { active = state; }
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour) behaviour.CallMessage(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the coroutine through. Each WWW it yields has finished its request in its constructor, so it goes
		/// on at once.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
			return new Coroutine();
		}

		/// <summary>
		/// Calls the named message method (Update, OnCollisionEnter, ...) of this script, private ones included,
		/// passing value only where the method takes one. The start's frame loop and SendMessage go through it.
		/// </summary>
		public void CallMessage(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class Coroutine { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public void Sleep() { velocity = Vector3.zero; }
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>The names of the clips played, in order; the start prints and empties it.</summary>
		public static List<string> played = new List<string>();
		public bool mute;
		public void PlayOneShot(AudioClip clip) { played.Add(clip.name); }
	}

	/// <summary>Particles are drawn by the engine's renderer, which is not here: there is nothing to clear.</summary>
	public class ParticleEmitter : Component
	{
		public void ClearParticles() { }
	}

	/// <summary>An HTTP GET, made in the constructor through HttpClient.DefaultProxy as it is then; a failed request
	/// leaves text empty and says why in error (null on success).</summary>
	public class WWW
	{
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			using (HttpClient client = new HttpClient())
			{
				try { text = client.GetStringAsync(url).GetAwaiter().GetResult(); }
				catch (HttpRequestException e) { error = e.Message; }
				catch (TaskCanceledException e) { error = e.Message; }
			}
		}
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}
