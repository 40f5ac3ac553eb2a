/*
 * Enumerations for control targets (height, distance, pan, pivot) and mouse inputs.
 */
using UnityEngine;

public enum TargetEnum{Height, Distance, PanX, PanY, Pivot};


public enum MouseCodeEnum
{
	None, ScrollWheel, X, Y
};
