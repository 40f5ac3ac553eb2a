/*
 * When the Player-tagged object enters this trigger, the middle video is shown, the trigger object
 * switches itself off and the player's rigidbody is frozen. A delayed call then releases the
 * rigidbody and hides the starting video.
 */
using UnityEngine;

public class MidleVideoManager : MonoBehaviour
{
	public GameObject StartingVideo;

	public GameObject MidleVideo;

	private Rigidbody playerRigidbody;

	private void Start()
	{
		this.MidleVideo.SetActive(false);
	}

	private void Update()
	{
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.transform.CompareTag("Player"))
		{
			this.MidleVideo.SetActive(true);
			// Switching this object off keeps the trigger from firing again.
			base.gameObject.SetActive(false);
			this.playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody>();
			this.stopTheTruck();
		}
	}

	private void stopTheTruck()
	{
		this.playerRigidbody.isKinematic = true;
		// The release is scheduled 1.4 seconds later by method name.
		base.Invoke("moveTheTruck", 1.4f);
	}

	private void moveTheTruck()
	{
		this.playerRigidbody.isKinematic = false;
		this.StartingVideo.SetActive(false);
	}
}
