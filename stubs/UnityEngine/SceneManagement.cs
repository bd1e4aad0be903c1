// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): at the end of the
// frame the scene's objects are destroyed, except DontDestroyOnLoad ones, and the host builds the
// scene of that index again.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestScene(sceneBuildIndex);
	}
}
