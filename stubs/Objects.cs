// Stand-in for Unity's objects, game objects and components: only what the game's scripts call.
// Not the engine: the console host in example/ makes the objects and calls the scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		// the object, or the GameObject with all its components, is gone: its scripts get no more calls
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if(go != null)
			{
				foreach(Component c in go.components) c.destroyed = true;
			}
			obj.destroyed = true;
		}

		// as in Unity: false once destroyed
		public static implicit operator bool(Object exists)
		{
			return (object)exists != null && !exists.destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
		}

		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
		public Renderer renderer { get { return (Renderer)Need(typeof(Renderer)); } }
		public Animation animation { get { return (Animation)Need(typeof(Animation)); } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach(Component c in components)
			{
				if(type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		// a component asked for is made on first use
		Component Need(Type type)
		{
			return GetComponent(type) ?? AddComponent(type);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);

		// no parents here: local is world
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if(direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
		}

		// along its own axes
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}
}
