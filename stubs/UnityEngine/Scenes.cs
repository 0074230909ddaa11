// Stand-in of the game engine (Unity): scene loading. A load finishes on a following frame; the
// host's builder makes the new scene (see Engine.cs).
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveScene, name = Engine.ActiveSceneName };

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneBuildIndex, op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(Engine.SceneIndex(sceneName));
    }
}
