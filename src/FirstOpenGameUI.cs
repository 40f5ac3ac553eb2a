/*
 * Plays an ad, still subject to the ad switch, the first time its scene starts in this run. It
 * does this by consuming the controller's first-open flag for the active scene's build index.
 */
using UnityEngine;

public class FirstOpenGameUI : MonoBehaviour
{
    [SerializeField]
    ExternalAndroidController.GameType gameType = ExternalAndroidController.GameType.SHENHEBAO;

    public void Start()
    {
        if (ExternalAndroidController.Inter.GetOnFirstOpenScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex))
        {
            ExternalAndroidController.Inter.ObAd();
            Debug.Log("Unity====" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "：场景下 播放广告");
        }
    }
}
