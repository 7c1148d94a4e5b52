// Stand-in for the Unity engine's player loop: the host's part (build a scene, run frames, press a key) that the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class Coroutine { public MonoBehaviour _owner; public IEnumerator _routine; public float _until; }

        internal static List<GameObject> _objects = new List<GameObject>();
        internal static HashSet<GameObject> _kept = new HashSet<GameObject>();
        internal static List<Object> _toDestroy = new List<Object>();
        internal static KeyCode? _keyDown;
        internal static string _levelToLoad;
        private static List<Coroutine> _coroutines = new List<Coroutine>();
        private static bool _building;

        /// <summary>Builds the named scene's objects, as the engine's scene files hold them.</summary>
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;

        /// <summary>The active objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return _objects.Where(o => o.activeInHierarchy).ToList(); } }

        public static GameObject Find(string name) { return _objects.FirstOrDefault(o => o.name == name); }

        /// <summary>A new start: no objects, no time passed, no quit asked.</summary>
        public static void Reset()
        {
            _objects.Clear(); _kept.Clear(); _toDestroy.Clear(); _coroutines.Clear();
            _keyDown = null; _levelToLoad = null; QuitRequested = false;
            Time.time = 0; Application.targetFrameRate = 0; Application.loadedLevelName = string.Empty;
        }

        /// <summary>Destroys every object not kept, builds the scene and wakes its active objects.</summary>
        public static void LoadScene(string name)
        {
            foreach (var obj in _objects.Where(o => !_kept.Contains(o)).ToList()) Remove(obj);
            Application.loadedLevelName = name;
            _building = true;
            SceneBuilder(name);
            _building = false;
            foreach (var obj in _objects.ToList()) Awaken(obj);
        }

        /// <summary>
        /// One frame: Start where due, the player's input, every Update, the coroutines, then destroys
        /// and a level load.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 25);
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => b._awoken && !b._started && Live(b)))
            {
                behaviour._started = true;
                Send(behaviour, "Start");
            }
            if (input != null) input();
            foreach (var behaviour in Behaviours().Where(b => b._started && Live(b)))
                Send(behaviour, "Update");
            foreach (var coroutine in _coroutines.ToList())
            {
                if (coroutine._owner._destroyed) _coroutines.Remove(coroutine);
                else if (Live(coroutine._owner) && Time.time >= coroutine._until) Step(coroutine);
            }
            _keyDown = null;
            foreach (var obj in _toDestroy.ToList()) Remove(obj);
            _toDestroy.Clear();
            if (_levelToLoad != null)
            {
                string level = _levelToLoad;
                _levelToLoad = null;
                LoadScene(level);
            }
        }

        /// <summary>Runs frames for that much game time, one frame at least.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            do Frame(); while (Time.time < end - 0.0001f && !QuitRequested);
        }

        /// <summary>Holds the key down for one frame.</summary>
        public static void PressKey(KeyCode key)
        {
            _keyDown = key;
            Frame();
        }

        internal static IEnumerable<Component> Components()
        {
            return _objects.Where(o => !o._destroyed).SelectMany(o => o._components).Where(c => !c._destroyed).ToList();
        }

        private static List<MonoBehaviour> Behaviours() { return Components().OfType<MonoBehaviour>().ToList(); }

        private static bool Live(MonoBehaviour behaviour) { return !behaviour._destroyed && behaviour.gameObject.activeInHierarchy; }

        /// <summary>Awake for the components of an active object that have had none; waits while a scene is built.</summary>
        internal static void Awaken(GameObject obj)
        {
            if (_building) return;
            foreach (var behaviour in obj._components.OfType<MonoBehaviour>().ToList())
            {
                if (!Live(behaviour) || behaviour._awoken) continue;
                behaviour._awoken = true;
                Send(behaviour, "Awake");
            }
        }

        internal static void Remove(Object obj)
        {
            obj._destroyed = true;
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                _objects.Remove(gameObject);
                _kept.Remove(gameObject);
                foreach (var component in gameObject._components) component._destroyed = true;
            }
            else
                ((Component)obj).gameObject._components.Remove((Component)obj);
        }

        /// <summary>Calls the named method, public or not, as the engine does; an exception is printed and play goes on.</summary>
        internal static void Send(MonoBehaviour target, string method)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                if (info != null) info.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + target.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(coroutine);
            Step(coroutine);
        }

        private static void Step(Coroutine coroutine)
        {
            if (!coroutine._routine.MoveNext())
                _coroutines.Remove(coroutine);
            else if (coroutine._routine.Current is WaitForSeconds)
                coroutine._until = Time.time + ((WaitForSeconds)coroutine._routine.Current)._seconds;
        }
    }
}
