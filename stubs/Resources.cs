// Stand-in for Unity's Resources: assets under Assets/Resources/ of the output folder. Unity's
// editor wires a prefab's fields; here a small text file does (README: the prefab format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

		/// <summary>
		/// A prefab (.prefab), a text (.txt) or a blank sound by its path; null where nothing is
		/// there. Each is built once and kept outside the scene.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			Object asset;
			if (!_assets.TryGetValue(key, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
				if (typeof(T) == typeof(AudioClip))
				{
					asset = new AudioClip { name = path };
				}
				else if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".txt"))
				{
					asset = new TextAsset { text = File.ReadAllText(file + ".txt") };
				}
				else if (typeof(T) == typeof(GameObject) && File.Exists(file + ".prefab"))
				{
					asset = BuildPrefab(Path.GetFileName(path), File.ReadAllLines(file + ".prefab"));
				}
				_assets[key] = asset;
			}
			return asset as T;
		}

		/// <summary>
		/// First line: the root's components. "Field = child/path" or "Field = @prefab/path" wires
		/// a field (dotted for fields of wired children); "-child/path" starts inactive. Every other
		/// empty GameObject or Component field of a game class gets a child named after it.
		/// </summary>
		private static GameObject BuildPrefab(string name, string[] lines)
		{
			GameObject root = null;
			List<string> inactive = new List<string>();
			foreach (string text in lines)
			{
				string line = text.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				if (root == null)
				{
					root = new GameObject(name);
					foreach (string type in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
					{
						root.Add(FindType(type));
					}
				}
				else if (line.StartsWith("-"))
				{
					inactive.Add(line.Substring(1));
				}
				else
				{
					string[] fields = line.Substring(0, line.IndexOf('=')).Trim().Split('.');
					string value = line.Substring(line.IndexOf('=') + 1).Trim();
					Component owner = root._components.Find(c => c.GetType().GetField(fields[0]) != null);
					for (int i = 0; i < fields.Length - 1; i++)
					{
						owner = (Component)Wire(owner, owner.GetType().GetField(fields[i]));
					}
					FieldInfo field = owner.GetType().GetField(fields[fields.Length - 1]);
					GameObject target = value.StartsWith("@") ? Load<GameObject>(value.Substring(1)) : Child(owner.gameObject, value);
					field.SetValue(owner, Attach(target, field.FieldType));
				}
			}
			WireAll(root);
			foreach (string path in inactive)
			{
				Child(root, path)._active = false;
			}
			foreach (Transform part in root.GetComponentsInChildren<Transform>(true))
			{
				GameObject._scene.Remove(part.gameObject);
			}
			return root;
		}

		private static Type FindType(string name)
		{
			foreach (Assembly assembly in new Assembly[] { typeof(Component).Assembly, Assembly.Load("Assembly-CSharp") })
			{
				foreach (Type type in assembly.GetTypes())
				{
					if (type.Name == name)
					{
						return type;
					}
				}
			}
			return null;
		}

		private static GameObject Child(GameObject parent, string path)
		{
			foreach (string part in path.Split('/'))
			{
				Transform child = parent.transform._children.Find(t => t.gameObject.name == part);
				if (child == null)
				{
					child = new GameObject(part).transform;
					child.parent = parent.transform;
				}
				parent = child.gameObject;
			}
			return parent;
		}

		private static object Attach(GameObject go, Type type)
		{
			if (type == typeof(GameObject))
			{
				return go;
			}
			Component component = go._components.Find(type.IsInstanceOfType);
			return component != null ? component : go.Add(type);
		}

		private static object Wire(Component owner, FieldInfo field)
		{
			object value = field.GetValue(owner);
			if (value == null)
			{
				value = Attach(Child(owner.gameObject, field.Name), field.FieldType);
				field.SetValue(owner, value);
			}
			return value;
		}

		private static void WireAll(GameObject go)
		{
			foreach (Component component in go._components.ToArray())
			{
				if (component.GetType().Assembly == typeof(Component).Assembly)
				{
					continue;
				}
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))
					{
						Wire(component, field);
					}
				}
			}
			foreach (Transform child in go.transform._children.ToArray())
			{
				WireAll(child.gameObject);
			}
		}
	}
}
