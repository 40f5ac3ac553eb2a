using UnityEngine;

/// <summary>
/// Keeps a single music object across the menu scenes.
/// </summary>
public class MusicManager : MonoBehaviour {

    public static MusicManager instance;

    void Start()
    {
        if (!instance)
        {
            instance = this;
        }

        else
        {
            Destroy(gameObject);
        }
    }

    void Update ()
    {
        // The scenes before GamePlay (build index 3) keep the music; GamePlay removes it.
        if(Application.loadedLevel < 3){
            DontDestroyOnLoad(transform.gameObject);
        }
        else{
            Destroy(transform.gameObject);
        }
	}
}
