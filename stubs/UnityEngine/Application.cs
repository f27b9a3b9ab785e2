// Stand-in for Unity's Application, Debug, SceneManager, AsyncOperation and the coroutine yield types.
using System;
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Vietnamese,
        Chinese,
        ChineseSimplified,
        Spanish
    }

    public static class Application
    {
        // From the UI culture: vi, zh, es, else English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "vi": return SystemLanguage.Vietnamese;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// A fixed identifier here; Unity returns the one set for the built application.
        /// </summary>
        public static string bundleIdentifier => "com.example.balls";
        public static int loadedLevel => Engine.activeScene;
        /// <summary>
        /// Only prints the address; Unity hands it to the platform to open.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("open URL: " + url);

        // Ends the typed-command run.
        public static void Quit()
        {
            Console.Out.WriteLine("quit");
            Engine.quit = true;
        }

        public static void LoadLevel(int index) => Engine.LoadScene(index, index.ToString());
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadSceneAsync(Engine.SceneIndex(name), name);
        public static AsyncOperation LoadLevelAsync(int index) => Engine.LoadSceneAsync(index, index.ToString(CultureInfo.InvariantCulture));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message == null ? "Null" : message.ToString());
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Opaque handle of a running coroutine.
    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        internal bool done;

        // The scene switches at the end of a frame once this is true.
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex, sceneBuildIndex.ToString());

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(Engine.SceneIndex(sceneName), sceneName);

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
