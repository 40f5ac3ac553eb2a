/*
 * Runs one level inside the "AllScenes" scene. Awake clears every menu, resets the time scale and
 * fills the objective text from the static PlayerPositionManager.currentLevel. Start loads the
 * saved cash, then freezes play behind the objective panel until readForGame. Pause, failure and
 * time-up slow time to 0.1 rather than stopping it, and the static TimeManager.isTimerPaused flag
 * halts the countdown. levelComplete pays the level's cash, grades stars through
 * TimeManager.givingStars, and writes stars and the next level's unlock flag to PlayerPrefs.
 * Restart, next level and main menu set the static Scene value, then reload "AllScenes" so the
 * menu script can choose its panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    //handling audio here
    public CymeVoStudio mCymeVo;
    public AudioSource mAudioSource;
    public AudioClip bgMusic;

    //the stars counter
    private int starsRecieved;

    //this is for showing stars in game
    public GameObject[] onStars;

    //this is for handling time and cash here
    public TimeManager mTimeManager;

    //removing banner 
    public static int isBannerCalled;

    //checking if player has reached to Position or Not
    private bool isPlayerReached;

    public PlayerPositionManager mPlayerPosManager;

    //text for earned cash in complete menu
    public Text cashEarn;
    /// <summary>
    /// Read by SocailManager.Start after "AllScenes" reloads: 0 shows the start menu, any other
    /// value the loading panel. Restart sets 1, next level 2, main menu 0.
    /// </summary>
    public static int Scene;
    //saving main cash in game
    public static int PLAYER_CASH;

    //pause and play game here
    public GameObject pauseMenu;

    //here handling level failure and complete menus here
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;

    public GameObject timesUp;

    //handling game objectives
    public GameObject objectiveMenu;
    public Text objText;


    //Handling setting Manu
    public GameObject SettingManu, MusicOffBtn, MusicOnBtn, SoundOnBtn, SoundOffBtn, backgroundMusic;
    /// <summary>
    /// Marker objects for the quality buttons. Low and High are shown or hidden, while Medium is
    /// marked by recolouring the button images.
    /// </summary>
    public GameObject Low, Medium, High;
    // Use this for initialization
    void Awake()
    {
        // Time.timeScale is global and outlives scene loads, so a restart after a failure would
        // otherwise begin at 0.1.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        isPlayerReached = false;
        // Runs in Awake so the objective text is set before Start opens the panel. currentLevel
        // was already set by level selection or nextLevel.
        objectiveSetter (PlayerPositionManager.currentLevel);

    }
    void Start () {
        // GetInt returns 0 when the key is missing, so a first run starts with no cash.
        PLAYER_CASH = PlayerPrefs.GetInt ("playerCash");
       
        // Every star starts hidden, so levelComplete only has to turn on the earned ones.
        hideOnStars ();
        showObjectives ();
        mAudioSource.clip = bgMusic;
        mAudioSource.Play ();

    }

    public void SoundOn ()
    {
        SoundOnBtn.SetActive (false);
        SoundOffBtn.SetActive (true);
        // Writes the same key that the start menu reads at launch, so a mute set in gameplay lasts
        // into later sessions.
        PlayerPrefs.SetInt ("SoundControll", 1);

        AudioListener.volume = 1;
    }

    public void SoundOff ()
    {
        SoundOffBtn.SetActive (false);
        SoundOnBtn.SetActive (true);
        PlayerPrefs.SetInt ("SoundControll", 0);
        AudioListener.volume = 0;
    }

    public void Setting ()
    {
        SettingManu.SetActive (true);

    }
    public void SettingBackBtn ()
    {
        SettingManu.SetActive (false);
    }
    /// <summary>
    /// Only swaps objects. Nothing is written to PlayerPrefs, so the music choice lasts for this
    /// scene only.
    /// </summary>
    public void SettingMusicOn ()
    {
        backgroundMusic.SetActive (true);
        MusicOnBtn.SetActive (true);
        MusicOffBtn.SetActive (false);
    }

    public void SettingMusicOff ()
    {
        backgroundMusic.SetActive (false);
        MusicOnBtn.SetActive (false);
        MusicOffBtn.SetActive (true);
    }

    public void SettingSoundOn ()
    {
        SoundOnBtn.SetActive (true);
        SoundOffBtn.SetActive (false);
    }

    public void SettingSoundOff ()
    {
        SoundOnBtn.SetActive (false);
        SoundOffBtn.SetActive (true);
    }

    public void LowQuality ()
    {
        Low.SetActive (true);
        High.SetActive (false);
        QualitySettings.currentLevel = QualityLevel.Fastest;
        Debug.Log ("LOw Quality");
    }

    public void MediumQuality ()
    {
        Low.GetComponent<Image> ().color = Color.white;
        High.GetComponent<Image> ().color = Color.white;
        Medium.GetComponent<Image> ().color = Color.yellow;
        QualitySettings.currentLevel = QualityLevel.Fast;
        Debug.Log ("Medium Quality");

    }

    public void HighQuality ()
    {
        Low.SetActive (false);
        High.SetActive (true);
        QualitySettings.currentLevel = QualityLevel.Simple;
        Debug.Log ("High Quality");
    }
     
    //showing and hidning objective here
    public void showObjectives() {
        // A time scale of 0 stops physics and scaled time. The static flag also stops
        // TimeManager's countdown and its time-up check.
        Time.timeScale = 0;
        objectiveMenu.SetActive(true);
        TimeManager.isTimerPaused = true;


    }

    /// <summary>
    /// Button handler for the objective panel. hideObjective also clears the timer flag.
    /// </summary>
    public void readForGame() {

        Time.timeScale = 1;

        hideObjective ();

    }

    public void hideObjective() {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }



    //for pause game here
    public void pauseGame() {

        pauseMenu.SetActive(true);

        // Pausing uses 0.1 slow motion rather than a full stop. The countdown stops through the
        // flag alone.
        Time.timeScale = 0.1f;

      

        TimeManager.isTimerPaused = true;

        // An ad is requested through ExternalAndroidController every time the pause menu opens.
        // levelFailed and levelComplete do the same.
        ExternalAndroidController.Inter.ObAd ();


    }

    public void resumeGame() {
        pauseMenu.SetActive(false);

        Time.timeScale = 1;

      

        TimeManager.isTimerPaused = false;

    }


    /// <summary>
    /// currentLevel is left as it is, so the same level loads again. Scene 1 makes SocailManager
    /// open the loading panel after the reload.
    /// </summary>
    public void restartGame() {
        Scene = 1;
        SceneManager.LoadScene("AllScenes");

    }


    /// <summary>
    /// TimeManager calls this every frame while the timer is running and at or below zero. The
    /// repeated calls set the same state again.
    /// </summary>
    public void timesUpNow() {

        timesUp.SetActive(true);
        Time.timeScale = 0.1f;

    }

    //method for level failed here
    public void levelFailed() {
        levelFailedMenu.SetActive(true);

        Time.timeScale = 0.1f;

        ExternalAndroidController.Inter.ObAd ();


      
    }


    /// <summary>
    /// Has no effect once levelComplete has set isPlayerReached, so an opponent finishing after the
    /// player does not slow the game.
    /// </summary>
    public void oppnentWon() {
        if(!isPlayerReached) Time.timeScale = 0.3f;

    }


    //methd for level complete here
    public void levelComplete() {
      
        levelCompleteMenu.SetActive(true);
        cashEarned (PlayerPositionManager.currentLevel);

        isPlayerReached = true;
        // The grade comes from the time remaining at this moment. givingStars returns 1, 2 or 3.
        starsRecieved = mTimeManager.givingStars ();
        showOnStars (starsRecieved);
        savingStartToPrefs (PlayerPositionManager.currentLevel);

        unlockLevels (PlayerPositionManager.currentLevel);

        ExternalAndroidController.Inter.ObAd ();

    }

    public void playLevelCompleteSounds() {
        
    }

    //methods to check stars and give values to prefs
    private void showOnStars(int number) {
        // number comes from givingStars (1 to 3), so onStars needs at least three entries.
        for (int i = 0; i < number; i++) {

            onStars [i].SetActive (true);

        }
    }

    private void hideOnStars() {
        for (int i = 0; i < onStars.Length; i++) {

            onStars [i].SetActive (false);
        
        }
    }

    //saving levels start at the end of game
    private void savingStartToPrefs(int number) {

        // Level index 0 to 9 maps to the key LevelLockManager reads for that level's stars. The
        // latest result replaces any stored value, and any other index saves nothing.
        switch (number) {
        case 0:

            PlayerPrefs.SetInt ("levelOneStars", starsRecieved);

            break;
        case 1:
            PlayerPrefs.SetInt ("levelTwoStars", starsRecieved);

            break;
        case 2:
            PlayerPrefs.SetInt ("levelThreeStars", starsRecieved);

            break;
        case 3:
            PlayerPrefs.SetInt ("levelFourStars", starsRecieved);

            break;
        case 4:
            PlayerPrefs.SetInt ("levelFiveStars", starsRecieved);
            break;

        case 5:
            PlayerPrefs.SetInt ("levelSixStars", starsRecieved);
            break;
        case 6:
            PlayerPrefs.SetInt ("levelSevenStars", starsRecieved);
            break;
        case 7:

            PlayerPrefs.SetInt ("levelEightStars", starsRecieved);
            break;
        case 8:
            PlayerPrefs.SetInt ("levelNineStars", starsRecieved);

            break;
        case 9:
            PlayerPrefs.SetInt ("levelTenStars", starsRecieved);

            break;

        }

    }

    /// <summary>
    /// Case i always reads levelObjectives[i]. An index outside 0 to 9 leaves objText unchanged.
    /// </summary>
    private void objectiveSetter(int number) {

        switch (number) {

        case 0:

            objText.text = mCymeVo.levelObjectives [0];

            break;

        case 1:
            objText.text = mCymeVo.levelObjectives [1];

            break;
        case 2:

            objText.text = mCymeVo.levelObjectives [2];

            break;
        case 3:
            objText.text = mCymeVo.levelObjectives [3];

            break;
        case 4:
            objText.text = mCymeVo.levelObjectives [4];

            break;
        case 5:
            objText.text = mCymeVo.levelObjectives [5];

            break;
        case 6:
            objText.text = mCymeVo.levelObjectives [6];

            break;

        case 7:
            objText.text = mCymeVo.levelObjectives [7];

            break;
        case 8:
            objText.text = mCymeVo.levelObjectives [8];

            break;
        case 9:
            objText.text = mCymeVo.levelObjectives [9];

            break;
                   
        
        }
    }
    /// <summary>
    /// Finishing level index n sets the flag of the level after it, and LevelLockManager.Awake
    /// reads those keys. Index 9, the last level, has nothing to unlock.
    /// </summary>
    private void unlockLevels(int number) {

        switch (number) {

        case 0:

            PlayerPrefs.SetInt ("levelTwo", 1);

            break;
        case 1:
            PlayerPrefs.SetInt ("levelThere", 1);

            break;
        case 2:
            PlayerPrefs.SetInt ("levelFour", 1);

            break;
        case 3:
            PlayerPrefs.SetInt ("levelFive", 1);

            break;
        case 4:
            PlayerPrefs.SetInt ("levelSix", 1);
            break;

        case 5:
            PlayerPrefs.SetInt ("levelSeven", 1);
            break;
        case 6:
            PlayerPrefs.SetInt ("levelEight", 1);
            break;
        case 7:

            PlayerPrefs.SetInt ("levelNine", 1);
            break;
        case 8:
            PlayerPrefs.SetInt ("levelTen", 1);

            break;
         
        }
    
    }

    /// <summary>
    /// The reward is (index + 1) × 1000 for indices 0 to 7, then 10000 and 12000. The assignment
    /// inside the concatenation updates PLAYER_CASH before it is saved. For example, index 2 with
    /// 500 saved shows and stores 3500.
    /// </summary>
    private void cashEarned(int number) {
        switch (number) {
        case 0:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 1000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 1:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 2000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 2:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 3000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 3:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 4000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 4:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 5000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 5:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 6000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 6:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 7000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 7:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 8000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 8:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 10000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;
        case 9:
            cashEarn.text = "现金收入" + (PLAYER_CASH = PLAYER_CASH + 12000);

            PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);

            break;

        }
    }




    public void nextLevel() {
        // Scene 2 makes SocailManager show the loading panel, which loads the new level straight
        // away.
        Scene = 2;

        mTimeManager.setPlayerCash ();


        Time.timeScale = 1;

        unlockLevels (PlayerPositionManager.currentLevel);

        // The last level has no next one: the start menu shows, as backToMain does.
        if (PlayerPositionManager.currentLevel >= mCymeVo.levelTimes.Length - 1) {
            backToMain ();
            return;
        }

        // Raises the static index before the reload, so the next scene's Awake methods read the
        // new level.
        PlayerPositionManager.currentLevel += 1;
        levelCompleteMenu.SetActive(false);

        Application.LoadLevel("AllScenes");
       
    }

    /// <summary>
    /// Scene 0 makes SocailManager show the start menu after the reload.
    /// </summary>
    public void backToMain() {
        Scene = 0;
        isBannerCalled = 0;
        Application.LoadLevel("AllScenes");
    }
}
