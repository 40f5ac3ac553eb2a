/*
 * Shows and sells four trucks on a selection screen, keeping ownership flags and the player's cash
 * in PlayerPrefs. Awake loads the four ownership flags. Start loads the cash into
 * GameManager.PLAYER_CASH, writes it to the label, and sets each truck's buy, price and play
 * buttons from its flag. Each purchase method compares the cash with that truck's price. It then
 * either swaps to the out-of-cash panel, or deducts the price, saves cash and flag, and calls
 * Start again to refresh the screen.
 */
using UnityEngine;

using UnityEngine.UI;

public class vehicleLockManager : MonoBehaviour
{

  public Text plyerCash;
  public GameObject outOfCash;
  public GameObject truckHolder;

  /// <summary>
  /// Ownership flags: 0 means not bought, which is also what GetInt returns for a missing key; 1 or
  /// more means bought.
  /// </summary>
  private int firstTruckIsLocked;
  private int secondTruckIsLocked;
  private int thridTruckIsLocked;
  private int forthTruckIsLocked;

  /// <summary>
  /// Prices in the same units as GameManager.PLAYER_CASH; a purchase needs cash at least equal to
  /// the price.
  /// </summary>
  private int firstTruckPrice = 5000;
  private int secondTruckPrice = 10000;
  private int thirdTruckPrice = 15000;
  private int forthTruckPrice = 25000;

  public GameObject buyBTN1, playBTN1, priceBTN1;

  public GameObject buyBTN2, playBTN2, priceBTN2;

  public GameObject buyBTN3, playBTN3, priceBTN3;

  public GameObject buyBTN4, playBTN4, priceBTN4;

  void Awake()
  {
    // These keys must match the ones the purchase methods write, or a bought truck shows as
    // unbought on the next load.
    firstTruckIsLocked = PlayerPrefs.GetInt("firstLocked");
    Debug.Log(firstTruckIsLocked + " this is my value");

    secondTruckIsLocked = PlayerPrefs.GetInt("secondLocked");

    thridTruckIsLocked = PlayerPrefs.GetInt("thirdLocked");

    forthTruckIsLocked = PlayerPrefs.GetInt("forthLocked");
  }

  // Use this for initialization
  void Start()
  {
    // The cash label and the price checks read the saved value, so each purchase saves cash
    // before calling Start.
    plyerCash.text = string.Empty + (GameManager.PLAYER_CASH = PlayerPrefs.GetInt("playerCash"));
    unlockFirstTruck();
    unlockSecondTruck();
    unlockThirdTruck();
    unlockForthTruck();


  }



  // Update is called once per frame
  void Update()
  {


  }

  /// <summary>
  /// Unbought shows buy and hides play; bought hides buy and price and shows play. A negative flag
  /// matches neither branch, so the buttons keep their scene state. The three methods below follow
  /// the same pattern for their trucks.
  /// </summary>
  void unlockFirstTruck()
  {

    if (firstTruckIsLocked == 0)
    {
      buyBTN1.SetActive(true);
      playBTN1.SetActive(false);

    }

    else if (firstTruckIsLocked >= 1)
    {
      buyBTN1.SetActive(false);
      priceBTN1.SetActive(false);
      playBTN1.SetActive(true);
    }
  }



  void unlockSecondTruck()
  {

    if (secondTruckIsLocked == 0)
    {
      buyBTN2.SetActive(true);
      playBTN2.SetActive(false);

    }

    else if (secondTruckIsLocked >= 1)
    {
      buyBTN2.SetActive(false);
      priceBTN2.SetActive(false);
      playBTN2.SetActive(true);
    }
  }


  void unlockThirdTruck()
  {
    if (thridTruckIsLocked == 0)
    {
      buyBTN3.SetActive(true);
      playBTN3.SetActive(false);
    }

    else if (thridTruckIsLocked >= 1)
    {
      buyBTN3.SetActive(false);
      priceBTN3.SetActive(false);
      playBTN3.SetActive(true);
    }
  }

  void unlockForthTruck()
  {
    if (forthTruckIsLocked == 0)
    {
      buyBTN4.SetActive(true);
      playBTN4.SetActive(false);
    }

    else if (forthTruckIsLocked >= 1)
    {
      buyBTN4.SetActive(false);
      priceBTN4.SetActive(false);
      playBTN4.SetActive(true);
    }
  }

  /// <summary>
  /// Replaces the truck list with the out-of-cash panel; backToSelection reverses both switches.
  /// </summary>
  void ShowOutOfCash()
  {
    truckHolder.SetActive(false);
    outOfCash.SetActive(true);
  }


  public void backToSelection()
  {
    truckHolder.SetActive(true);
    outOfCash.SetActive(false);

  }

  public void unlockVehicleONE()
  {
    // The check uses GameManager.PLAYER_CASH, which Start loads from the saved key.
    if (GameManager.PLAYER_CASH < firstTruckPrice)
    {
      ShowOutOfCash();
    }

    else if (GameManager.PLAYER_CASH >= firstTruckPrice)
    {
      // Example: 12000 cash minus the 5000 price leaves 7000, which is saved and then shown by
      // Start.
      GameManager.PLAYER_CASH -= firstTruckPrice;

      PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
      firstTruckIsLocked = 1;
      PlayerPrefs.SetInt("firstLocked", firstTruckIsLocked);
      unlockFirstTruck();
      Start();
    }
  }
  public void unlockVehicleTWO()
  {
    // Example: with 7000 cash the 10000 price fails this test, so only the out-of-cash panel
    // appears and nothing is saved.
    if (GameManager.PLAYER_CASH < secondTruckPrice)
    {
      ShowOutOfCash();
    }

    else if (GameManager.PLAYER_CASH >= secondTruckPrice)
    {
      GameManager.PLAYER_CASH -= secondTruckPrice;
      PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
      secondTruckIsLocked = 1;
      PlayerPrefs.SetInt("secondLocked", secondTruckIsLocked);
      // Start re-reads the saved cash and refreshes all four trucks' buttons, which also applies
      // the flag just set.
      Start();
    }

  }
  public void unlockVehicleThird()
  {
    if (GameManager.PLAYER_CASH < thirdTruckPrice)
    {
      ShowOutOfCash();
    }

    else if (GameManager.PLAYER_CASH >= thirdTruckPrice)
    {
      GameManager.PLAYER_CASH -= thirdTruckPrice;
      PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
      thridTruckIsLocked = 1;
      PlayerPrefs.SetInt("thirdLocked", thridTruckIsLocked);
      Start();
    }

  }

  public void unlockVehicleForth()
  {
    // The highest price, 25000; cash exactly equal to it is enough, leaving 0.
    if (GameManager.PLAYER_CASH < forthTruckPrice)
    {
      ShowOutOfCash();
    }

    else if (GameManager.PLAYER_CASH >= forthTruckPrice)
    {
      GameManager.PLAYER_CASH -= forthTruckPrice;
      PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
      forthTruckIsLocked = 1;
      PlayerPrefs.SetInt("forthLocked", forthTruckIsLocked);
      Start();
    }

  }






}
