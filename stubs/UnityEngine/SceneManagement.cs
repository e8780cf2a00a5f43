// Stand-in for UnityEngine.SceneManagement (Unity can't run here): loading a scene destroys what isn't kept and
// runs the builder that the host registered for that build index.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal int index; internal string sceneName;
		public int buildIndex { get { return index; } }
		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		static Scene active = new Scene { index = -1, sceneName = "" };
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		internal static void Reset() { active = new Scene { index = -1, sceneName = "" }; sceneLoaded = null; }
		internal static void SetActive(int index, string name) { active = new Scene { index = index, sceneName = name }; }
		/// <summary>
		/// This always reports Single, because this stub offers no additive load.
		/// </summary>
		internal static void RaiseLoaded() { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(int sceneBuildIndex) { Host.QueueScene(sceneBuildIndex, new AsyncOperation { framesLeft = 1 }); }
		public static void LoadScene(string sceneName) { LoadScene(Host.SceneIndex(sceneName)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			var op = new AsyncOperation();
			Host.QueueScene(sceneBuildIndex, op);
			return op;
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(Host.SceneIndex(sceneName)); }
	}
}
