using UnityEngine;

/// <summary>
/// The level data that the scene sets: one objective text and one time in seconds per level.
/// </summary>
public class CymeVoStudio : MonoBehaviour
{
    public string[] levelObjectives;
    public float[] levelTimes;
}
