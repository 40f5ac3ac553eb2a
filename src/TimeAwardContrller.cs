/*
 * Static button handlers that resume normal time, one of them first adding 60 seconds to
 * TimeManager.maxTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeAwardContrller : MonoBehaviour
{

    public static void PayAddTimeBtn()
    {
        TimeManager.maxTime += 60f;
        Time.timeScale = 1;
    }
    public static void NotAddTimeBtn()
    {
        Time.timeScale = 1;
    }
}
