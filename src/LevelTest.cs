using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTest : MonoBehaviour {

	/// <summary>
	/// Every entry loads build index 1 whatever the level. The chosen level reaches the next scene
	/// only through LevelCount.
	/// </summary>
	public void Level1()
    {
        //save level to 1
        PlayerPrefs.SetInt("LevelCount", 1);
        Application.LoadLevel(1);
    }

    public void Level2()
    {
        //save level to 2
        PlayerPrefs.SetInt("LevelCount", 2);
        Application.LoadLevel(1);
    }
    public void Level3()
    {
        //save level to 3
        PlayerPrefs.SetInt("LevelCount", 3);
        Application.LoadLevel(1);
    }

    public void Level4()
    {
        //save level to 4
        PlayerPrefs.SetInt("LevelCount", 4);
        Application.LoadLevel(1);
    }
}
