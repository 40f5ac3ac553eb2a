// Stand-in for Unity Standard Assets' ImageEffects, written from Vortex's call: hands the
// distortion's angle, centre and radius to the material and blits the source through it.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public static class ImageEffects
    {
        public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
        {
            material.SetFloat("_Angle", angle);
            material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
            Graphics.Blit(source, destination, material);
        }
    }
}
