using UnityEngine;

/// <summary>
/// Map arrow.
/// Logic for the. For now able to handle rotation.
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{

    private RectTransform _arrowRect;

    /// <summary>
    /// Gets the arrow rect and cache it the first time. Getter accessor.
    /// </summary>
    /// <value>The arrow rect.</value>
    public RectTransform ArrowRect
    {
        get
        {
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();
                // A missing rect is not cached, so every access repeats the lookup and logs again.
                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }
            return _arrowRect;
        }
    }

    /// <summary>
    /// Rotate the arrow to a quaternion angle.
    /// </summary>
    /// <param name="quat">Quat.</param>
    public void rotate(Quaternion quat)
    {
        // This sets world rotation, so any rotation of the parent map does not add to it.
        ArrowRect.rotation = quat;
    }


}
