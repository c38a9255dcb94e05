// Stand-in for Unity's UnityEngine.Object (the engine is not available here): names, null checks of
// destroyed objects, Instantiate, Destroy, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;
		public HideFlags hideFlags;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive)
				return aLive == bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal virtual void OnDestroyed()
		{
			destroyed = true;
		}

		/// <summary>
		/// Destruction happens at once here, children included; Unity destroys objects after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				obj.OnDestroyed();
		}

		/// <summary>
		/// This walks up and keeps the root, whereas Unity keeps only a root object passed in and
		/// warns about a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is GameObject go ? go.transform : ((Component)target).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.ActiveObjects())
				foreach (Component c in go.components)
					if (c is T found)
						return found;
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here, whereas Unity also accepts a component and
			// returns the copied component.
			GameObject source = original as GameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					Remap(c, map);
			Engine.AwakeTree(copy);
			return copy as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The rotation argument is ignored here, whereas Unity applies it.
			T copy = Instantiate(original);
			(copy as GameObject).transform.position = position;
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.eulerAngles = source.transform.eulerAngles;
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				clone.Reset();
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						f.SetValue(c, mapped);
					else if (value is Object[] array)
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] != null && map.TryGetValue(copy[i], out Object m))
								copy[i] = m;
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
