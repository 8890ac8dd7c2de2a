// Stand-in for Unity's SceneManager and Scene: a load replaces every object with what the host
// registered for that scene, at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { StandIn.RequestScene(sceneName); }

        public static void LoadScene(int sceneBuildIndex) { StandIn.RequestScene(StandIn.SceneName(sceneBuildIndex) ?? "#" + sceneBuildIndex); }

        public static Scene GetActiveScene() { return new Scene { name = StandIn.activeSceneName, buildIndex = StandIn.activeSceneIndex }; }
    }
}
