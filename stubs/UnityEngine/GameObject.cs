// Stand-in for the Unity engine: objects, components, the scene and the frame loop that the player runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Truth here only tests for null; Unity's conversion also treats a destroyed object as
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		internal virtual void Step(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Console.Error.WriteLine(message); }

		internal void Call(string methodName, object[] args)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method != null)
				method.Invoke(this, args);
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Searches every object, inactive ones included; Unity's Find returns only active objects.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.Find(go => go.name == name); }

		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)component);
			return component;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, new[] { value }); }

		void SendMessage(string methodName, object[] args)
		{
			// A message no behaviour takes is silently dropped; Unity's SendMessage logs an error
			// by default when there is no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				behaviour.Call(methodName, args);
		}

		internal void Step(float deltaTime) { components.ForEach(c => c.Step(deltaTime)); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
	}

	/// <summary>The player's loop; not Unity API.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			MonoBehaviour[] snapshot = behaviours.ToArray();
			// Start runs for disabled behaviours too, in the order they were added; Unity holds
			// back Start on a disabled script until it is enabled.
			foreach (MonoBehaviour behaviour in snapshot.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start", new object[0]);
			}
			foreach (MonoBehaviour behaviour in snapshot.Where(b => b.enabled))
				behaviour.Call("Update", new object[0]);
			scene.ForEach(go => go.Step(deltaTime));
			foreach (GameObject camera in scene.Where(go => go.GetComponent(typeof(Camera))).ToArray())
			{
				camera.SendMessage("OnPreCull");
				camera.SendMessage("OnPostRender");
			}
		}

		public static void Clear()
		{
			scene.Clear();
			behaviours.Clear();
		}
	}
}
