/*
 * Handles the mode menu buttons. Each button records the chosen mode in
 * PlayerPrefsManager.ModePref, swaps the ModeSelection scene for the next one through SceneLoader,
 * and logs the screen to analytics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
    public Slider sliderBar;

    // Start is called before the first frame update
    public void Start()
    {
        SceneLoader.instance.Loading.SetActive(false);
    }

    IEnumerator loadScene(string sceneName)
    {
        sliderBar.gameObject.SetActive(true);
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);

        while (!sync.isDone)
        {
            // Scales progress so that 0.99 counts as full; for example, a progress of 0.9 shows as
            // about 0.91 on the bar.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }


    public void FreeMode()
    {
        PlayerPrefsManager.ModePref = "FreeMode";
        SceneLoader.instance.UnloadScene("ModeSelection");
        SceneLoader.instance.LoadScene("FreeMode");
		// The scene swap has already been requested, so an exception from the ad or analytics call
		// is swallowed without undoing it.
		try
		{
            AddsCalling.Show_Rewarded_Ads();
            GoogleAnalytics.instance.LogScreen("FreeMode");
        }
        catch { }
        
        
        
    }
    public void CareerMode()
    {
        PlayerPrefsManager.ModePref = "GamePlay";
        SceneLoader.instance.UnloadScene("ModeSelection");
        SceneLoader.instance.LoadScene("LevelSelection");
		try
		{
            GoogleAnalytics.instance.LogScreen("CareerMode");
        }
        catch { }
    }
    
}
