/*
 * Runs the level countdown. Awake sets the static maxTime from levelTimes[currentLevel] and keeps
 * the starting value in levelTime. While isTimerPaused is false, Update subtracts scaled frame
 * time and shows the result as hh:mm:ss. Under 60 seconds, if the ShopUIManager flag is set, it
 * freezes time and messages the "KAC" object. At zero or below it calls GameManager.timesUpNow.
 * GameManager pauses and resumes the countdown through the static flag and reads the star grade at
 * completion.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

    public CymeVoStudio mCymeVo;

    public GameManager mGameManager;

    [SerializeField]
	public static float maxTime = 120;

    public Text timeText;

    /// <summary>
    /// Starts paused, so nothing counts down until GameManager.hideObjective clears the flag.
    /// </summary>
    public static bool isTimerPaused = true;

    private float levelTime;

    void Awake()
    {

        maxTime = mCymeVo.levelTimes[PlayerPositionManager.currentLevel];
        levelTime = maxTime;

    }


    void Start()
    {
        if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO) {
            // In the HEIBAO game type, the coroutine waits 15 scaled seconds, so pauses delay it,
            // then sets HbUiManager's type and freezes time.
            StartCoroutine (Deng15sGetHbUI());
        }
    }


    IEnumerator Deng15sGetHbUI()
    {
        yield return new WaitForSeconds (15);
        HbUiManager.Inter.HBUiType = HbUiManager.HbUiType.Award2;
        Time.timeScale = 0;
    }


    public void updatePlayerCash(int cashEarnd)
    {
        GameManager.PLAYER_CASH += cashEarnd;
        PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);

    }

    public void setPlayerCash()
    {
    }


    // Update is called once per frame
    void Update()
    {

        if (!isTimerPaused)
        {


            maxTime -= Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Q))
            {
                // Pressing Q removes 60 seconds.
                maxTime -= 60;

            }

            timeText.text = timeFormater(maxTime);
            if (maxTime < 60 && ShopUIManager.IsOnCloseAddTime)
            {
                Time.timeScale = 0;
                GameObject.Find("KAC").SendMessage("OpenKAC1");
            }

            if (maxTime <= 0)
            {
                mGameManager.timesUpNow();
                timeText.text = "时间到";
            }

        }
    }

    //methods to deside stars

    public int givingStars()
    {
        int num = 0;
        // With levelTime 120: more than 60 left gives 3, more than 20 up to 60 gives 2, and 20 or
        // less gives 1. When levelTime / 2 is 20 or less, the 2-star band is empty.
        if (maxTime > (levelTime / 2))
        {

            num = 3;

        }
        else if (maxTime <= (levelTime / 2) && maxTime > 20)
        {

            num = 2;

        }
        else
        {

            num = 1;

        }
        return num;

    }

    string timeFormater(float time)
    {

        TimeSpan span = TimeSpan.FromSeconds(time);

        // For example, 125.7 seconds gives a TimeSpan of 2 minutes 5.7 seconds and shows
        // "00:02:05".
        return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);

    }
}
