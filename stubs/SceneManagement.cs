// Stand-in for the Unity engine, not the engine: scene loading, done by EngineHost at the end of
// the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => EngineHost.pendingScene = name;

        public static Scene GetActiveScene() => new Scene { name = EngineHost.sceneName };
    }
}
