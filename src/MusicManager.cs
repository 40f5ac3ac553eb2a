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
        // Scenes with a build index below 4 keep the music; any later scene removes it.
        if(Application.loadedLevel < 4){
            DontDestroyOnLoad(transform.gameObject);
        }
        else{
            Destroy(transform.gameObject);
        }
	}
}
