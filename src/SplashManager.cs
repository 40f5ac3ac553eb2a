using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The splash screen stays for 4 seconds before the start menu loads.
        Invoke("startGame", 4);
	
	}

    void startGame()
    {

        SceneManager.LoadScene("AllScenes");
       
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
