// The stand-in's own host side, not Unity's: what the Unity player does around the game's scripts.
// It keeps the running scene, steps one frame at a time and resets everything between runs; the
// example and the tests build the objects and deliver clicks, collisions and triggers themselves.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour target; public string method; public float left;
            public Pending(MonoBehaviour target, string method, float left) { this.target = target; this.method = method; this.left = left; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static string loading;
        public static string activeScene = "";
        public static string loadedScene;
        public static List<string> buildScenes = new List<string>();

        public static void Reset()
        {
            objects.Clear(); destroyed.Clear(); invokes.Clear(); PlayerPrefs.DeleteAll();
            loading = loadedScene = Application.openedURL = null;
            activeScene = Application.identifier = "";
            buildScenes = new List<string>();
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.mouseHeld = false;
            EndOfInput();
            Time.timeScale = 1;
        }

        // A prefab: an object kept out of the running scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.mouseHeld = Input.mouseDown = true; Step(); }
        public static void Drag(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Step(); }
        public static void Release() { Input.mouseHeld = false; Input.mouseUp = true; Step(); }

        /// <summary>
        /// Unlike the Unity player, a step runs only Start, Update and due Invoke calls. There is
        /// no FixedUpdate, LateUpdate or physics step, so a velocity never moves a transform.
        /// </summary>
        public static void Step(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (go.activeSelf && c is MonoBehaviour m && m.enabled)
                    {
                        if (!m.started) { m.started = true; Call(m, "Start"); }
                        running.Add(m);
                    }
            foreach (MonoBehaviour m in running)
                if (m.enabled && m.gameObject.activeSelf) Call(m, "Update");
            foreach (Pending p in invokes.ToArray())
                if ((p.left -= Time.deltaTime) <= 0)
                {
                    invokes.Remove(p);
                    if (objects.Contains(p.target.gameObject)) Call(p.target, p.method);
                }
            foreach (GameObject go in destroyed) objects.Remove(go);
            destroyed.Clear();
            if (loading != null)
            {
                // A scene load empties the running scene and drops pending invokes, but no objects
                // of the new scene are built, unlike Unity, which loads that scene's objects.
                objects.Clear(); invokes.Clear();
                activeScene = loadedScene = loading;
                loading = null;
            }
            EndOfInput();
        }

        static void EndOfInput()
        {
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = KeyCode.None;
            Input.touches = new Touch[0];
        }

        static void Call(MonoBehaviour m, string method)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info != null) info.Invoke(m, null);
        }
    }
}
