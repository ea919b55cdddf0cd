// Stand-in for Unity's UnityEngine.SceneManagement: a load goes through Engine like Application.LoadLevel.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadSceneAsync(int sceneBuildIndex)
		{
			Engine.pending = sceneBuildIndex;
		}
	}
}
