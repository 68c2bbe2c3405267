/*
 * Keeps the water material's light-direction vector aligned with an assigned light's forward axis,
 * in edit mode as well as play mode.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [RequireComponent (typeof (WaterBase))]
    [ExecuteInEditMode]
    public class SpecularLighting : MonoBehaviour
    {
        public Transform specularLight;
        private WaterBase m_WaterBase;

        public void Start()
        {
            this.m_WaterBase = (WaterBase) this.gameObject.GetComponent(typeof(WaterBase));
        }

        // Update is called once per frame
        public void Update()
        {
            // Re-fetches the WaterBase whenever the cached reference is null or destroyed.
            if (!this.m_WaterBase)
            {
                this.m_WaterBase = (WaterBase) this.gameObject.GetComponent(typeof(WaterBase));
            }

            if (this.specularLight && this.m_WaterBase.sharedMaterial)
            {
                // Writing to sharedMaterial changes it for every renderer that uses that material.
                this.m_WaterBase.sharedMaterial.SetVector("_WorldLightDir", this.specularLight.transform.forward);
            }
        }
    }
}
