/*
 * Drives the level-select screen. Awake reads the unlock flags for levels two to ten and the saved
 * star counts for all ten levels from the PlayerPrefs keys that GameManager writes. Start copies
 * the flags in order into levelLocks. It then disables each locked button, removes the second
 * child of each unlocked one, and turns on the earned star icons. startLevel stores the chosen
 * index in PlayerPositionManager.currentLevel and swaps this panel for the loading panel, which
 * starts the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLockManager : MonoBehaviour
{


    //keeping levels lock here

    public GameObject[] OnStarsLevelOne;

    /// <summary>
    /// Each array needs at least as many icons as the highest star count saved for its level, which
    /// is three.
    /// </summary>
    public GameObject[] OnStarsLevelTwo;
    public GameObject[] OnStarsLevelThree;
    public GameObject[] OnStarsLevelFour;
    public GameObject[] OnStarsLevelFive;
    public GameObject[] OnStarsLevelSix;
    public GameObject[] OnStarsLevelSeven;
    public GameObject[] OnStarsLevelEight;
    public GameObject[] OnStarsLevelNine;
    public GameObject[] OnStarsLevelTen;

    int levelOneStars;

    int levelTwoStars;
    int levelThreeStars;
    int levelFourStars;
    int levelFiveStars;
    int levelSixStars;
    int levelSevenStars;
    int levelEightStars;
    int levelNineStars;
    int levelTenStars;
    //here we are saving our levels locks
    private int[] levelLocks = new int[9];

    /// <summary>
    /// A value of 0 means locked, and any other value means unlocked. 0 is also what GetInt returns
    /// for a key that was never written.
    /// </summary>
    private int levelTwo;
    private int levelThere;
    private int levelFour;
    private int levelFive;
    private int levelSix;
    private int levelSeven;
    private int levelEight;
    private int levelNine;
    private int levelTen;

    //this refrece to the buttons to lock them
    public GameObject[] buttons;

    //this refrence to other scenes in LevelSelection
    public GameObject loadingScene;
    public GameObject levelSelectionScene, StartMenuScene;

    void Awake()
    {
        levelTwo = PlayerPrefs.GetInt("levelTwo");

        levelThere = PlayerPrefs.GetInt("levelThere");

        levelFour = PlayerPrefs.GetInt("levelFour");

        levelFive = PlayerPrefs.GetInt("levelFive");

        levelSix = PlayerPrefs.GetInt("levelSix");

        levelSeven = PlayerPrefs.GetInt("levelSeven");

        levelEight = PlayerPrefs.GetInt("levelEight");

        levelNine = PlayerPrefs.GetInt("levelNine");

        levelTen = PlayerPrefs.GetInt("levelTen");
        //the starts details to show on the levels 
        gettingStarValues();

    }

    void Start()
    {

        // Slot i holds the flag for level i + 2, so buttons[i] must be the button for that level.
        // Level one has no slot and is never locked here.
        levelLocks[0] = levelTwo;

        

        levelLocks[1] = levelThere;

       

        levelLocks[2] = levelFour;

      

        levelLocks[3] = levelFive;

      

        levelLocks[4] = levelSix;

        

        levelLocks[5] = levelSeven;

       

        levelLocks[6] = levelEight;

       

        levelLocks[7] = levelNine;

        

        levelLocks[8] = levelTen;

        lockUnlock();

        allLevelStars();


    }

    public void lockUnlock()
    {
        // A locked button stays visible but cannot be pressed. An unlocked one loses child index
        // 1, so each button needs at least two children.
        for (int i = 0; i < levelLocks.Length; i++)
        {

            int num = levelLocks[i]; 

			if(num==0){

				Debug.Log ("value of num is now  "+ num);
				
				buttons [i].transform.GetComponent<Button> ().interactable = false;

			}
			else {

				Destroy (buttons [i].transform.GetChild (1).gameObject);

				
			} 
		
        }

    }

    /// <summary>
    /// levelNumber is the zero-based index that GameManager, TimeManager and PlayerPositionManager
    /// read after the gameplay scene loads.
    /// </summary>
    public void startLevel(int levelNumber)
    {
        PlayerPositionManager.currentLevel = levelNumber;
		loadingScene.SetActive (true);
		levelSelectionScene.SetActive (false);

    }


    public void backToMain()
    {
		levelSelectionScene.SetActive (false);
		StartMenuScene.SetActive (true);

    }

    //Getting star values here

    void gettingStarValues()
    {

        levelOneStars = PlayerPrefs.GetInt("levelOneStars");
        Debug.Log(levelOneStars + " This is we get from Prefs for stars");
        levelTwoStars = PlayerPrefs.GetInt("levelTwoStars");
        levelThreeStars = PlayerPrefs.GetInt("levelThreeStars");
        levelFourStars = PlayerPrefs.GetInt("levelFourStars");
        levelFiveStars = PlayerPrefs.GetInt("levelFiveStars");
        levelSixStars = PlayerPrefs.GetInt("levelSixStars");
        levelSevenStars = PlayerPrefs.GetInt("levelSevenStars");
        levelEightStars = PlayerPrefs.GetInt("levelEightStars");
        levelNineStars = PlayerPrefs.GetInt("levelNineStars");
        levelTenStars = PlayerPrefs.GetInt("levelTenStars");

    }

    //this will call specific level to spwan on stars.

    void allLevelStars()
    {

        starRecieved(OnStarsLevelOne, levelOneStars);
        starRecieved(OnStarsLevelTwo, levelTwoStars);
        starRecieved(OnStarsLevelThree, levelThreeStars);
        starRecieved(OnStarsLevelFour, levelFourStars);
        starRecieved(OnStarsLevelFive, levelFiveStars);
        starRecieved(OnStarsLevelSix, levelSixStars);
        starRecieved(OnStarsLevelSeven, levelSevenStars);
        starRecieved(OnStarsLevelEight, levelEightStars);
        starRecieved(OnStarsLevelNine, levelNineStars);
        starRecieved(OnStarsLevelTen, levelTenStars);

    }

    /// <summary>
    /// Turns on the first number icons in order. A level with 0 stars shows none.
    /// </summary>
    public void starRecieved(GameObject[] OnStarsArray, int number)
    {

        for (int i = 0; i < number; i++)
        {
            OnStarsArray[i].SetActive(true);
        }

    }


    /// <summary>
    /// GameManager.Scene keeps its last value, so SocailManager picks the panel shown after this
    /// reload from that value.
    /// </summary>
    public void backToShop()
    {
        Application.LoadLevel("AllScenes");
    }


}
