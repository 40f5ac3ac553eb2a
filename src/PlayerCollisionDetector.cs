/*
 * Fails the level when the player touches water, by trigger or collision, or collides with an
 * object tagged FemalePedestrain or Pedestrain. GameFailed picks a failure path by game type, then
 * stops point recording and freezes the rigidbody.
 */
using UnityEngine;

public class PlayerCollisionDetector : MonoBehaviour
{
	public GameManager mGameManager;

	public LoadingPoint loadingPoint;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.transform.CompareTag("Water"))
		{
			this.GameFailed();
		}
		else
		{
		}
	}

	public void OnCollisionEnter(Collision col)
	{
		if (col.transform.CompareTag("Water"))
		{
			this.GameFailed();
		}
		else if (col.transform.CompareTag("FemalePedestrain"))
		{
			this.GameFailed();
		}
		else if (col.transform.CompareTag("Pedestrain"))
		{
			this.GameFailed();
		}
	}

	public void GameFailed()
	{
		// Only SHENHEBAO calls the game manager; every other type sends OpenKAC0 to the object
		// named KAC.
		if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.SHENHEBAO)
		{
			this.mGameManager.levelFailed();
		}
		else
		{
			GameObject.Find("KAC").SendMessage("OpenKAC0");
		}
		// Both paths stop recording and make the rigidbody kinematic.
		this.loadingPoint.IsOnGetPoints = false;
		base.GetComponent<Rigidbody>().isKinematic = true;
	}
}
