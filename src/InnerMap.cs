using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inner map.
/// Handle the rectransform for the inner map.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    /// <summary>
    /// Gets the inner map rect and cache the value. Getter accessor.
    /// </summary>
    /// <value>The inner map rect.</value>
    public RectTransform InnerMapRect
    {
        get
        {
            //cache the rect transform
            if(!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    //return -the smaller length from corner to the center of the map

    /// <summary>
    /// Gets the map radius.
    /// </summary>
    /// <returns>The map radius.</returns>
    public float getMapRadius()
    {
        Vector3[] v = new Vector3[4];

        //get the local corner of the map
        InnerMapRect.GetLocalCorners(v);

        float length;

        // Uses the bottom-left corner, which equals the half-extents only when the pivot is
        // centred. A centred 200 by 120 map gives 60.
        if (Mathf.Abs(v[0].x) < Mathf.Abs(v[0].y))
        {
            length = Mathf.Abs(v[0].x);
        }
        else
        {
            length = Mathf.Abs(v[0].y);
        }

        return length; 
    }
}
