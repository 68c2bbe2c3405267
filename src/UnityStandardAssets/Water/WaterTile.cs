/*
 * Forwards each render of this water tile to a PlanarReflection and a WaterBase, so that both can
 * react per camera. Any component not assigned in the inspector is looked up on Start, taken from
 * the parent if the tile has one and otherwise from the tile itself.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterTile : MonoBehaviour
    {
        public PlanarReflection reflection;
        public WaterBase waterBase;
        
        public void Start()
        {
            AcquireComponents();
        }
        
        private void AcquireComponents()
        {
            if(!reflection)
            {
                if (transform.parent) {
                    reflection = transform.parent.GetComponent<PlanarReflection>();
                } else {
                    reflection = transform.GetComponent<PlanarReflection>();
                }
            }

            if(!waterBase)
            {
                if (transform.parent) {
                    waterBase = transform.parent.GetComponent<WaterBase>();
                } else {
                    waterBase = transform.GetComponent<WaterBase>();
                }
            }
        }
        
        /// <summary>
        /// Unity calls this once for each camera about to render the object, and Camera.current is
        /// that camera; a component that is still missing is simply skipped.
        /// </summary>
        public void OnWillRenderObject()
        {
            if (reflection)
            {
                reflection.WaterTileBeingRendered (
                    transform,
                    Camera.current
                );
            }
            if(waterBase)
            {
                waterBase.WaterTileBeingRendered (
                    transform,
                    Camera.current
                );
            }
        }
    }
}
