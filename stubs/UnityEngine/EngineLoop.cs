// Stands in for the Unity player's loop: frames on simulated time (a fixed 0.02 s step), the script messages
// (Awake, Start, FixedUpdate, Update, mouse and trigger messages), coroutines, scene loading through builders
// that the host hands in, destruction at the end of the frame, and the input that the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class EngineLoop
	{
		public const float FrameStep = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> colliders = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<(string scene, AsyncOperation op, bool additive)> loads = new List<(string, AsyncOperation, bool)>();
		static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();
		static bool building;
		static GameObject mouseTarget;

		/// <summary>Builds a scene's objects; the host hands one in for each scene name.</summary>
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		/// <summary>What the loop reports: scenes loaded, roots destroyed, scripts' exceptions, URLs opened, quitting.</summary>
		public static event Action<string> Logged;

		public static double ScaledTime { get; private set; }
		public static int FrameCount { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>Whether the last frame built a scene, whose scripts start on the next one.</summary>
		public static bool SceneBuilt { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			loads.Clear();
			contacts.Clear();
			built.Clear();
			mouseTarget = null;
			ScaledTime = 0;
			FrameCount = 0;
			QuitRequested = false;
			Time.timeScale = 1f;
			Input.Clear();
			Random.InitState(1);
		}

		internal static void Report(string message)
		{
			Logged?.Invoke(message);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is Collider || c is Collider2D) colliders.Add(c);
			if (!(c is MonoBehaviour b)) return;
			behaviours.Add(b);
			if (building) built.Add(b);
			else if (b.gameObject.activeInHierarchy) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, FindMethod(b.GetType(), "Awake"), null);
		}

		static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject g in Subtree(go).ToList())
			{
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!now) StopCoroutines(b);
					else if (!building && g.activeInHierarchy) Awake(b);
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		internal static object Call(MonoBehaviour b, MethodInfo m, object arg)
		{
			if (m == null) return null;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(b, routine);
				return result;
			}
			catch (TargetInvocationException e)
			{
				ReportException(e.InnerException, b.GetType().Name + "." + m.Name);
				return null;
			}
		}

		static void ReportException(Exception e, string where)
		{
			string line = (e.StackTrace ?? string.Empty).Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Contains(".cs:")) ?? string.Empty;
			Report("exception in " + where + ": " + e.GetType().Name + ": " + e.Message + (line.Length > 0 ? " (" + line.Substring(line.LastIndexOf('/') + 1) + ")" : string.Empty));
		}

		static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				Call(b, FindMethod(b.GetType(), message), arg);
		}

		// ---------------- coroutines ----------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Report("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner) co.done = true;
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					ReportException(e, co.owner.GetType().Name + " coroutine");
					co.done = true;
					return;
				}
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingOn = y;
				co.resumeAt = y is WaitForSeconds w ? ScaledTime + w.seconds : FrameCount + 1;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingOn;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return ScaledTime >= co.resumeAt - 1e-9;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine c) return c.done;
			return FrameCount >= co.resumeAt;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (!Ready(co, endOfFrame)) continue;
				Advance(co);
				// as in Unity, coroutines waiting alike resume in the order they last yielded
				coroutines.Remove(co);
				coroutines.Add(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---------------- scenes ----------------
		internal static AsyncOperation RequestLoad(string scene, bool additive)
		{
			if (!SceneBuilders.ContainsKey(scene))
			{
				Report("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			loads.Add((scene, op, additive));
			return op;
		}

		static void BuildScenes()
		{
			SceneBuilt = loads.Count > 0;
			foreach (var load in loads.ToList())
			{
				loads.Remove(load);
				// Here a load finishes at the end of the frame that asked for it, and a
				// single-mode load removes every object. In Unity an async load takes several
				// frames, and objects marked DontDestroyOnLoad survive.
				if (!load.additive)
				{
					foreach (GameObject go in objects.ToList()) Kill(go);
					objects.Clear();
					contacts.Clear();
				}
				building = true;
				try { SceneBuilders[load.scene](); }
				finally { building = false; }
				List<MonoBehaviour> fresh = built.ToList();
				built.Clear();
				foreach (MonoBehaviour b in fresh)
					if (!b.destroyed && b.gameObject.activeInHierarchy) Awake(b);
				load.op.progress = 1f;
				load.op.isDone = true;
				Report("scene loaded: " + load.scene);
			}
		}

		// ---------------- destruction ----------------
		internal static void MarkForDestroy(Object obj)
		{
			if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void Kill(GameObject go)
		{
			foreach (GameObject g in Subtree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour b) StopCoroutines(b);
				}
				objects.Remove(g);
			}
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void DestroyMarked()
		{
			foreach (Object obj in toDestroy.ToList())
			{
				if (obj.destroyed) continue;
				if (obj is GameObject go)
				{
					bool root = go.transform.parent == null;
					Kill(go);
					if (root) Report("destroyed: " + go.name);
				}
				else if (obj is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour b) StopCoroutines(b);
					behaviours.Remove(c as MonoBehaviour);
					colliders.Remove(c);
				}
			}
			toDestroy.Clear();
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)).ToList())
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				// Every instance field is copied as it is, private ones included, so a reference
				// to an object inside the copied hierarchy still points at the original. Unity's
				// Instantiate copies serialized fields and redirects such references to the
				// copies.
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.DeclaringType != typeof(MonoBehaviour)) f.SetValue(n, f.GetValue(c));
				n.gameObject = copy;
				copy.components.Add(n);
				ComponentAdded(n);
			}
			foreach (Transform child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform);
			return copy;
		}

		// ---------------- physics ----------------
		static bool Live(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return false;
			return c is Collider c3 ? c3.enabled : ((Collider2D)c).enabled;
		}

		internal static bool Contains(Component c, float x, float y)
		{
			Rect box = Bounds(c);
			return x >= box.xMin && x <= box.xMax && y >= box.yMin && y <= box.yMax;
		}

		internal static Rect Bounds(Component c)
		{
			Vector3 p = c.transform.position, s = c.transform.lossyScale;
			Vector2 size;
			if (c is BoxCollider b3) size = new Vector2(b3.size.x, b3.size.y);
			else if (c is BoxCollider2D b2) size = b2.size;
			else size = new Vector2(1f, 1f);
			float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
			return new Rect(p.x - w / 2f, p.y - h / 2f, w, h);
		}

		static bool Overlap(Component a, Component b)
		{
			return Overlap(Bounds(a), Bounds(b));
		}

		static bool Overlap(Rect ra, Rect rb)
		{
			return ra.xMin < rb.xMax && rb.xMin < ra.xMax && ra.yMin < rb.yMax && rb.yMin < ra.yMax;
		}

		static bool IsTrigger(Component c)
		{
			return c is Collider c3 ? c3.isTrigger : ((Collider2D)c).isTrigger;
		}

		static void StepPhysics()
		{
			// Bodies move only by their set velocity and there is no gravity, whereas in Unity a
			// non-kinematic Rigidbody2D with the default gravity scale falls.
			foreach (Rigidbody2D body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);

			List<Component> live = colliders.Where(Live).ToList();
			foreach (Collider body in live.OfType<Collider>().Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() != null))
				foreach (Collider wall in live.OfType<Collider>().Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() == null && Overlap(body, c)))
				{
					// Boxes are axis-aligned in x and y, so rotation and z are ignored, and a body
					// is pushed out along x only. For example, a body spanning 0 to 1 against a
					// wall from 0.8 to 2 moves by -0.2.
					Rect b = Bounds(body), w = Bounds(wall);
					float push = b.x + b.width / 2f < w.x + w.width / 2f ? w.xMin - b.xMax : w.xMax - b.xMin;
					body.transform.position = body.transform.position + new Vector3(push, 0f, 0f);
				}
			List<Rect> boxes = live.Select(Bounds).ToList();
			HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Component a = live[i], b = live[j];
					if (a.gameObject == b.gameObject || (a is Collider) != (b is Collider)) continue;
					// Trigger messages go to any overlapping pair that has a trigger, whether or
					// not either has a Rigidbody, and a 3D collider never pairs with a 2D one.
					// Unity sends trigger messages only when one of the pair has a rigidbody.
					if ((IsTrigger(a) || IsTrigger(b)) && Overlap(boxes[i], boxes[j])) now.Add((a, b));
				}
			foreach (var pair in contacts.ToList())
				if (!now.Contains(pair))
				{
					contacts.Remove(pair);
					if (Live(pair.Item1) && Live(pair.Item2)) SendContact(pair, "Exit");
				}
			foreach (var pair in now)
				SendContact(pair, contacts.Add(pair) ? "Enter" : "Stay");
		}

		static void SendContact((Component a, Component b) pair, string phase)
		{
			string message = "OnTrigger" + phase + (pair.a is Collider ? string.Empty : "2D");
			if (!pair.a.destroyed) Send(pair.a.gameObject, message, pair.b);
			if (!pair.b.destroyed) Send(pair.b.gameObject, message, pair.a);
		}

		internal static Component HitTest(Vector3 point, bool only3D)
		{
			return colliders.Where(c => Live(c) && (!only3D || c is Collider) && Contains(c, point.x, point.y))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}

		// ---------------- the frame ----------------
		public static void Step()
		{
			FrameCount++;
			// Each frame adds the same 0.02 s times timeScale, and the block below runs
			// FixedUpdate exactly once per frame when timeScale is above zero. Unity's frames have
			// varying lengths, and its fixed step runs zero or more times per frame.
			ScaledTime += FrameStep * Time.timeScale;

			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.destroyed && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, FindMethod(b.GetType(), "Start"), null);
				}

			if (Time.timeScale > 0f)
			{
				foreach (MonoBehaviour b in behaviours.ToList())
					if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy)
						Call(b, FindMethod(b.GetType(), "FixedUpdate"), null);
				StepPhysics();
			}

			Mouse();

			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, FindMethod(b.GetType(), "Update"), null);

			RunCoroutines(false);
			RunCoroutines(true);
			BuildScenes();
			DestroyMarked();
			Input.EndFrame();
			PlayerPrefs.Flush();
		}

		static void Mouse()
		{
			if (Input.mouseWentDown)
			{
				// The mouse position is tested directly as world x and y against collider boxes,
				// taking the lowest z first, where Unity casts a ray from the camera through the
				// screen point.
				Component hit = HitTest(Input.mousePosition, false);
				mouseTarget = hit == null ? null : hit.gameObject;
				if (mouseTarget) Send(mouseTarget, "OnMouseDown", null);
			}
			else if (Input.mouseHeld && mouseTarget)
			{
				Send(mouseTarget, "OnMouseDrag", null);
			}
			if (Input.mouseWentUp && mouseTarget)
			{
				Send(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}
	}
}
