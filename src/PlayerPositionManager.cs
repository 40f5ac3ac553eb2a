/*
 * Places the player for the current level. Awake shows the blockOut cover. Start keeps only the
 * level object whose index matches currentLevel and destroys the rest. After 0.2 seconds, the
 * first child of playerHolder is moved and turned to match the same-index spawn point, the other
 * spawn points are hidden, and the cover is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPositionManager : MonoBehaviour
{

    public GameManager mGameManager;

    public GameObject[] playerPositions;

    public GameObject[] levelItems;

    public GameObject playerHolder;

    public GameObject blockOut;

    public static int currentLevel;

    void Awake()
    {

        blockOut.SetActive(true);

    }

    void Start()
    {
        showHideLevelItems(currentLevel);

        Invoke("playerPosition", 0.2f);

    }

    void playerPosition()
    {
        setPlayerPosition(currentLevel);

        blockOut.SetActive(false);

    }

    void showHideLevelItems(int num)
    {

        for (int j = 0; j < levelItems.Length; j++)
        {

            if (j == num)
            {

                levelItems[j].SetActive(true);

            }
            else
            {

                // The other levels' objects are destroyed rather than hidden, so they cannot be
                // shown again without reloading the scene.
                Destroy(levelItems[j]);

            }
        }
    }

    void setPlayerPosition(int num)
    {

        for (int i = 0; i < playerPositions.Length; i++)
        {

            if (i == num)
            {

                playerHolder.transform.GetChild(0).gameObject.transform.position = playerPositions[i].transform.position;


                playerHolder.transform.GetChild(0).gameObject.transform.rotation = playerPositions[i].transform.rotation;

            }
            else
            {

                playerPositions[i].SetActive(false);

            }

        }
    }
}
