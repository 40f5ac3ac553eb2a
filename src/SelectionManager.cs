/*
 * Runs the truck shop. moveLeft and moveRight step index through 0 to 2, wrapping at both ends,
 * and show only the matching vehicle and description. vehiclesSelection stores the chosen truck in
 * the static TruckSwitchManager.SELECTED_TRUCK, which persists into gameplay, and opens level
 * selection.
 */
using UnityEngine;

public class SelectionManager : MonoBehaviour {

    public GameObject[] vehicles;
    public GameObject[] descriptions;

    public GameObject ShopScene;
    public GameObject levelSelectionScene;

    private int index;

    //declare name of the level to be load here

    public string levelName;

    void Awake()
    {
        Time.timeScale = 1;
    }

    public void backToMain()
    {
        Application.LoadLevel("AllScenes");

    }

    public void vehiclesSelection(int num)
    {

        // TruckSwitchManager.Start reads this in gameplay to keep the matching truck.
        TruckSwitchManager.SELECTED_TRUCK = num;
        levelSelectionScene.SetActive(true);
        ShopScene.SetActive(false);

    }

    public void changeDiscription(int number)
    {

        for (int i = 0; i < descriptions.Length; i++)
        {

            if (number == i)
            {

                descriptions[i].SetActive(true);


            }
            else
            {

                descriptions[i].SetActive(false);
            }

        }

    }

    void showAndHide(int number)
    {

        for (int i = 0; i < vehicles.Length; i++)
        {

            if (number == i)
            {

                vehicles[i].SetActive(true);

            }
            else
            {

                vehicles[i].SetActive(false);

            }

        }
    }

    public void moveLeft()
    {

        if (index <= 0)
        {

            // Wrapping down from 0 to 2 relies on exactly three vehicles and descriptions.
            index = 2;

        }
        else
        {
            index--;
        }

        showAndHide(index);
        changeDiscription(index);

    }

    public void moveRight()
    {

        if (index >= 2)
        {

            // Wraps past the last truck to the first.
            index = 0;

        }
        else
        {

            index++;

        }

        showAndHide(index);
        changeDiscription(index);

    }
}
