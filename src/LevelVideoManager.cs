/*
 * Plays three intro video objects in a timed chain while the driving setup is hidden, then
 * restores the gameplay objects. Start schedules Video1Activate, and each step schedules the next
 * by method name, so the three Activate methods must keep their names. All eight GameObject fields
 * must be assigned, since every one is toggled.
 */
using UnityEngine;

public class LevelVideoManager : MonoBehaviour
{
	public GameObject Video1;

	public GameObject Video2;

	public GameObject Video3;

	public GameObject RccCarCamera;

	public GameObject RCCUi;

	public GameObject UICanvas;

	public GameObject GeneralCanvas;

	public GameObject trafficSpawner;

	private void Start()
	{
		// The chain's steps land about 0.1, 3.1 and 13.1 seconds after Start.
		base.Invoke("Video1Activate", 0.1f);
	}

	private void Update()
	{
	}

	public void Video1Activate()
	{
		this.trafficSpawner.SetActive(false);
		this.RCCUi.SetActive(false);
		this.GeneralCanvas.SetActive(false);
		this.UICanvas.SetActive(false);
		this.RccCarCamera.SetActive(false);
		this.Video1.SetActive(true);
		this.Video2.SetActive(false);
		this.Video3.SetActive(false);
		// This step hides the traffic spawner and car camera; Video2Activate leaves both
		// untouched, so they stay off until Video3Activate.
		base.Invoke("Video2Activate", 3f);
	}

	public void Video2Activate()
	{
		this.GeneralCanvas.SetActive(false);
		this.RCCUi.SetActive(false);
		this.UICanvas.SetActive(false);
		this.Video1.SetActive(false);
		this.Video2.SetActive(true);
		this.Video3.SetActive(false);
		base.Invoke("Video3Activate", 10f);
	}

	public void Video3Activate()
	{
		// This last step schedules nothing, so Video3 stays active along with the restored
		// gameplay objects.
		this.RCCUi.SetActive(true);
		this.UICanvas.SetActive(true);
		this.GeneralCanvas.SetActive(true);
		this.trafficSpawner.SetActive(true);
		this.RccCarCamera.SetActive(true);
		this.Video1.SetActive(false);
		this.Video2.SetActive(false);
		this.Video3.SetActive(true);
	}
}
