/*
 * Inherits all behaviour from Displace and adds nothing of its own.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class GerstnerDisplace : Displace
    {
    }
}
