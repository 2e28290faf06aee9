/*
 * Keeps water shaders in step with component state by switching global shader keywords and passing
 * a light direction to the water material. The displacement component turns on the displacement-on
 * keyword and turns off its opposite when enabled, and does the reverse when disabled. The
 * Gerstner variant inherits this behaviour unchanged. The specular component copies a chosen
 * light's forward direction into the water base's shared material every frame.
 */
using UnityEngine;

namespace RALNEVAN.AdvanceWater
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(AdvancedWater_WaterBase))]
    public class AdvancedWater_Displace : MonoBehaviour
    {
        public void Awake()
        {
            // Awake calls whichever handler matches the current enabled flag, so the keywords are
            // set from the start, including in edit mode.
            if (enabled)
                OnEnable();
            else
                OnDisable();
        }

        public void OnEnable()
        {
            // The ON and OFF keywords are always set as a pair so that exactly one is active.
            // Because they are global, they affect every shader that reads them.
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }

    [ExecuteInEditMode]
    [RequireComponent(typeof(AdvancedWater_WaterBase))]
    public class AdvancedWater_GerstnerDisplace : AdvancedWater_Displace
    {
    }

    [ExecuteInEditMode]
    [RequireComponent(typeof(AdvancedWater_WaterBase))]
    public class AdvancedWater_SpecularLighting : MonoBehaviour
    {
        public Transform specularLight;
        AdvancedWater_WaterBase m_WaterBase;

        public void Start()
        {
            m_WaterBase = (AdvancedWater_WaterBase)gameObject.GetComponent(typeof(AdvancedWater_WaterBase));
        }

        public void Update()
        {
            // Fetches the component again here whenever the cached reference is null or destroyed.
            if (!m_WaterBase)
                m_WaterBase = (AdvancedWater_WaterBase)gameObject.GetComponent(typeof(AdvancedWater_WaterBase));

            if (specularLight && m_WaterBase.sharedMaterial)
            {
                // The light's forward vector is the direction it shines. SetVector widens it to a
                // Vector4 with w set to 0.
                m_WaterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }
    }
}
