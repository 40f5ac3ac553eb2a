/*
 * A lazily created persistent singleton that counts scaled play time in a static total and logs it
 * when T is pressed. It also offers a coroutine that plays an ad every 30 seconds.
 */
using UnityEngine;
using System.Collections;
 

public class GameTimeController : MonoBehaviour
{
    static GameTimeController inter;
    public static GameTimeController Inter
    {
        get
        {
            if (inter == null)
            {
                GameObject obj = new GameObject();
                obj.name = "GameTimeController";
                obj.AddComponent<GameTimeController>();
                DontDestroyOnLoad(obj);
                inter = obj.GetComponent<GameTimeController>();
            }
            return inter;
        }

    }

    /// <summary>
    /// The total accumulates Time.deltaTime, so it stops growing while timeScale is 0.
    /// </summary>
    static double time = 0;
    public static double _Time { get { return time; } }
    public void Init()
    {
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            Debug.Log("运行时间：" + time);
        }
        time += Time.deltaTime;
    }

    /// <summary>
    /// Callers must start this with StartCoroutine. It sums deltaTime and, each time the sum
    /// reaches 30, resets it to 0 and calls ObAd, so pauses at timeScale 0 delay the next ad.
    /// </summary>
    public IEnumerator EveryAdTime30s()
    {
        for (float i = 0; ; )
        {
            yield return null;
            if (i >= 30)
            {
                i = 0;
                ExternalAndroidController.Inter.ObAd();
            }
            i += Time.deltaTime;
        }
    }
}
