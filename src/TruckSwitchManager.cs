/*
 * Sets up the gameplay truck and its control buttons. Start keeps the truck chosen in the shop (0
 * is p1, 1 is p3, 2 is p4), destroys the other two, hides the 4x button and enables CarCam. The
 * control-mode methods each leave one of the streeing, btns and tlit objects active. changePower
 * and toggleControls flip a private bool and show one button or control group of a pair.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour {

    private float defaultEngineTourque;
    private float defaultEngineRPM;
    private float defaultTruckSpeed;

    private float addedEngineTourque;
    private float addedEngineRPM;
    private float addedTruckSpeed;

    public GameObject btn6x;
    public GameObject btn4x;

    public GameObject CarCam;

    public GameObject p1;
    public GameObject p3;
    public GameObject p4;

    public GameObject streeing;
    public GameObject btns;
    public GameObject tlit;

    /// <summary>
    /// Written by SelectionManager.vehiclesSelection. Being static, it keeps its value across scene
    /// loads.
    /// </summary>
    public static int SELECTED_TRUCK = 0;

    bool isPoweredUP;
    bool isStreering;


    void Awake()
    {
    }

    void Start()
    {

        switchManager(SELECTED_TRUCK);

        btn4x.SetActive(false);

        CarCam.SetActive(true);

        addedEngineTourque = defaultEngineTourque + 3000;
        addedEngineRPM = defaultEngineRPM + 4000;

    }

    public void switchManager(int levelNumber)
    {

        // A value outside 0 to 2 matches no case, so all three trucks stay as they are in the
        // scene.
        switch (levelNumber)
        {

            case 0:

                nowInP1();

                break;
            case 1:
                nowInP3();

                break;

            case 2:
                nowInP4();
                break;

        }


    }

    void nowInP1()
    {
        p1.SetActive(true);
        // Destroying the unchosen trucks means no later call can switch to them in this scene.
        Destroy(p3);
        Destroy(p4);

    }

    void nowInP3()
    {

        p3.SetActive(true);
        Destroy(p1);
        Destroy(p4);

    }

    void nowInP4()
    {
        p4.SetActive(true);
        Destroy(p1);
        Destroy(p3);

    }


    public void useStreeingNow()
    {

        streeing.SetActive(false);
        btns.SetActive(false);
        tlit.SetActive(true);

    }
    public void useBTNnow()
    {
        streeing.SetActive(true);
        btns.SetActive(false);
        tlit.SetActive(false);


    }
    public void useTiltNow()
    {
        streeing.SetActive(false);
        btns.SetActive(true);
        tlit.SetActive(false);

    }

    public void toggleGear()
    {

    }


    public void changePower()
    {

        // isPoweredUP starts false, so the first call shows 4x and hides 6x. This follows Start,
        // which hides the 4x button.
        isPoweredUP = !isPoweredUP;

        if (isPoweredUP)
        {

        }
        else if (!isPoweredUP)
        {

        }

        btn6x.SetActive(!isPoweredUP);
        btn4x.SetActive(isPoweredUP);


    }


    public void toggleControls()
    {

        // The first call makes isStreering true, which hides streeing and shows btns. tlit is left
        // untouched.
        isStreering = !isStreering;

        if (isStreering)
        {

        }
        else if (!isStreering)
        {

        }

        streeing.SetActive(!isStreering);
        btns.SetActive(isStreering);
    }

}
