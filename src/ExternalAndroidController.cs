/*
 * Connects the game to the Android activity for ad switches, ad and push-ad display, and payment
 * calls, through a lazily created singleton that survives scene loads. Init must run first. It
 * caches the activity in the static s_jo and reads the two integer switches from the Java side. It
 * then sizes the per-scene first-open flags from the build settings and starts the coroutines that
 * watch the AllScenes scene. Every other Java call goes through s_jo, so each of them needs Init
 * or AndroidSingle to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ExternalAndroidController : MonoBehaviour
{
    string CompanyName, ProductName;
    public enum GameType
    {
        Default,
        SHENHEBAO,  //nothing
        GUANGGAOBAO,  //ADONLY
        HEIBAO        //AD+NT
    }
    private static ExternalAndroidController inter = null;
    /// <summary>
    /// On first access this creates a GameObject, adds the component and keeps it across scene
    /// loads with DontDestroyOnLoad. Later accesses return the cached instance.
    /// </summary>
    public static ExternalAndroidController Inter
    {
        get
        {
            if (inter == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ExternalAndroidController";
                obj.AddComponent<ExternalAndroidController>();
                DontDestroyOnLoad(obj);
                inter = obj.GetComponent<ExternalAndroidController>();
            }
            return inter;
        }

    }
    [HideInInspector]
    public static AndroidJavaObject s_jo;

    GameType gameType;
    /// <summary>
    /// 计算黑包广告内容开关
    /// </summary>
    public GameType G_gameType
    {
        // The type is recomputed on each read from the two switches: 0/0 gives SHENHEBAO, 1/0
        // gives GUANGGAOBAO and 1/1 gives HEIBAO. Any other pair, such as 0/1, keeps whatever the
        // previous read left, which is Default if no read has matched yet.
        get
        {
            if (GetAdSwitch == 0 && GetHbSwitch == 0)
            {
                gameType = GameType.SHENHEBAO;
            }
            if (GetAdSwitch == 1 && GetHbSwitch == 0)
            {
                gameType = GameType.GUANGGAOBAO;
            }
            if (GetAdSwitch == 1 && GetHbSwitch == 1)
            {
                gameType = GameType.HEIBAO;
            }
            return gameType;
        }
    }

    #region odds section
    bool obAdOdds0;
    bool obAdOdds1;
    bool obAdOdds2;
    bool obAdOdds3;

    /// <summary>
    /// Each value is the chance out of ten that the matching ObOddsN read returns true. For
    /// example, odds2 = 2 passes on draws 1 and 2 of 1..10, which is 20%.
    /// </summary>
    [SerializeField]
    int odds0 = 2,
        odds1 = 1,
        odds2 = 2,
        odds3 = 3;

    /// <summary>
    /// 打开开关
    /// </summary>
    [HideInInspector]
    public bool ObOdds0
    {
        // Every read makes a new draw, so two reads in a row can disagree.
        get
        {
            obAdOdds0 = false;
            // Range with int arguments excludes the maximum, so this draws 1 to 10 inclusive. An
            // odds value of 0 never passes, and 10 or more always passes.
            int ran = UnityEngine.Random.Range(1, 10 + 1);
            if (ran <= odds0)
            {
                obAdOdds0 = true;
            }
            return obAdOdds0;
        }
    }
    [HideInInspector]
    /// <summary>
    /// 打开开关
    /// </summary>
    public bool ObOdds1
    {
        get
        {
            obAdOdds1 = false;
            int ran = UnityEngine.Random.Range(1, 10 + 1);
            if (ran <= odds1)
            {
                obAdOdds1 = true;
            }
            return obAdOdds1;
        }
    }
    /// <summary>
    /// 打开开关
    /// </summary>
    [HideInInspector]
    public bool ObOdds2
    {
        get
        {
            obAdOdds2 = false;
            int ran = UnityEngine.Random.Range(1, 10 + 1);
            if (ran <= odds2)
            {
                obAdOdds2 = true;
            }
            return obAdOdds2;
        }
    }
    /// <summary>
    /// 打开开关
    /// </summary>
    [HideInInspector]
    public bool ObOdds3
    {
        get
        {
            obAdOdds3 = false;
            int ran = UnityEngine.Random.Range(1, 10 + 1);
            if (ran <= odds3)
            {
                obAdOdds3 = true;
            }
            return obAdOdds3;
        }
    }
    #endregion


    /// <summary>
    /// Starts at 1 until Init replaces it with the value reported by the Java side.
    /// </summary>
    int AdSwitch = 1;    //广告开关
    public int SetAdSwitch
    {
        set
        {
            AdSwitch = value;
        }
    }
    public int GetAdSwitch
    {
        get
        {
            return AdSwitch;
        }
    }


    int HbSwitch = 0;    //黑包开关
    public int SetHbSwitch
    {
        set
        {
            HbSwitch = value;
            
        }
    }
    public int GetHbSwitch
    {
        get
        {
            return HbSwitch;
        }
    }

    #region init
    /// <summary>
    /// 初始化 获取设置
    /// </summary>
    public void Init()
    {
        // Must come first because both switch reads below go through s_jo.
        AndroidSingle();
        //限定广告开关
        SetAdSwitch = s_jo.CallStatic<int>("AdSwitch", string.Empty);
        Debug.Log("=========AdSwitch:广告内容开关" + AdSwitch);

        SetHbSwitch = s_jo.CallStatic<int>("HbSwitch", string.Empty);
        Debug.Log("=========HbSwitch:广告内容开关" + HbSwitch);
        Debug.Log("Unity====开关值_ AD：" + GetAdSwitch + "；HB：" + GetHbSwitch);

        // Adds one flag per scene in the build, indexed by build index, each starting true to mean
        // not yet opened. GetOnFirstOpenScene reads and clears these flags.
        for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings; i++)
        {
            OnFirstOpenScenes.Add(true);
        }

        StartCoroutine(TestFirstOpen());

        // G_gameType is read only after both switches are set, so a 0/0 pair never starts the
        // push-ad loop.
        if (G_gameType != GameType.SHENHEBAO)   //不是审核包
        {
            StartCoroutine(NTController());
        }
    }

    const string SceneName = "AllScenes";
    public bool FirstOpenGame;
    /// <summary>
    /// Holds FirstOpenGame true from Init until one second after AllScenes first becomes active. It
    /// checks the active scene once per frame.
    /// </summary>
    IEnumerator TestFirstOpen()
    {
        FirstOpenGame = true;
        while (true)
        {
            yield return 0;
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == SceneName)
            {
                break;
            }
        }
        yield return new WaitForSeconds(1);
        FirstOpenGame = false;
        Debug.Log(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "===第一次运行完毕===");
    }
    /// <summary>
    /// Polls the active scene every 0.2 seconds and acts only on changes: entering AllScenes calls
    /// OBNT once and leaving it calls CLNT once. isOn tracks which call was last made, so the Java
    /// side is not called on every poll. The loop has no exit, so it lasts as long as the
    /// persistent object.
    /// </summary>
    IEnumerator NTController()
    {
        bool isOn = true;
        while (true)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == SceneName)
            {
                if (isOn)
                {
                    OBNT();
                    isOn = false;
                }
            }
            else
            {
                if (!isOn)
                {
                    CLNT();
                    isOn = true;
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// 打开广告
    /// </summary>
    public void ObAd()
    {
        // Only the ad switch gates this call; the push-ad switch plays no part here.
        if (GetAdSwitch == 1)
        {
            Debug.Log("=========广告内容开启");
            s_jo.CallStatic("PlayAd", "0");
        }
    }

    /// <summary>
    /// 外部调单
    /// </summary>
    /// <param name="i"></param>
    public void OBLB(string i)
    {
        
        // The item string goes straight to the Java payment call. ShopUIManager sends "0", "1" and
        // "2" here and handles the same codes in CallBackKAC.
        s_jo.CallStatic("offical_pay", i);
    }

    /// <summary>
    /// 确认调单
    /// </summary>
    /// <param name="i"></param>
    public void OBQR(string i)
    {
        Debug.Log("Unity=========确认调单");
        s_jo.CallStatic("readly_pay", i);
    }

    /// <summary>
    /// 展示内推
    /// </summary>
    public void OBNT()
    {
        Debug.Log("Unity=========展示内推");
        s_jo.CallStatic("showPushAd");
    }
    /// <summary>
    /// 关闭内推
    /// </summary>
    public void CLNT()
    {
        Debug.Log("Unity=========关闭内推");
        s_jo.CallStatic("hidePushAd");
    }


    /// <summary>
    /// ***每日程序是否发生变化
    /// </summary>
    /// <returns></returns>
    public static bool isNewDay()
    {
        // Keeps a growing '/'-joined list of long date strings under AllDay. It returns true and
        // appends today only on the first call of each day. ToLongDateString follows the device
        // culture, so the stored text and the Contains match depend on it.
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            string t = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", t + '/' + DateTime.Now.ToLongDateString());
            return true;
        }
        return false;
    }

    #region 循环触发
    public List<bool> OnFirstOpenScenes = new List<bool>();
    /// <summary>
    /// 场景第一次运行
    /// </summary>
    /// <param name="Count"></param>
    public bool GetOnFirstOpenScene(int Count)
    {
        // The flag is consumed only when Count is the active scene's build index: the first such
        // call returns true and clears it, and later calls return false. For any other index the
        // flag is returned unchanged. Count must lie within the list built by Init, or the indexer
        // throws.
        if (Count == UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
        {
            if (OnFirstOpenScenes[Count])
            {
                OnFirstOpenScenes[Count] = false;
                Debug.Log("Unity==场景首次运行");
                return true;
            }
            Debug.Log("Unity==场景场景已经运行");
            return false;
        }
        Debug.Log("Unity==场景编号不匹配");
        return OnFirstOpenScenes[Count];
    }
    #endregion
    #endregion

    #region andirod
    public void AndroidSingle()
    {
        // Fetches UnityPlayer.currentActivity once and caches it in s_jo. On failure it only logs,
        // and s_jo stays null, so the next call tries again.
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }
    }
    #endregion
}
