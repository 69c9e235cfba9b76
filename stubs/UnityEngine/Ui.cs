// Stands in for Unity's events, scene manager, UI widgets and TextMesh Pro text.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// A single load destroys every object that was not kept by DontDestroyOnLoad; an additive one
    /// adds the scene; an unload destroys that scene's objects.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var load = new AsyncOperation { scene = sceneName, mode = mode };
            Engine.loads.Add(load);
            return load;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Engine.Unload(sceneName);
            return new AsyncOperation { progress = 1, isDone = true };
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0, maxValue = 1;

        /// <summary>Clamped to minValue..maxValue.</summary>
        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Button : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
