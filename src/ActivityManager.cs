using UnityEngine;

public class ActivityManager : MonoBehaviour
{
    public static ActivityManager Instance;
    public Activity[] Activities;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Switches every activity off and the one at ActivityPref on, so its OnEnable and init delay
    /// run again.
    /// </summary>
    public void Init()
    {
        foreach (Activity activity in Activities)
        {
            activity.gameObject.SetActive(false);
        }
        Activities[PlayerPrefsManager.ActivityPref].gameObject.SetActive(true);
    }
}
