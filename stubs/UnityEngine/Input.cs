// Stand-in for Unity's Input, Camera, Time and Random: the touch state the typed commands set, and a fixed 60 fps clock.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        Space,
        Return
    }

    public static class Input
    {
        internal static Vector3 pointer;
        internal static bool down, up, held;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointer;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // Not a scene object: one camera that maps the screen to the world one to one.
    public class Camera : Behaviour
    {
        static Camera mainCamera;

        public static Camera main
        {
            get
            {
                // Unity gives null when no camera is tagged MainCamera; this stub makes one on
                // first use.
                if (mainCamera == null)
                {
                    GameObject go = new GameObject("Main Camera", false);
                    go.isPrefab = true;
                    go.tag = "MainCamera";
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, 0f);
    }

    public static class Time
    {
        public static float time => (float)Engine.TimeNow;
        /// <summary>
        /// Unity measures each frame; this stub always gives 1/60.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return rng.Next(min, max);
        }

        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
