using UnityEngine;

/// <summary>
/// Shows the award popup that TimeManager asks for under the HEIBAO game type.
/// </summary>
public class HbUiManager : MonoBehaviour
{
    public enum HbUiType
    {
        None,
        Award2
    }

    public static HbUiManager Inter;

    public GameObject Award2;

    public HbUiType HBUiType
    {
        set
        {
            Award2.SetActive(value == HbUiType.Award2);
        }
    }

    void Awake()
    {
        Inter = this;
    }

    /// <summary>
    /// The popup's close button: hides Award2 and lets the game run on.
    /// </summary>
    public void CloseAward2()
    {
        HBUiType = HbUiType.None;
        Time.timeScale = 1;
    }
}
