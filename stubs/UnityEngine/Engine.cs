// Stand-in for the Unity engine's player loop and scene loading: the host runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> BuildScene;
        public static bool quit;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static double time;
        internal static string sceneToLoad;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double due;
        }

        // One frame: pending Awake/Start, Update, due coroutine steps, due destroys, then a pending scene load.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Begin();
            foreach (MonoBehaviour script in behaviours.ToArray())
                if (script.gameObject.active && script.started) script.Call("Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.due <= time) Step(routine);
            foreach (var destroy in destroys.ToArray())
                if (destroy.due <= time)
                {
                    destroys.Remove(destroy);
                    Remove(destroy.obj);
                }
            if (sceneToLoad != null)
            {
                foreach (GameObject obj in objects.ToArray()) Remove(obj);
                destroys.Clear();
                string scene = sceneToLoad;
                sceneToLoad = null;
                BuildScene(scene);
                Begin();
            }
        }

        static void Begin()
        {
            // Awake and Start wait for Begin here, at the next frame or right after a scene build;
            // Unity runs Awake as soon as a script is added to, or instantiated on, an active
            // object.
            foreach (MonoBehaviour script in behaviours.ToArray())
                if (script.gameObject.active && !script.awoken)
                {
                    script.awoken = true;
                    script.Call("Awake");
                }
            foreach (MonoBehaviour script in behaviours.ToArray())
                if (script.gameObject.active && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
        }

        internal static void Step(Routine routine)
        {
            if (routine.routine.MoveNext())
                routine.due = time + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            else routines.Remove(routine);
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                foreach (Component component in gameObject.components) component.destroyed = true;
                behaviours.RemoveAll(script => script.destroyed);
                routines.RemoveAll(routine => routine.owner.destroyed);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        // As in Unity, the scene loads at the end of the frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.sceneToLoad = sceneName;
    }
}
