// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end of the
// frame, when the engine's loop builds the scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Engine.nextScene = sceneName;

		public static Scene GetActiveScene () => new Scene { name = Engine.activeScene };
	}
}
