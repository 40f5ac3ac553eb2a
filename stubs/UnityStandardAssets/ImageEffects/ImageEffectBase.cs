// Stand-in for Unity Standard Assets' ImageEffectBase: gives an image effect its material.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ImageEffectBase : MonoBehaviour
    {
        Material effectMaterial;

        protected Material material
        {
            get
            {
                if (effectMaterial == null)
                {
                    effectMaterial = new Material();
                }
                return effectMaterial;
            }
        }
    }
}
