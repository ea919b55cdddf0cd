/*
 * Spins a circle while it reads LevelCount and calls LanteLio.OnLoadingScreenAd. It shows a top
 * banner unless ADSUNLOCK is 1, then starts loading build-index scene 2 asynchronously after the
 * first frame ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using admob;

public class LoadingController : MonoBehaviour {

    public GameObject circle;
    private int levelNumber;

	private void Start () {

        levelNumber = PlayerPrefs.GetInt("LevelCount");
		LanteLio.OnLoadingScreenAd ();
		if(PlayerPrefs.GetInt("ADSUNLOCK") !=1) {
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "defaultBanner");
		}
        StartCoroutine(Waiter());
	}
	
    IEnumerator Waiter()
    {
        yield return new WaitForEndOfFrame();
        SceneManager.LoadSceneAsync(2);
    }

    private void Update()
    {
        circle.transform.Rotate(Vector3.back * Time.deltaTime * 120f);
    }
}
