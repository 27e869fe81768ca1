// stand-in for Unity's scene manager: a load takes effect at the end of the frame, and the host's
// builder for that scene (Engine.Scene) makes its objects
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}
