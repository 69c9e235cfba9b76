/*
 * Runs one gameplay scene: Start activates the character chosen by CharacterPref, points the
 * camera and arrow at it, initializes the activity and save managers and sizes the camera per
 * character and mode. Trigger scripts open a dialogue panel that types its text out; OK closes it
 * and, for the "Thanks" dialogue, completes the activity. Completion pays 200 into both the scene
 * total and the saved CashPref and unlocks or advances activities, while pause, restart, menu and
 * next buttons drive Time.timeScale and the SceneLoader. Several steps share the Player, rb and
 * dialogueName fields, so call order matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject Player;
    /// <summary>
    /// Assigned in Start, not Awake, so it is null until this object's Start has run.
    /// </summary>
    public static GameManager instance;

    public GameObject winpanal;

    public GameObject PausePana;
    public GameObject GameOver;
    public GameObject option;
    public GameObject Controls;
    
    public TextMeshProUGUI CashText;
    int sceneCash = 0;
    public Button pause;
    public GameObject games;
    public ArrowController Arrow;
    public GameObject loading;
    public Slider sliderBar;
    public RCC_Camera PlayerCamera;
    public Slider ParkingSlider;
    public GameObject[] CharactorSelect;
    public GameObject trafficspawn;
    private UnityEngine.SceneManagement.Scene scene;

    public string FullText;
    string dialogueName;
    public float delay;
    public TextMeshProUGUI TX;
    public GameObject pnl;


    //Character Settings 
    public GameObject[] Civilians;
    public GameObject[] DummyPosition;
    int dummypositioncharacter;
    int k, i;
    public GameObject[] Character;
    public GameObject[] position;
    public Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        // In FreeMode the activity index is forced to 0, so civiliasposition and Disable_Charcter
        // use the first civilian.
        if (PlayerPrefsManager.ModePref == "FreeMode")
        {
            PlayerPrefsManager.ActivityPref = 0;
        }

        SceneLoader.instance.Loading.SetActive(false);
        SceneLoader.instance.Scene.SetActive(true);

        // CharacterPref indexes CharactorSelect; the arrow is looked up among the chosen
        // character's children, so other characters' arrows are never targeted.
        Player = CharactorSelect[PlayerPrefsManager.CharacterPref];
        Player.SetActive(true);
        Arrow = Player.GetComponentInChildren<ArrowController>();
        PlayerCamera.playerCar = Player.transform;
        instance = this;
        Init();
        GetComponent<MyTimer>().enabled = false;
        CashText.text = sceneCash.ToString();

        dummypositioncharacter = PlayerPrefsManager.CharacterPref;
        Debug.Log(PlayerPrefsManager.CharacterPref);
        // GetDistance reads dummypositioncharacter, so it must run after that field is set.
        PlayerCamera.distance = GetDistance();
    }
    /// <summary>
    /// Chooses the camera distance by character index and mode, and for character 0 also sets
    /// height and field of view as a side effect. Example: character 3 in GamePlay gives 12.36;
    /// character 1 in either mode gives the default 6.
    /// </summary>
    private float GetDistance()
    {
        if (dummypositioncharacter == 3 && PlayerPrefsManager.ModePref == "FreeMode")
            return 7.37f;
        else if (dummypositioncharacter == 3 && PlayerPrefsManager.ModePref == "GamePlay")
            return 12.36f;
        else if (dummypositioncharacter == 0 && PlayerPrefsManager.ModePref == "FreeMode")
        {
            PlayerCamera.height = 1.1f;
            PlayerCamera.targetFieldOfView = 34;
            PlayerCamera.minimumFOV = 34;
            return 5;
        }
        else if (dummypositioncharacter == 0 && PlayerPrefsManager.ModePref == "GamePlay")
        {
            PlayerCamera.height = 3.54f;
            return 6;
        }

        return 6;
    }
    //>>Character Effect
    public void civiliasposition()
    {
        // The civilian for the current activity is parented to the slot of the chosen character
        // and snapped to its pose, so it then moves with the character.
        i = PlayerPrefsManager.ActivityPref;
        Civilians[i].transform.SetParent(DummyPosition[dummypositioncharacter].transform);
        Civilians[i].transform.SetPositionAndRotation(DummyPosition[dummypositioncharacter].transform.position, DummyPosition[dummypositioncharacter].transform.rotation);
        Civilians[i].SetActive(true);
    }
    /// <summary>
    /// OK reads rb, so this must run before OK is called.
    /// </summary>
    public void CharactereIsKinamatics()
    {
        rb = Player.GetComponent<Rigidbody>();
        rb.isKinematic = true;
    }
    public void Disable_Charcter()
    {
        i = PlayerPrefsManager.ActivityPref;
        Civilians[i].SetActive(false);
    }


    #region Dialouge box
    public void dialouge(string Fname,string des,string current)
    {
       StartCoroutine(texttobe(Fname,des,current));
    }

    /// <summary>
    /// Reveals the text one character per delay seconds, from the empty string (i = 0) up to the
    /// full text (i = Length). Example: "A B C" has length 5, so six strings are shown over six
    /// waits. dialogueName is kept for CompleteOnArrival.
    /// </summary>
    private System.Collections.IEnumerator texttobe(string firstname, string Destination,string currentText)
    {
        dialogueName = firstname;
        FullText = firstname +" "+ currentText +" "+ Destination;
        for (int i = 0; i <= FullText.Length; i++)
        {
            currentText = FullText.Substring(0, i);
            TX.text = currentText;
            yield return new WaitForSeconds(delay);
        }
    }
    #endregion
    public void OK()
    {
        pnl.SetActive(false);
        Controls.GetComponent<CanvasGroup>().alpha = 1;
        CompleteOnArrival();
        rb.isKinematic = false;
    }
    private void CompleteOnArrival()
    {
        // Only a dialogue whose first name is exactly "Thanks" ends the activity here.
        if (dialogueName == "Thanks")
            ActivityComplete();
    }



    public void ResetParkingSlider()
    { 
        ParkingSlider.value = 0;
    }

    public void SetArrowTarget(GameObject target)
    {
        Arrow.Target = target;
    }
    
    void Init()
    {
        ActivityManager.Instance.Init();
        SaveManager.Instance.Init();
    }



    //Game

    //>>on Activity Completed
    public void ActivityComplete()
    {
        winpanal.SetActive(true);
        // sceneCash adds up within the scene for the screen; CashPref gets the 200 just earned.
        sceneCash = sceneCash + 200;
        PlayerPrefsManager.CashPref = PlayerPrefsManager.CashPref + 200;
        CashText.text = sceneCash.ToString();
        // A new activity unlocks only when the highest unlocked one is finished and the cap of 9
        // is not reached. Example: activity 4 with 4 unlocked raises the count to 5; replaying
        // activity 2 leaves it unchanged.
        if (PlayerPrefsManager.ActivityPref == PlayerPrefsManager.UnlockedActivityPref && PlayerPrefsManager.UnlockedActivityPref < 9)
        {
            PlayerPrefsManager.UnlockedActivityPref++;
        }
        try { AddsCalling.Show_Rewarded_Ads(); } catch { }
        
    }

    //>>on Activity Completed2
    public void ActivityComplete2()
    {
        GetComponent<MyTimer>().enabled = false;
        sceneCash = sceneCash + 200;
        PlayerPrefsManager.CashPref = PlayerPrefsManager.CashPref + 200;
        CashText.text = sceneCash.ToString();
        // Advances the activity and wraps at 9: 7 becomes 8, while 8 becomes 9 and then 0. Init
        // then reruns the managers for the new index.
        if (PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.ActivityPref++;
            if (PlayerPrefsManager.ActivityPref == 9)
                PlayerPrefsManager.ActivityPref = 0;
        }
        Init();
    }

    //>>on Resume GamePlay
    public void Resume()
    {
        PausePana.SetActive(false);
        Time.timeScale = 1;
    }

    //>>on Activity Failed
    public void ActivityFailed()
    {
        GameOver.SetActive(true);
        try { AddsCalling.Show_Rewarded_Ads(); } catch { }
    }

    //>>on Panel Setting
    public void PausePanalSetting()
    {
        PausePana.SetActive(true);
        // A time scale of 0 also stalls the WaitForSeconds in texttobe until Resume sets it back
        // to 1.
        Time.timeScale = 0;
        try { AddsCalling.Show_Rewarded_Ads(); } catch { }
    }

    //>>on Setup Player Position And Rotation relative to dummyposition
    public void SetPlayerPositionAndRotation(GameObject DummyPosition)
    {
        Player.transform.SetPositionAndRotation(DummyPosition.transform.position, DummyPosition.transform.rotation);
    }


    //Events
    public void gameback()
    {
        option.SetActive(false);
    }

    public void GameStart()
    {
        // Time scale is restored first because a paused game may have left it at 0.
        Time.timeScale = 1;
        StartCoroutine(loadScene("Character_Selector"));
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // ModePref holds the gameplay scene name, the same names FreeMode and CareerMode load, so
        // the current scene is unloaded and loaded again.
        SceneLoader.instance.UnloadScene(PlayerPrefsManager.ModePref);
        SceneLoader.instance.LoadScene(PlayerPrefsManager.ModePref);
        try { AddsCalling.Show_Ads(); } catch { }
    }

    public void _option()
    {
        option.SetActive(true);
    }
    public void MainMenu()
    {
        SceneLoader.instance.UnloadScene(PlayerPrefsManager.ModePref);
        SceneLoader.instance.LoadScene("Main_Menu");
        try { AddsCalling.Show_Ads(); } catch { }
    }

    public void GetNextScene()
    {
        // Unlike ActivityComplete2, this stops at 9 rather than wrapping to 0.
        if (PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.ActivityPref++;
        }
        SceneLoader.instance.UnloadScene(PlayerPrefsManager.ModePref);
        SceneLoader.instance.LoadScene(PlayerPrefsManager.ModePref);
    }

    public void FreeMode()
    {
        StartCoroutine(loadScene("FreeMode"));
    }

    public void CareerMode()
    {
        StartCoroutine(loadScene("GamePlay"));
    }

    //loadscene
    IEnumerator loadScene(string sceneName)
    {
        loading.SetActive(true);
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // Progress is rescaled by 0.99 and clamped to 0..1, e.g. 0.45 shows as about 0.455.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }
}
