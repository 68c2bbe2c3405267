// Stand-in for Unity's water assets (WaterBase, PlanarReflection): plain renderers that only
// remember the tile and camera they were last asked to render for.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
        public Material sharedMaterial;
        public Transform tile;
        public Camera renderingCamera;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            tile = tr;
            renderingCamera = currentCam;
        }
    }

    public class PlanarReflection : MonoBehaviour
    {
        public Transform tile;
        public Camera renderingCamera;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            tile = tr;
            renderingCamera = currentCam;
        }
    }
}
