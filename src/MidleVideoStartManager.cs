/*
 * Runs a timed cutscene: the player truck, car camera and traffic are hidden while two clip
 * objects play, then gameplay returns with the accident scene shown. Start schedules
 * Video1Activate, and each step schedules the next by name. Player is found by the Player tag in
 * Start, so it must be active then.
 */
using UnityEngine;

public class MidleVideoStartManager : MonoBehaviour
{
	public GameObject GoTowardsPatient;

	public GameObject CarryPatient;

	public GameObject Player;

	public GameObject RccCarCamera;

	public GameObject Accident;

	public GameObject previousDestination;

	public GameObject nextDestination;

	public GameObject trafficSpwaner;

	private void Start()
	{
		this.Player = GameObject.FindGameObjectWithTag("Player");
		this.CarryPatient.SetActive(false);
		this.Accident.SetActive(false);
		this.GoTowardsPatient.SetActive(false);
		// Steps fire about 1, 3.5 and 6.2 seconds after Start.
		base.Invoke("Video1Activate", 1f);
		// The next destination stays hidden until AmbulanceActivate swaps it with the previous
		// one.
		this.nextDestination.SetActive(false);
	}

	private void Update()
	{
	}

	public void Video1Activate()
	{
		this.trafficSpwaner.SetActive(false);
		this.Player.SetActive(false);
		this.RccCarCamera.SetActive(false);
		this.GoTowardsPatient.SetActive(true);
		this.CarryPatient.SetActive(false);
		base.Invoke("Video2Activate", 2.5f);
	}

	public void Video2Activate()
	{
		this.GoTowardsPatient.SetActive(false);
		this.CarryPatient.SetActive(true);
		base.Invoke("AmbulanceActivate", 2.7f);
	}

	public void AmbulanceActivate()
	{
		this.CarryPatient.SetActive(false);
		this.Accident.SetActive(true);
		// The player must be reactivated before its LoadingPoint flag is set and before the camera
		// returns.
		this.Player.SetActive(true);
		// Switching the truck off ended its recorder; it records again from here.
		this.Player.GetComponent<LoadingPoint>().IsOnGetPoints = true;
		this.RccCarCamera.SetActive(true);
		this.nextDestination.SetActive(true);
		this.previousDestination.SetActive(false);
		this.trafficSpwaner.SetActive(true);
	}
}
