using UnityEngine;

namespace RALNEVAN.AdvanceWater
{
    /// <summary>
    /// The water component the displacement and specular parts sit beside; they write to its
    /// shared material.
    /// </summary>
    public class AdvancedWater_WaterBase : MonoBehaviour
    {
        public Material sharedMaterial;
    }
}
