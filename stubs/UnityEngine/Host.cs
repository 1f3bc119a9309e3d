// Stand-in for the Unity player loop: builds the scene with the host's function, wakes objects,
// runs fixed 0.02 s frames, coroutines, messages found by name, Instantiate and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame, tick;
			public double until;
			public bool fixedStep;
		}

		static readonly List<GameObject> _scene = new List<GameObject>();
		static readonly List<Object> _doomed = new List<Object>();
		static readonly List<Routine> _routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static bool reload;
		static Action _build;
		static bool _building;
		static int _frame, _tick;

		/// <summary>Scene objects in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return _scene.ToArray(); } }

		/// <summary>Builds the scene with build (now and on each Application.LoadLevel), then wakes every active object in creation order.</summary>
		public static void Load(Action build)
		{
			_build = build;
			LoadScene();
		}

		static void LoadScene()
		{
			reload = false;
			foreach (GameObject go in _scene.ToArray()) Kill(go);
			foreach (GameObject go in prefabs.Values) Kill(go);
			_scene.Clear();
			_doomed.Clear();
			_routines.Clear();
			prefabs = new Dictionary<string, GameObject>();
			_building = true;
			try { _build(); } finally { _building = false; }
			foreach (GameObject go in _scene.ToArray()) WakeObject(go);
		}

		/// <summary>Takes go and its children out of the scene; registered under path, Resources.Load finds it.</summary>
		public static GameObject Prefab(GameObject go, string path = null)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) {
				t.gameObject.prefab = true;
				_scene.Remove(t.gameObject);
			}
			if (path != null) prefabs[path] = go;
			return go;
		}

		/// <summary>The first active object of that name; a path a/b then goes down through children.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			foreach (GameObject go in _scene) {
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.FindChild(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 50); i > 0; i--) Frame();
		}

		/// <summary>Start, FixedUpdate and its coroutines (not at timeScale 0), Update, coroutines, LateUpdate, then Destroy.</summary>
		public static void Frame()
		{
			_frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.now += 0.02 * Time.timeScale;
			Each(null);
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Resume(true);
			}
			Each("Update");
			Resume(false);
			Each("LateUpdate");
			foreach (Object o in _doomed.ToArray()) Kill(o);
			_doomed.Clear();
			if (reload) LoadScene();
		}

		/// <summary>The message to every object active with all its parents.</summary>
		public static void Broadcast(string message, object value)
		{
			foreach (GameObject go in _scene.ToArray())
				if (go.activeInHierarchy) Send(go, message, value);
		}

		internal static void Send(GameObject go, string message, object value)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Call((MonoBehaviour)c, message, value);
		}

		/// <summary>The message to every started, enabled behaviour on an active object; with no message,
		/// Start to those not started yet, again until objects created meanwhile are started too.</summary>
		static void Each(string message)
		{
			_tick++;
			bool again = true;
			while (again) {
				again = false;
				foreach (GameObject go in _scene.ToArray())
					foreach (Component c in go.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null || !b.awoken || !b.enabled || b.destroyed || !go.activeInHierarchy) continue;
						if (message != null) {
							if (b.started) Call(b, message);
						}
						else if (!b.started) {
							b.started = again = true;
							Call(b, "Start");
						}
					}
			}
		}

		/// <summary>Calls the method of that name, public or private, on the most derived type that has it.</summary>
		internal static void Call(MonoBehaviour b, string message, object value = null)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!_methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length <= 1) m = candidate;
				_methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			string[] trace = (e.StackTrace ?? string.Empty).Split('\n');
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + trace[0].Trim());
		}

		internal static void Created(GameObject go) { _scene.Add(go); }

		/// <summary>A component added at run time to an active object wakes at once.</summary>
		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !_building && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void WakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && go.activeInHierarchy) Wake(b);
			}
		}

		/// <summary>Sends OnEnable (Awake first if never woken) or OnDisable through the object and its active children.</summary>
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (_building || go.prefab || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				if (active) {
					if (!go.activeInHierarchy) return;
					if (!b.awoken) Wake(b);
					else if (b.enabled) Call(b, "OnEnable");
				}
				else {
					if (b.awoken && b.enabled) Call(b, "OnDisable");
					_routines.RemoveAll(r => r.owner == b);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) ActiveChanged(child.gameObject, active);
		}

		/// <summary>A deep copy of go; references inside the copied hierarchy point at the copies.</summary>
		internal static GameObject Instantiate(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool building = _building;
			_building = true;
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values) {
				Component c = o as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object target = f.GetValue(c) as Object;
						Array array = f.GetValue(c) as Array;
						if (target != null && map.ContainsKey(target)) f.SetValue(c, map[target]);
						else if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
							array = (Array)array.Clone();
							for (int i = 0; i < array.Length; i++) {
								Object e = array.GetValue(i) as Object;
								if (e != null && map.ContainsKey(e)) array.SetValue(map[e], i);
							}
							f.SetValue(c, array);
						}
					}
			}
			_building = building;
			if (!building)
				foreach (Object o in map.Values)
					if (o is GameObject) WakeObject((GameObject)o);
			return copy;
		}

		static readonly MethodInfo _clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component clone = (Component)_clone.Invoke(c, null);
				MonoBehaviour b = clone as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		internal static void Destroy(Object o)
		{
			if (o != null && !_doomed.Contains(o)) _doomed.Add(o);
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null) {
				if (go.activeInHierarchy) ActiveChanged(go, false);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
				foreach (Component part in go.components) part.destroyed = true;
				_scene.Remove(go);
			}
			else if (c != null) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				c.gameObject.components.Remove(c);
			}
			_routines.RemoveAll(r => r.owner == o || r.owner.gameObject == o);
			o.destroyed = true;
		}

		/// <summary>Runs to the first yield at once.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine r)
		{
			_routines.Remove(r);
			try {
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e) {
				Report(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.now + wait.seconds;
			r.fixedStep = r.body.Current is WaitForFixedUpdate;
			r.frame = _frame;
			r.tick = _tick;
			_routines.Add(r);
		}

		/// <summary>WaitForFixedUpdate after a FixedUpdate pass; null and WaitForSeconds (scaled time) in a later frame.</summary>
		static void Resume(bool fixedStep)
		{
			_tick++;
			foreach (Routine r in _routines.ToArray()) {
				if (!_routines.Contains(r) || r.fixedStep != fixedStep) continue;
				if (fixedStep ? r.tick < _tick : r.frame < _frame && Time.now >= r.until - 1e-6) Step(r);
			}
		}
	}
}
