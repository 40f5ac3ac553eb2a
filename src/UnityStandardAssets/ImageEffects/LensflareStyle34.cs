/*
 * Lens flare styles: ghosting, anamorphic, or both combined.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined,
	}
}
