// Host side of the engine stand-in, not engine API: what the engine's player loop does, called by
// the program or a test that plays the part of the engine. Frame runs one frame; Reset empties the
// world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int pendingScene = -1;
        internal static int frameCount;

        // Called once a frame after the scripts' Update, with the frame's delta time (tweens hook in here).
        public static event Action<float> LateTick;
        // Called on Reset, for add-ons that keep state of their own.
        public static event Action WorldReset;
        // Called after a scene load has destroyed the old scene, with the new scene's name, so that
        // the host builds the objects the scene holds before they get OnLevelWasLoaded.
        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> World { get { return objects.Where(g => !g.destroyed); } }

        // Empties the world for the next run: no objects, time 0, scene 0.
        public static void Reset()
        {
            foreach (var go in objects) MarkDestroyed(go);
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            pendingScene = -1;
            Time.time = 0;
            frameCount = 0;
            Time.deltaTime = 0;
            Application.loadedLevel = 0;
            SceneBuilder = null;
            PlayerPrefs.loadedFrom = null;
            if (WorldReset != null) WorldReset();
        }

        // One frame: pending Start calls, FixedUpdate, Update, coroutines, tweens, end-of-frame
        // coroutines, destroys, then a pending scene load.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Live())
                if (!b.started) { b.started = true; Call(b, "Start", null); }
            foreach (var b in Live()) if (b.started) Call(b, "FixedUpdate", null);
            foreach (var b in Live()) if (b.started) Call(b, "Update", null);
            foreach (var co in coroutines.ToArray())
                if (!(co.waiting is WaitForEndOfFrame)) Step(co);
            if (LateTick != null) LateTick(deltaTime);
            foreach (var co in coroutines.ToArray())
                if (co.waiting is WaitForEndOfFrame) Step(co);
            coroutines.RemoveAll(c => c.done);
            DestroyPending();
            if (pendingScene >= 0) LoadScene();
        }

        // Runs frames of the given length for the given game time.
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                    {
                        var b = c as MonoBehaviour;
                        if (b != null && !b.destroyed && b.enabled && b.awoken) list.Add(b);
                    }
            return list;
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list)
                {
                    if (o.destroyed) continue;
                    var go = o as GameObject;
                    if (go == null)
                    {
                        var c = (Component)o;
                        if (c is Behaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy", null);
                        c.destroyed = true;
                        c.gameObject.components.Remove(c);
                        continue;
                    }
                    foreach (var c in go.components.ToArray())
                        if (c is Behaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy", null);
                    MarkDestroyed(go);
                    if (go.transform.parent != null) go.transform.SetParentLocal(null);
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            for (int i = 0; i < go.transform.childCount; i++) MarkDestroyed(go.transform.GetChild(i).gameObject);
        }

        // Destroys every object not kept by DontDestroyOnLoad, changes the scene, lets the host build
        // the new scene's objects, then sends OnLevelWasLoaded to all of them.
        static void LoadScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects)
                if (!go.transform.root.gameObject.keep) pendingDestroy.Add(go);
            coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.gameObject.transform.root.gameObject.keep);
            DestroyPending();
            Application.loadedLevel = index;
            if (SceneBuilder != null) SceneBuilder(Application.loadedLevelName);
            foreach (var go in objects.ToArray()) go.SendMessage("OnLevelWasLoaded", index);
        }

        internal static void Wake(Component c)
        {
            var b = c as Behaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null);
            if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
            {
                var b = c as Behaviour;
                if (b == null) continue;
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable", null);
            }
            for (int i = 0; i < go.transform.childCount; i++) Activate(go.transform.GetChild(i).gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null && b.awoken && b.enabled) Call(b, "OnDisable", null);
            }
            coroutines.RemoveAll(co => co.owner.gameObject == go);
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf) Deactivate(go.transform.GetChild(i).gameObject);
        }

        // Invokes a method by name, private ones too, with or without its one argument.
        internal static void Call(Component target, string method, object arg)
        {
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    var ps = m.GetParameters();
                    if (ps.Length > 1) continue;
                    if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) continue;
                    object result;
                    try
                    {
                        result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        throw;
                    }
                    // A message handler that returns IEnumerator starts as a coroutine, as in the engine.
                    if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
                    return;
                }
            }
        }

        // Advances a coroutine to its next yield.
        internal static void Step(Coroutine co)
        {
            if (co.done || co.frame == frameCount) return;
            co.frame = frameCount;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            var w = co.waiting;
            if (w is WaitForSeconds && Time.time < co.resumeAt) return;
            if (w is Coroutine && !((Coroutine)w).done) return;
            co.waiting = null;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                co.waiting = y;
                if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            co.done = true;
        }
    }
}
