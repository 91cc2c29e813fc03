// Stand-in for Unity's UnityEngine.SceneManagement: scenes are the builders that the host registers
// with Engine.AddScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public static bool operator ==(Scene a, Scene b) { return a.name == b.name; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object other) { return other is Scene && this == (Scene)other; }
        public override int GetHashCode() { return (name ?? "").GetHashCode(); }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        /// <summary>
        /// A scene that is not loaded is invalid, and equals no loaded scene.
        /// </summary>
        public static Scene GetSceneByName(string name)
        {
            return name == Engine.activeScene ? GetActiveScene() : new Scene();
        }
    }
}
