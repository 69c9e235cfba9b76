using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton with AdmobScript's Awake rule. It loads the menus and game scenes
/// additively over the city, behind the shared Loading screen.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    public static SceneLoader instance;
    public GameObject Loading;
    public GameObject Scene;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    // Splash sets EnvPref to the first scene to show.
    void Start()
    {
        LoadScene(PlayerPrefsManager.EnvPref);
    }

    public void LoadScene(string sceneName)
    {
        Loading.SetActive(true);
        SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
    }

    public void UnloadScene(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
}
