/*
 * Keeps the screen awake and sets EnvPref to Main_Menu. Three seconds later it loads the City
 * scene, through an Invoke that names the method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    public GameObject loading;
    public GameObject loading1;
    public Slider slider;

	private void Start()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PlayerPrefsManager.EnvPref = "Main_Menu";
        Invoke("Load", 3f);
	}
	public void Load()
    {
        SceneManager.LoadScene("City");

    }
}
