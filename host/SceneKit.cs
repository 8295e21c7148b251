// Stands in for the Unity editor's scene files: the helpers with which the scene builders lay out the objects,
// components, tags and public fields that the game's scripts look up. Public fields that a scene would fill get
// plain placeholder objects named after the field (missing art is a blank placeholder).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	[AttributeUsage(AttributeTargets.Method)]
	public class SceneAttribute : Attribute
	{
		public readonly string Name;
		public SceneAttribute(string name) { Name = name; }
	}

	public static partial class Scenes
	{
		/// <summary>A button wired to a public method of a script, as the scene's onClick list would be.</summary>
		public class Wiring
		{
			public Button Button;
			public MonoBehaviour Target;
			public string Method;
			public object Argument;
		}

		public static readonly List<Wiring> Wired = new List<Wiring>();
		static readonly Assembly Game = typeof(GameManager).Assembly;

		public static void RegisterAll()
		{
			Wired.Clear();
			foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				foreach (SceneAttribute scene in m.GetCustomAttributes<SceneAttribute>())
					EngineLoop.SceneBuilders[scene.Name] = (Action)Delegate.CreateDelegate(typeof(Action), m);
		}

		static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0f, float y = 0f, float z = 0f, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (tag != null) go.tag = tag;
			if (parent != null) go.transform.SetParent(parent.transform);
			go.transform.localPosition = new Vector3(x, y, z);
			if (!active) go.SetActive(false);
			return go;
		}

		/// <summary>Adds a component; a game script's empty public fields get placeholders ("Field:length" sets an array's
		/// length, "-Field" leaves a field empty, as a scene without that part does).</summary>
		static T Add<T>(GameObject go, params string[] arrayLengths) where T : Component, new()
		{
			T c = go.AddComponent<T>();
			if (typeof(T).Assembly == Game) Fill(c, arrayLengths);
			return c;
		}

		static void Fill(Component script, string[] arrayLengths)
		{
			Dictionary<string, int> lengths = arrayLengths.Where(s => s.Contains(':')).Select(s => s.Split(':')).ToDictionary(p => p[0], p => int.Parse(p[1]));
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.DeclaringType.Assembly != Game || arrayLengths.Contains("-" + f.Name)) continue;
				object value = f.GetValue(script);
				if (f.FieldType.IsArray)
				{
					Type element = f.FieldType.GetElementType();
					if (!Fillable(element)) continue;
					Array array = (Array)value;
					if (lengths.TryGetValue(f.Name, out int n) && (array == null || array.Length != n)) array = Array.CreateInstance(element, n);
					if (array == null) continue;
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) == null) array.SetValue(Placeholder(element, f.Name + i, script.gameObject), i);
					f.SetValue(script, array);
				}
				else if (value == null && Fillable(f.FieldType))
				{
					f.SetValue(script, Placeholder(f.FieldType, f.Name, script.gameObject));
				}
			}
		}

		static bool Fillable(Type t)
		{
			return t.Assembly != Game && (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || t == typeof(Material) || t == typeof(Sprite) || t == typeof(AudioClip));
		}

		static object Placeholder(Type t, string name, GameObject parent)
		{
			if (t == typeof(Material)) return new Material(name);
			if (t == typeof(Sprite)) return new Sprite(name);
			if (t == typeof(AudioClip)) return new AudioClip(name);
			GameObject go = Obj(name, parent);
			if (t == typeof(GameObject))
			{
				go.AddComponent<Animator>();
				go.AddComponent<Image>();
				return go;
			}
			if (t == typeof(Transform)) return go.transform;
			if (t == typeof(Button) || t == typeof(Slider)) go.AddComponent<Image>();
			if (t == typeof(Image) || t == typeof(Text) || t == typeof(SpriteRenderer)) go.AddComponent<Animator>();
			return go.GetComponent(t) ?? go.AddComponent(t);
		}

		/// <summary>A UI button on its own object, wired to a script's public method.</summary>
		static Button Wire(GameObject go, MonoBehaviour target, string method, object argument = null)
		{
			Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
			MethodInfo m = target.GetType().GetMethod(method);
			button.onClick.AddListener(() => m.Invoke(target, argument == null ? null : new[] { argument }));
			Wired.Add(new Wiring { Button = button, Target = target, Method = method, Argument = argument });
			return button;
		}

		/// <summary>A UI slider whose moves call a script's public method, as the scene wires it.</summary>
		static Slider SliderTo(Slider slider, MonoBehaviour target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method);
			slider.onValueChanged.AddListener(v => m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { v }));
			return slider;
		}

		static T Field<T>(object script, string name)
		{
			return (T)script.GetType().GetField(name).GetValue(script);
		}

		/// <summary>Sets a script's public field by its name, as the scene's inspector does; returns the value.</summary>
		static T SetField<T>(object script, string name, T value)
		{
			script.GetType().GetField(name).SetValue(script, value);
			return value;
		}
	}
}
