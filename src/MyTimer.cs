using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MyTimer : MonoBehaviour
{
    private float textCount = 10f;
    public TextMeshProUGUI timerText;
    [HideInInspector]
    public int level;
    public float[] LevelTimes;
    bool setval;
    public string timetxt;
    float maxValue;
    private GameManager _gameManager;

    private void OnEnable()
    {
        _gameManager = GameManager.instance;
        // The stored "Activity" int indexes LevelTimes and must be below its length.
        level = PlayerPrefs.GetInt("Activity");
        textCount = LevelTimes[level];
        maxValue = textCount;
        timerText.color = Color.yellow;
        
    }
   
    public void SetTaskTime(float time)
    {
        maxValue = time;
        timetxt = time.ToString();
        textCount = time;
    }

    void Update()
    {
        
        
        timetxt = textCount.ToString();
        textCount -= Time.deltaTime;

        // Shows the time rounded to whole seconds as minutes and unpadded seconds: 75.6 shows
        // "1:16", 65 shows "1:5" and 119.7 shows "2:0".
        string minutes = (Mathf.RoundToInt(textCount) / (60)).ToString();
        string seconds = (Mathf.RoundToInt(textCount) % 60).ToString();


        timerText.text = textCount.ToString("f0");
        timerText.text = minutes + ":" + seconds;
        // Below 10 seconds the text turns red.
        if (textCount < 10)
        {
            timerText.color = Color.red;
        }
        if (textCount <= 0)
        {
            timerText.text = "0:0";
            checkTime();

        }


    }

    public void checkTime()
    {
        {
            // Update calls this every frame once time is up, so setval limits ActivityFailed to
            // one call.
            if (!setval)
            {
                setval = true;
                GameManager.instance.ActivityFailed();
            }


        }
    }
    void resetcolor()
    {
        timerText.color = Color.yellow;
    }



}
