/*
 * Manages three purchase panels and their shared backdrop. Start closes them and sends the confirm
 * call through OBQR. In the menu scene it also shows the unlock icon and opens KAC2, unless all
 * levels are unlocked or the type is SHENHEBAO. Buttons send pay codes through KACPay0-2, and
 * CallBackKAC takes the same code back to grant the reward and close every panel.
 */
using UnityEngine;

public class ShopUIManager : MonoBehaviour
{
    public enum ScenesTag
    {
        meun, game
    }
    public GameManager mGameManager;
    public LevelLockManager mLevelLockManager;
    public enum ShopUITag : int
    {
        KAC0, KAC1, KAC2,
        /// <summary>
        /// AllCloce has no case in OpenKACUi, so passing it only shows the backdrop.
        /// </summary>
        AllCloce = 9
    }
    public GameObject KAC0, KAC1, KAC2;
    public GameObject[] icon;
    public GameObject bg;
    /// <summary>
    /// Reset to true on every Start and cleared by CloseKAC1. It is static so other scripts can see
    /// it without a reference.
    /// </summary>
    public static bool IsOnCloseAddTime = true;
    public ScenesTag S_Tag;
    // Use this for initialization
    void Start()
    {
        IsOnCloseAddTime = true;
        ExternalAndroidController.Inter.OBQR("0");
        CloseAllWindos();
        if (S_Tag == ScenesTag.meun)
        {
            // Either the global flag or all nine per-level keys hides the icon. GetInt returns 0
            // for a missing key, so a fresh install counts as locked.
            if (PlayerPrefs.GetInt("UnlockAllLevel") == 1)
            {
                icon[0].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("levelTwo") == 1 && PlayerPrefs.GetInt("levelThere") == 1
                && PlayerPrefs.GetInt("levelFour") == 1 && PlayerPrefs.GetInt("levelFive") == 1
                && PlayerPrefs.GetInt("levelSix") == 1 && PlayerPrefs.GetInt("levelSeven") == 1
                && PlayerPrefs.GetInt("levelEight") == 1 && PlayerPrefs.GetInt("levelNine") == 1
                && PlayerPrefs.GetInt("levelTen") == 1)
            {
                icon[0].SetActive(false);
            }
            else
            {
                icon[0].SetActive(true);
                if (ExternalAndroidController.Inter.G_gameType != ExternalAndroidController.GameType.SHENHEBAO)
                {
                    OpenKACUi(ShopUITag.KAC2);
                }
            }
        }
    }

    /// <summary>
    /// Each reference is null-checked, so scenes that lack some panels can still call this.
    /// </summary>
    public void CloseAllWindos()
    {
        if (KAC0)
        {
            KAC0.SetActive(false);
        }
        if (KAC1)
        {
            KAC1.SetActive(false);
        }
        if (KAC2)
        {
            KAC2.SetActive(false);
        }
        if (bg)
        {
            bg.SetActive(false);
        }
    }

    public void OpenKAC2()
    {
        OpenKACUi(ShopUITag.KAC2);
    }

    public void OpenKAC1()
    {
        OpenKACUi(ShopUITag.KAC1);
    }
    public void OpenKAC0()
    {
        OpenKACUi(ShopUITag.KAC0);
        // The game runs at a tenth of normal speed while the revive panel is open. ReviveGame sets
        // it back to 1 when the "0" callback arrives.
        Time.timeScale = 0.1f;
    }
    public void CloseKAC0()
    {
        mGameManager.levelFailed();
    }

    public void CloseKAC1()
    {
        Time.timeScale = 1;
        IsOnCloseAddTime = false;
    }

    public void OpenKACUi(ShopUITag tag)
    {
        // Unlike CloseAllWindos, this does not null-check, so bg and the requested panel must be
        // assigned.
        bg.SetActive(true);
        switch (tag)
        {
            case ShopUITag.KAC0:
                {
                    KAC0.SetActive(true);
                }
                break;
            case ShopUITag.KAC1:
                {
                    KAC1.SetActive(true);
                }
                break;
            case ShopUITag.KAC2:
                {
                    KAC2.SetActive(true);
                }
                break;
        }
    }

    public void KACPay0()
    {
        ExternalAndroidController.Inter.OBLB("0");
    }
    public void KACPay1()
    {
        ExternalAndroidController.Inter.OBLB("1");
    }
    public void KACPay2()
    {
        ExternalAndroidController.Inter.OBLB("2");
    }


    /// <summary>
    /// The codes match KACPay0-2. "0" revives through LoadingPoint.Inter, "1" adds 60 seconds
    /// through TimeAwardContrller, and "2" unlocks every level and reloads the scene. Unknown codes
    /// only close the panels.
    /// </summary>
    public void CallBackKAC(string i)
    {
        switch (i)
        {
            case "0":
                {
                    LoadingPoint.Inter.ReviveGame();
                }
                break;
            case "1":
                {
                    TimeAwardContrller.PayAddTimeBtn();
                }
                break;
            case "2":
                {
                    mLevelLockManager.lockUnlock();
                    PlayerPrefs.SetInt("UnlockAllLevel", 1);
                    _GetAllLevel.UnlockAllLevel();
                    icon[0].SetActive(false);
                    // Reloading the active scene runs Start again, which now hides the icon
                    // because UnlockAllLevel is 1.
                    UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                }
                break;
            default:
                break;
        }
        // This still runs after the reload request, because SceneManager.LoadScene completes the
        // load at the next frame.
        CloseAllWindos();
    }


}
