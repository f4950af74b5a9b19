// Stand-in for Unity's SceneManager. There are no scene files: loading a scene destroys every object
// not kept by DontDestroyOnLoad and raises sceneLoaded, and the host builds that scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active = -1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>During a frame the load happens at the end of that frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        internal static void Loaded(int buildIndex, bool raise = true)
        {
            active = buildIndex;
            if (raise)
            {
                sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            }
        }
    }
}
