/*
 * Switches global audio between full and silent through AudioListener.volume. It swaps which of
 * the two buttons is visible so that only the button for the opposite action shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusciContrller : MonoBehaviour
{
    public Button MusicOffBtn;
    public Button MusicOnBtn;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void SoundOn()
    {
        MusicOnBtn.gameObject.SetActive(false);
        MusicOffBtn.gameObject.SetActive(true);
        AudioListener.volume = 1;
        print("222");
    }
    public void SoundOff()
    {
        MusicOffBtn.gameObject.SetActive(false);
        MusicOnBtn.gameObject.SetActive(true);
        AudioListener.volume = 0;
        print("333");
    }
}
