using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

    void Awake()
    {
        Instance = this;
    }

    // Writes the preferences to disk, so cash and progress survive a restart.
    public void Init()
    {
        PlayerPrefs.Save();
    }
}
