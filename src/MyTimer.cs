/*
 * Counts down the current activity's time limit and fails the activity when it runs out. OnEnable
 * takes the limit from LevelTimes at the index stored under the Activity PlayerPrefs key, and
 * SetTaskTime can replace it later. Update subtracts each frame's time and shows minutes and
 * seconds. It turns the text red below 10 seconds, and at zero or below it shows 0:0 and calls
 * checkTime.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MyTimer : MonoBehaviour
{
    private float timeLeft = 10f;
    public TextMeshProUGUI timerText;
    [HideInInspector]
    public int level;
    public float[] LevelTimes;
    bool failureReported;
    public string timetxt;
    float maxValue;
    private GameManager _gameManager;

    private void OnEnable()
    {
        _gameManager = GameManager.instance;
        level = PlayerPrefs.GetInt("Activity");
        // PlayerPrefs.GetInt gives 0 when Activity was never saved, so LevelTimes needs an entry
        // for index 0 and for every saved value.
        timeLeft = LevelTimes[level];
        maxValue = timeLeft;
        timerText.color = Color.yellow;
        
    }
   
    public void SetTaskTime(float time)
    {
        maxValue = time;
        timetxt = time.ToString();
        timeLeft = time;
    }

    void Update()
    {
        
        
        timetxt = timeLeft.ToString();
        timeLeft -= Time.deltaTime;

        // Shows the time rounded to whole seconds as minutes and unpadded seconds: 75.6 shows
        // "1:16", 65 shows "1:5" and 119.7 shows "2:0".
        string minutes = (Mathf.RoundToInt(timeLeft) / 60).ToString();
        string seconds = (Mathf.RoundToInt(timeLeft) % 60).ToString();


        timerText.text = timeLeft.ToString("f0");
        timerText.text = minutes + ":" + seconds;
        if (timeLeft < 10)
        {
            timerText.color = Color.red;
        }
        if (timeLeft <= 0)
        {
            timerText.text = "0:0";
            checkTime();

        }


    }

    public void checkTime()
    {
        // Update calls this every frame once time is up, so failureReported limits ActivityFailed
        // to one call.
        if (!failureReported)
        {
            failureReported = true;
            GameManager.instance.ActivityFailed();
        }
    }
    void resetcolor()
    {
        timerText.color = Color.yellow;
    }



}
