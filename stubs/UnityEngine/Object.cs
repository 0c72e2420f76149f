// Stand-in for UnityEngine.Object (Unity 5.x): destroyed-equals-null, Destroy, Instantiate (deep clone), Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		// Destroyed at the end of the current frame (OnDisable, OnDestroy); a component destroys only itself.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		// Marks the object's root to survive scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (IsNull(go)) return;
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			return all.Length > 0 ? (T)all[0] : null;
		}

		// Objects of that type on active GameObjects; the array is a T[] at run time.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			Array arr = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}

		// Deep copy of a GameObject hierarchy (or a component's object) with serialized fields, references into
		// the copied hierarchy remapped; Awake/OnEnable run on the copy before returning (deferred inside Engine.Build).
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null)
			{
				// Only a shallow member copy, so reference fields such as lists stay shared with
				// the original; Unity instead builds the copy from serialized data.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneTree(srcGo, null, map, pairs);
			clone.name = srcGo.name + "(Clone)";
			clone.transform.SetWorld(srcGo.transform);
			foreach (var p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), map, 0);
			Engine.RefreshTree(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.layer = src.layer;
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyLocal(src.transform);
			if (parent != null) go.transform.Attach(parent);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = go;
				Behaviour b = n as Behaviour;
				if (b != null) b.enabledFlag = ((Behaviour)c).enabledFlag;
				go.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in src.transform.children)
				if (!ch.gameObject.destroyed) CloneTree(ch.gameObject, go.transform, map, pairs);
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		// Unity's serialized fields: public non-[NonSerialized] and [SerializeField] ones, up the type chain.
		// Types of the stand-in assembly stand for native engine data: all their fields count (unless [NonSerialized]).
		static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fs;
			if (fieldCache.TryGetValue(type, out fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type k = type; k != null && !Engine.IsCore(k); k = k.BaseType)
			{
				bool native = k.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (native || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				object v;
				if (CopyValue(f.GetValue(from), map, depth, out v)) f.SetValue(to, v);
			}
		}

		// Like Unity's deserializer, a new script component gets no null string, array, list or
		// [Serializable] class in its serialized fields.
		internal static void FillSerialized(object o, Type type, int depth)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				Type t = f.FieldType;
				if (f.DeclaringType.Assembly == typeof(Object).Assembly || f.GetValue(o) != null || depth > 7) continue;
				object v = null;
				if (t == typeof(string)) v = string.Empty;
				else if (t.IsArray && t.GetArrayRank() == 1 && Serializable(t.GetElementType())) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])) v = Activator.CreateInstance(t);
				else if (!typeof(Object).IsAssignableFrom(t) && t.IsClass && Serializable(t))
				{
					v = Activator.CreateInstance(t, true);
					FillSerialized(v, t, depth + 1);
				}
				if (v != null) f.SetValue(o, v);
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
			return t.IsClass && !t.IsArray && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (v == null) return true;
			Object o = v as Object;
			if (o != null)
			{
				Object m;
				if (map.TryGetValue(o, out m)) result = m;
				return true;
			}
			Type t = v.GetType();
			// Any struct is returned boxed as it is, so Object references inside it are not
			// remapped into the copy and its reference fields stay shared, unlike Unity, which
			// copies [Serializable] struct fields one by one.
			if (t.IsPrimitive || t.IsEnum || t.IsValueType || v is string) return true;
			if (depth > 7) return false;
			if (t.IsArray)
			{
				Type et = t.GetElementType();
				if (t.GetArrayRank() != 1 || !Serializable(et)) return false;
				Array src = (Array)v;
				Array dst = Array.CreateInstance(et, src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object e;
					if (CopyValue(src.GetValue(i), map, depth + 1, out e)) dst.SetValue(e, i);
				}
				result = dst;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				if (!Serializable(t.GetGenericArguments()[0])) return false;
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
				{
					object e;
					dst.Add(CopyValue(item, map, depth + 1, out e) ? e : null);
				}
				result = dst;
				return true;
			}
			if (!Serializable(t)) return false;
			object inst;
			try { inst = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { inst = RuntimeHelpers.GetUninitializedObject(t); }
			CopyFields(v, inst, t, map, depth + 1);
			result = inst;
			return true;
		}
	}
}
