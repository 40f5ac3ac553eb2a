using UnityEngine;

/// <summary>
/// Marker group.
/// Cache the RectTransform for the group the first time if not set manually.
/// </summary>
[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
    private RectTransform _rectTransform;

    /// <summary>
    /// Gets the marker group rect and cache it.
    /// </summary>
    /// <value>The marker group rect.</value>
    public RectTransform MarkerGroupRect
    {
        get
        {
            // RequireComponent guarantees a RectTransform, so this lookup only runs on first
            // access.
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }
}
