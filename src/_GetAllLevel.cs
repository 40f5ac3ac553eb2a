/*
 * Sets the nine level keys, from levelTwo to levelTen, to 1 in PlayerPrefs. This happens on Start
 * of any object carrying the component and when ShopUIManager handles code "2", which reads the
 * same keys.
 */
using UnityEngine;

public class _GetAllLevel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        UnlockAllLevel();
    }

    public static void UnlockAllLevel()
    {
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.SetInt("levelThere", 1);
        PlayerPrefs.SetInt("levelFour", 1);
        PlayerPrefs.SetInt("levelFive", 1);
        PlayerPrefs.SetInt("levelSix", 1);
        PlayerPrefs.SetInt("levelSeven", 1);
        PlayerPrefs.SetInt("levelEight", 1);
        PlayerPrefs.SetInt("levelNine", 1);
        PlayerPrefs.SetInt("levelTen", 1);
    }

}
