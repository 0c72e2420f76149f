// Stand-in for UnityEngine.GameObject (Unity 5.x): components, activation, messages, Find.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool dontDestroy;
		internal bool destroying;
		readonly Transform tr;

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept here, unlike Unity, which accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentRef)
					if (!t.go.activeSelfFlag) return false;
				return true;
			}
		}

		// OnEnable/OnDisable (and a first Awake) run down the hierarchy.
		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			activeSelfFlag = value;
			Engine.RefreshTree(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
		}

		// This object and its descendants, active ones only unless includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			foreach (GameObject g in Engine.Subtree(this))
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
					if (!c.destroyed && c is T) list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Adds [RequireComponent] types (also of base classes) first; Awake (+OnEnable) at once unless inside Engine.Build.
		internal Component AddComponent(Type type)
		{
			if (destroyed) return null;
			if (type == typeof(Transform)) return tr;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: can't add " + type.Name);
				return null;
			}
			for (Type k = type; k != null; k = k.BaseType) // RequireComponent is inherited
			foreach (CustomAttributeData a in k.GetCustomAttributesData())
			{
				if (a.AttributeType.Name != "RequireComponent") continue;
				foreach (CustomAttributeTypedArgument arg in a.ConstructorArguments)
				{
					Type req = arg.Value as Type;
					if (req != null && GetComponent(req) == null) AddComponent(req);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Object.FillSerialized(c, type, 0);
			components.Add(c);
			Engine.Refresh(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.NoReceiver(methodName, options, Engine.Send(this, methodName, null, false)); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.NoReceiver(methodName, options, Engine.Send(this, methodName, value, true));
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) { Upwards(methodName, null, false, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Upwards(methodName, value, true, options); }

		void Upwards(string methodName, object value, bool hasArg, SendMessageOptions options)
		{
			bool any = false;
			for (Transform t = tr; t != null; t = t.parentRef)
				if (Engine.Send(t.go, methodName, value, hasArg)) any = true;
			Engine.NoReceiver(methodName, options, any);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in Engine.Subtree(this))
				if (Engine.Send(g, methodName, parameter, true)) any = true;
			Engine.NoReceiver(methodName, options, any);
		}

		// The first active object with that name.
		public static GameObject Find(string name)
		{
			// Matches the whole name only, unlike Unity, where a name containing '/' is read as a
			// path down the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
