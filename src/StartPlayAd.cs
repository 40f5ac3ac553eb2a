/*
 * Plays an ad when its scene starts unless the controller's type is SHENHEBAO; ObAd still checks
 * the ad switch.
 */
using UnityEngine;

public class StartPlayAd : MonoBehaviour
{
    void Start()
    {
        if (ExternalAndroidController.Inter.G_gameType != ExternalAndroidController.GameType.SHENHEBAO)
        {
            ExternalAndroidController.Inter.ObAd();

        }
    }
}
