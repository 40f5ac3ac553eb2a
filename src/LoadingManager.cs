/*
 * Starts an asynchronous load of LevelName and destroys the Music object when the panel opens.
 * Update then copies the load progress onto the slider, shows "Almost Ready" once progress passes
 * 0.8, and enables scene activation every frame.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class LoadingManager : MonoBehaviour {

    //handling music here
    public GameObject Music;
    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;



    private AsyncOperation asyncOper;

    private float num;
    void Start ()
    {

		 // The coroutine runs up to its first yield at once, so asyncOper is set before the first
		 // Update reads it.
		 startLoading ();

		Destroy (Music);

    }

    public void startLoading()
    {

        StartCoroutine (load ());
    
    }

    IEnumerator load()
    {

        asyncOper = Application.LoadLevelAsync(LevelName);

        asyncOper.allowSceneActivation = false;

        yield return asyncOper;
    
    }

    void AlmostReady()
    {
        loadingText.text = "Almost Ready";
    
    
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;

    
    }
        
	void Update () {
	    loadingSlider.value = asyncOper.progress;

        if (asyncOper.progress > 0.8f)
        {

            AlmostReady();
            
        }
        ActivateScene();
	}
}
