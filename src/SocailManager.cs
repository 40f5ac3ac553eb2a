using UnityEngine;
using UnityEngine.UI;

public class SocailManager : MonoBehaviour {

    public GameObject SoundOnBtn;

    public GameObject SoundOffBtn;

    public GameObject StartMenuScene;

    public GameObject ShopScene;

    public GameObject  levelSelectionScene;

    public GameObject loadingScene;

    // Use this for initialization
    void Start () {

        // GameManager.Scene is 0 for the start menu; restart and next level open the loading panel.
        StartMenuScene.SetActive (GameManager.Scene == 0);
        ShopScene.SetActive (false);
        levelSelectionScene.SetActive (false);
		loadingScene.SetActive (GameManager.Scene != 0);

        // Sound is on until the player saves a setting, and a saved mute is kept across launches.
        if (!PlayerPrefs.HasKey("SoundControll"))
            PlayerPrefs.SetInt("SoundControll", 1);

        if (PlayerPrefs.GetInt("SoundControll") == 0)

        {
			AudioListener.volume = 0;

        }

        else
        {

			AudioListener.volume = 1;

        }

        // Creates the cash key on first launch so later reads start at 0.
        if (PlayerPrefs.HasKey("playerCash"))
        {

        }
        else
        {

            PlayerPrefs.SetInt("playerCash", 0);
        }



		Time.timeScale = 1;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SoundOn()
    {
        SoundOnBtn.SetActive (false);

        SoundOffBtn.SetActive (true);

        PlayerPrefs.SetInt("SoundControll", 1);

		AudioListener.volume = 1;

        

    }

    public void SoundOff()
    {
        SoundOffBtn.SetActive(false);

        SoundOnBtn.SetActive(true);

        PlayerPrefs.SetInt("SoundControll", 0);

		AudioListener.volume = 0;

    }



    //raiting and feedback here

    public void openThisLink(string link)
    {

        Application.OpenURL(link);

    }

    public void gotoShop()
    {
        levelSelectionScene.SetActive (true);
        StartMenuScene.SetActive(false);

        // Skips the ad call for the SHENHEBAO game type.
        if (ExternalAndroidController.Inter.G_gameType != ExternalAndroidController.GameType.SHENHEBAO) {
            ExternalAndroidController.Inter.ObAd ();
        }

    }

    //here for getting user nave method
    public void getUserName(string yourname)
    {
        PlayerPrefs.SetString(
            "playerName"
            , yourname);
     }

    //quiting the app wqhile in startmenu scene
    public void quitGame()
    {
        Application.Quit();
    }

}
