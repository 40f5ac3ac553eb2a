/*
 * Plays a timed three-step intro. Shortly after Start, Video1Activate hides the car camera,
 * canvases and joystick and shows the first video. Three seconds later Video2Activate switches to
 * the second video, and five seconds after that Video3Activate brings back the UI, general canvas
 * and joystick with the third video, leaving RccCarCamera as Video1Activate set it.
 */
using UnityEngine;

public class levelHelicopterVideoManager : MonoBehaviour
{

  public GameObject Video1;
  public GameObject Video2;
  public GameObject Video3;

  public GameObject RccCarCamera;
  public GameObject HelicopterJoyStick;
  public GameObject GeneralCanvas;
  public GameObject RCCUi;
  public GameObject UICanvas;

  // Use this for initialization
  void Start()
  {
    // Invoke looks methods up by name, so renaming any Video method silently breaks the chain.
    Invoke("Video1Activate", 0.1f);
  }

  // Update is called once per frame
  void Update()
  {

  }

  public void Video1Activate()
  {
    RccCarCamera.SetActive(false);
    GeneralCanvas.SetActive(false);
    RCCUi.SetActive(false);
    UICanvas.SetActive(false);
    HelicopterJoyStick.SetActive(false);

    Video1.SetActive(true);
    Video2.SetActive(false);
    Video3.SetActive(false);


    Invoke("Video2Activate", 3f);
  }


  public void Video2Activate()
  {
    RCCUi.SetActive(false);
    UICanvas.SetActive(false);
    HelicopterJoyStick.SetActive(false);
    Video1.SetActive(false);
    Video2.SetActive(true);
    Video3.SetActive(false);


    Invoke("Video3Activate", 5f);
  }

  public void Video3Activate()
  {
    RCCUi.SetActive(true);
    UICanvas.SetActive(true);
    GeneralCanvas.SetActive(true);
    HelicopterJoyStick.SetActive(true);
    Video1.SetActive(false);
    Video2.SetActive(false);
    Video3.SetActive(true);
  }




}
