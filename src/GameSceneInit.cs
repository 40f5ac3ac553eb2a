/*
 * Runs the loading screen. After OpenTime seconds it starts loading build scene 1 in the
 * background and then initialises both persistent controllers, while Update moves the slider
 * toward the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneInit : MonoBehaviour
{
    AsyncOperation async;

    public static string loadSceneName = "AllScenes";

    [SerializeField]
    Slider slider;
    float sliderValue;
    [SerializeField]
    float OpenTime;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartCont());
    }

    IEnumerator StartCont()
    {
        // Resets the time scale in case an earlier scene left the game paused or slowed, since the
        // scaled WaitForSeconds below depends on it.
        Time.timeScale = 1f;
        if (slider != null)
        {
            slider.value = 0;
        }
        yield return new WaitForSeconds(OpenTime);
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        ExternalAndroidController.Inter.Init();
        GameTimeController.Inter.Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (async != null)
        {
            sliderValue = async.progress;
        }
        if (slider != null)
        {
            // The bar jumps to the real progress when that is ahead. Otherwise it creeps up by
            // half a unit per second, so it keeps moving while progress stalls.
            if (sliderValue > slider.value)
            {
                slider.value = sliderValue;
            }
            else
            {
                slider.value += 0.5f * Time.deltaTime;
            }
        }
    }

    public static void LoadScene(string sceneName)
    {
        // Stores the requested name in the static field before the synchronous load so other code
        // can read which scene was asked for.
        loadSceneName = sceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }
}
