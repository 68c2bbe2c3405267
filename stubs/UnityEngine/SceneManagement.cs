// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are built by the
// host's registered builders; loads and unloads take effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.pendingScenes.Add(() => Engine.Load(sceneName, mode));
        }

        /// <summary>A loaded scene by name, or an invalid one.</summary>
        public static Scene GetSceneByName(string name)
        {
            return new Scene { name = Engine.loaded.Contains(name) ? name : null };
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid()) return false;
            Engine.active = scene.name;
            return true;
        }

        public static void UnloadSceneAsync(Scene scene)
        {
            if (scene.IsValid()) Engine.pendingScenes.Add(() => Engine.Unload(scene.name));
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.active }; }
    }
}
